internal static partial class TypeKindHelper
{
    /// <summary>
    /// Each readonly field fixes only the collection reference and not its contents, which is why
    /// Reset empties the type maps with Clear rather than replacing them.
    /// </summary>
    private static readonly System.Collections.Generic.List<string> typeNames;
    /// <summary>
    /// Holds TypeAlias entries, each of which reports its own kind through TryMatch when the text
    /// matches its name.
    /// </summary>
    private static readonly System.Collections.Generic.List<TypeAlias> typeAliases;
    private static readonly System.Collections.Generic.List<string> ignoredTypeWords;
    private static readonly System.Collections.Generic.List<string> keywordTypeNames;
    private static readonly System.Collections.Generic.List<string> valueTypeNames;
    private static readonly System.Collections.Generic.List<string> reservedTypeNames;
    private static readonly System.Collections.Generic.List<string> registerKeywords;
    private static readonly System.Collections.Generic.List<string> fileTypeNames;
    /// <summary>
    /// Backs IsSpecialType, so membership follows whatever comparer the set was built with.
    /// </summary>
    private static readonly System.Collections.Generic.HashSet<string> specialTypes;
    private static readonly System.Collections.Generic.HashSet<string> knownTypes;
    /// <summary>
    /// This field is not readonly, so it can change at run time. While it is true,
    /// IsPlainDeclaration accepts a nameless declaration only when its args are empty.
    /// </summary>
    private static bool strictMatching;
    private static readonly System.Collections.Generic.Dictionary<string, Copyright_LorriVik_g366> handleKinds;
    private static readonly System.Collections.Generic.List<string> primitiveNames;
    private static readonly System.Collections.Generic.List<string> unsignedNames;
    private static readonly System.Collections.Generic.List<string> integralNames;
    private static readonly System.Collections.Generic.List<string> longLongNames;
    private static readonly System.Collections.Generic.List<string> floatNames;
    private static readonly System.Collections.Generic.List<string> doubleNames;
    private static readonly System.Collections.Generic.List<string> longDoubleNames;
    private static readonly System.Collections.Generic.List<string> charNames;
    private static readonly System.Collections.Generic.List<string> boolNames;
    private static readonly System.Collections.Generic.List<string> voidNames;
    private static readonly System.Collections.Generic.List<string> autoNames;
    private static readonly System.Collections.Generic.HashSet<string> wideTypes;
    private static readonly System.Collections.Generic.HashSet<string> ignoredTypes;
    private static readonly System.Collections.Generic.HashSet<string> callingConventions;
    private static readonly System.Collections.Generic.HashSet<string> functionMacros;
    private static readonly System.Collections.Generic.Dictionary<string, Copyright_LorriVik_g366> kindCache;
    /// <summary>
    /// Reset always clears globalTypes and scopeTypes. It clears classTypes and memberTypes only
    /// under App._g23 or App._g20, so entries in those two maps can survive a Reset.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, _g388> globalTypes;
    private static readonly System.Collections.Generic.Dictionary<string, _g388> scopeTypes;
    private static readonly System.Collections.Generic.Dictionary<string, _g388> classTypes;
    private static readonly System.Collections.Generic.Dictionary<string, _g388> memberTypes;
    /// <summary>
    /// A readonly array fixes only the reference, so its elements stay writable.
    /// </summary>
    private static readonly char[] separators;
}

internal static partial class TypeKindHelper
{
    /// <summary>
    /// Each readonly dictionary maps a spelling to a kind, and readonly fixes the reference but not
    /// the entries.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, Copyright_LorriVik_g366> builtInKinds;
    private static readonly System.Collections.Generic.Dictionary<string, Copyright_LorriVik_g366> signedKinds;
    private static readonly System.Collections.Generic.Dictionary<string, Copyright_LorriVik_g366> unsignedKinds;
    private static readonly System.Collections.Generic.Dictionary<string, Copyright_LorriVik_g366> fixedWidthKinds;
    private static readonly System.Collections.Generic.Dictionary<string, Copyright_LorriVik_g366> windowsKinds;
    private static readonly System.Collections.Generic.Dictionary<string, Copyright_LorriVik_g366> pointerKinds;
    private static readonly System.Collections.Generic.Dictionary<string, Copyright_LorriVik_g366> stringKinds;
    private static readonly System.Collections.Generic.Dictionary<string, Copyright_LorriVik_g366> otherKinds;
    /// <summary>
    /// These values are compile-time constants, so each use embeds the string itself rather than
    /// reading a field at run time.
    /// </summary>
    internal static class TempNames
    {
        public const string CoreTemp = "DorbevoCoreTemp";
        public const string CoreTempSignedChar = "DorbevoCoreTempSignedChar";
        public const string CoreTempUnsignedChar = "DorbevoCoreTempUnsignedChar";
        public const string CoreTempLong = "DorbevoCoreTempLong";
        public const string CoreTempUnsignedInt = "DorbevoCoreTempUnsignedInt";
        public const string CoreTempUnsignedLong = "DorbevoCoreTempUnsignedLong";
        public const string CoreTempUnsignedShort = "DorbevoCoreTempUnsignedShort";
    }

    /// <summary>
    /// Pairs a name with a kind, and qualifiedOnly limits matching to text that contains a dot.
    /// Instances cannot change after construction because every field is readonly and set only in
    /// the constructor.
    /// </summary>
    private sealed class TypeAlias
    {
        private readonly string name;
        private readonly Copyright_LorriVik_g366 kind;
        private readonly bool qualifiedOnly;

        public TypeAlias(string name, Copyright_LorriVik_g366 kind, bool qualifiedOnly)
        {
            this.name = name;
            this.kind = kind;
            this.qualifiedOnly = qualifiedOnly;
        }

        /// <summary>
        /// When text contains a dot, the match is first tried against "." + name. Without a dot, or
        /// when that fails, the bare name is tried only if qualifiedOnly is false. Both steps use
        /// _g3173._g3205 under App._g20 and _g853 otherwise. On failure matchedKind is None, so
        /// text without a dot never matches a qualified-only alias.
        /// </summary>
        public bool TryMatch(string text, out Copyright_LorriVik_g366 matchedKind)
        {
            if (text.IndexOf('.') > -1)
            {
                bool qualifiedMatch;
                if (App._g20)
                    qualifiedMatch = _g3173._g3205(text, -1, "." + name, false, false, false);
                else
                    qualifiedMatch = _g853.Copyright_LorriVik_g861(text, "." + name);

                if (qualifiedMatch)
                {
                    matchedKind = kind;
                    return true;
                }
            }

            if (!qualifiedOnly)
            {
                bool match;
                if (App._g20)
                    match = _g3173._g3205(text, -1, name, false, false, false);
                else
                    match = _g853.Copyright_LorriVik_g861(text, name);

                if (match)
                {
                    matchedKind = kind;
                    return true;
                }
            }

            matchedKind = Copyright_LorriVik_g366.None;
            return false;
        }
    }
}

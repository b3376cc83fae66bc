using System;
using System.Collections.Generic;

/// <summary>
/// Reads Visual Basic declaration lines: what a line declares and the names and modifiers in it.
/// A declaration is a run of modifier words (Public, Shared, Overrides...) followed by the
/// declaring keyword (Sub, Class, Event, Dim...) and the name.
/// </summary>
internal static partial class LineParser
{
    private static readonly string[] AccessWords = { Keywords.Public, Keywords.Private, Keywords.Protected, Keywords.Friend };

    private static readonly string[] ModifierWords =
    {
        Keywords.Public, Keywords.Private, Keywords.Protected, Keywords.Friend, Keywords.Shared, Keywords.Shadows,
        Keywords.Overloads, Keywords.Overrides, Keywords.Overridable, Keywords.MustOverride, Keywords.NotOverridable,
        Keywords.MustInherit, Keywords.NotInheritable, Keywords.Partial, Keywords.ReadOnly, Keywords.WriteOnly,
        Keywords.Default, Keywords.WithEvents, Keywords.Widening, Keywords.Narrowing, Keywords.Iterator, Keywords.Static,
        "async"
    };

    /// <summary>
    /// The access of a declaration as written, in the usual capitals: "Public", "Protected
    /// Friend"..., "Dim" for a Dim declaration, or "" when it has none.
    /// </summary>
    public static string GetAccessModifier(string line)
    {
        List<string> modifiers;
        string rest = SkipModifiers(line, out modifiers);
        List<string> access = new List<string>();
        foreach (string modifier in modifiers)
        {
            if (IsOneOf(modifier, AccessWords))
                access.Add(Capitalize(modifier));
        }

        if (access.Count == 0 && VbText.StartsWithKeyword(rest, Keywords.Dim, false, false))
            return Keywords.Dim;

        return string.Join(" ", access.ToArray());
    }

    /// <summary>
    /// What the line declares. A Property is a shorthand (auto-implemented) property unless a Get
    /// or Set block follows it or it is declared in an interface. Modifiers followed by a name
    /// declare a field.
    /// </summary>
    public static LineKind Classify(string line, string access, List<string> lines, int index, bool inInterface)
    {
        List<string> modifiers;
        string rest = SkipModifiers(line, out modifiers);
        string word = FirstWord(rest).ToLowerInvariant();
        bool isMustOverride = modifiers.Exists(m => VbText.EqualsIgnoreCase(m, Keywords.MustOverride));

        if (word == Keywords.Sub || word == Keywords.Function || word == Keywords.Operator)
            return isMustOverride ? LineKind.AbstractMethodHeader : LineKind.MethodHeader;
        if (word == Keywords.Property)
        {
            if (isMustOverride)
                return LineKind.AbstractMethodHeader;
            return inInterface || HasAccessorBlock(lines, index) ? LineKind.MethodHeader : LineKind.ShorthandProperty;
        }
        if (word == Keywords.Class)
            return LineKind.ClassHeader;
        if (word == Keywords.Module)
            return LineKind.ModuleHeader;
        if (word == Keywords.Structure)
            return LineKind.StructureHeader;
        if (word == Keywords.Interface)
            return LineKind.InterfaceHeader;
        if (word == Keywords.Enum)
            return LineKind.EnumHeader;
        if (word == Keywords.Delegate)
            return LineKind.DelegateDeclaration;
        if (word == "declare")
            return LineKind.OlderStyleAPIDeclaration;
        if (word == Keywords.Event)
            return LineKind.EventDeclaration;
        if (word == Keywords.Custom)
            return VbText.EqualsIgnoreCase(FirstWord(AfterFirstWord(rest)), Keywords.Event) ? LineKind.CustomEvent : LineKind.Other;
        if (word == "imports")
            return LineKind.ImportsStatement;
        if (word == Keywords.Namespace)
            return LineKind.NamespaceStatement;
        if (word == Keywords.Dim.ToLowerInvariant() || word == Keywords.Const)
            return LineKind.FieldDeclaration;
        if ((access.Length > 0 || modifiers.Count > 0) && Identifiers.GetLeadingIdentifier(rest.TrimStart('[')).Length > 0)
            return LineKind.FieldDeclaration;

        return LineKind.Other;
    }

    /// <summary>The name of the Sub, Function, Property or Operator the line declares, or "".</summary>
    public static string GetMethodName(string line)
    {
        return NameAfter(line, Keywords.Sub, Keywords.Function, Keywords.Property, Keywords.Operator);
    }

    public static string GetDelegateName(string line)
    {
        List<string> modifiers;
        string rest = SkipModifiers(line, out modifiers);
        if (!VbText.StartsWithKeyword(rest, Keywords.Delegate, false, false))
            return "";

        return NameAfter(AfterFirstWord(rest), Keywords.Sub, Keywords.Function);
    }

    /// <summary>The name of a Declare statement: "Declare Auto Function Beep Lib ..." gives Beep.</summary>
    public static string GetDeclareName(string line)
    {
        List<string> modifiers;
        string rest = SkipModifiers(line, out modifiers);
        if (!VbText.StartsWithKeyword(rest, "declare", false, false))
            return "";

        rest = AfterFirstWord(rest);
        string charset = FirstWord(rest);
        if (VbText.EqualsIgnoreCase(charset, "Ansi") || VbText.EqualsIgnoreCase(charset, "Unicode") || VbText.EqualsIgnoreCase(charset, "Auto"))
            rest = AfterFirstWord(rest);

        return NameAfter(rest, Keywords.Sub, Keywords.Function);
    }

    public static string GetClassName(string line)
    {
        return NameAfter(line, Keywords.Class);
    }

    public static string GetModuleName(string line)
    {
        return NameAfter(line, Keywords.Module);
    }

    public static string GetStructureName(string line)
    {
        return NameAfter(line, Keywords.Structure);
    }

    public static string GetInterfaceName(string line)
    {
        return NameAfter(line, Keywords.Interface);
    }

    public static string GetEnumName(string line)
    {
        return NameAfter(line, Keywords.Enum);
    }

    /// <summary>The namespace as written after the keyword, e.g. "Global.Company.Tools".</summary>
    public static string GetNamespaceName(string line)
    {
        List<string> modifiers;
        string rest = SkipModifiers(line, out modifiers);
        return VbText.StartsWithKeyword(rest, Keywords.Namespace, false, false) ? AfterFirstWord(rest).Trim() : "";
    }

    /// <summary>The name declared by a field declarator such as "Private x(10) As Integer".</summary>
    public static string GetFieldName(string declarator)
    {
        List<string> modifiers;
        string rest = SkipModifiers(declarator, out modifiers);
        string word = FirstWord(rest);
        if (VbText.EqualsIgnoreCase(word, Keywords.Dim) || VbText.EqualsIgnoreCase(word, Keywords.Const))
            rest = AfterFirstWord(rest);

        return ReadName(rest);
    }

    /// <summary>Whether the declarator declares an array: "x()", "x(10)" or "As Integer()".</summary>
    public static bool IsArrayDeclaration(string declarator)
    {
        string name = GetFieldName(declarator);
        int namePosition = VbText.FindKeyword(declarator, name, 0, false, false);
        if (namePosition == -1)
            return false;

        string afterName = declarator.Substring(namePosition + name.Length).TrimStart('?', ' ', ']');
        if (afterName.StartsWith("(", StringComparison.Ordinal))
            return true;

        int asPosition = VbText.FindKeyword(afterName, Keywords.As, 0, false, false);
        if (asPosition == -1)
            return false;

        string typeText = afterName.Substring(asPosition + Keywords.As.Length).Trim();
        int equalsPosition = VbText.Find(typeText, '=', 0);
        if (equalsPosition > -1)
            typeText = typeText.Substring(0, equalsPosition).Trim();
        if (VbText.StartsWithKeyword(typeText, Keywords.New, false, false))
            return false;

        int open = VbText.Find(typeText, '(', 0);
        while (open > -1 && VbText.Find(typeText, "(Of ", open, false, false) == open)
        {
            int close = Brackets.FindClosing(typeText, open, BracketType.Round);
            open = close == -1 ? -1 : VbText.Find(typeText, '(', close + 1);
        }

        return open > -1;
    }

    public static bool IsOperator(string line)
    {
        return DeclaringWordIs(line, Keywords.Operator);
    }

    public static bool IsFunction(string line)
    {
        return DeclaringWordIs(line, Keywords.Function);
    }

    public static bool IsReadOnly(string line)
    {
        return HasModifier(line, Keywords.ReadOnly);
    }

    public static bool IsWriteOnly(string line)
    {
        return HasModifier(line, Keywords.WriteOnly);
    }

    /// <summary>
    /// The header text after the member's name (and its "(Of ...)" list): the parameter list and
    /// what follows it, e.g. "(x As Integer) As String()". hasTypeArguments tells whether an
    /// "(Of ...)" list followed the name; hasNoParameters whether no parameter list follows.
    /// </summary>
    public static string ExtractParameters(string line, string name, out bool hasTypeArguments, out bool hasNoParameters)
    {
        hasTypeArguments = false;
        hasNoParameters = true;
        int namePosition = FindDeclaredName(line, name);
        if (namePosition == -1)
            return "";

        string rest = line.Substring(namePosition + name.Length).TrimStart(']', ' ');
        if (VbText.Find(rest, "(Of ", 0, false, false) == 0)
        {
            hasTypeArguments = true;
            int close = Brackets.FindClosing(rest, 0, BracketType.Round);
            rest = close == -1 ? "" : rest.Substring(close + 1).TrimStart();
        }

        hasNoParameters = !rest.StartsWith("(", StringComparison.Ordinal);
        return rest.Trim();
    }

    /// <summary>
    /// Reads an Event line. "Event Click As EventHandler(Of MyArgs)" gives declaredType
    /// EventHandler and suffix "(Of MyArgs)"; "Event Changed(x As Integer)" declares its own
    /// delegate, named ChangedEventHandler as Visual Basic names it.
    /// </summary>
    public static void ParseEvent(string line, out string eventName, out string implicitDelegateName, out string declaredType, out string delegateTypeSuffix)
    {
        List<string> modifiers;
        string rest = SkipModifiers(line, out modifiers);
        if (VbText.StartsWithKeyword(rest, Keywords.Custom, false, false))
            rest = AfterFirstWord(rest);
        rest = AfterFirstWord(rest);

        eventName = ReadName(rest);
        implicitDelegateName = "";
        declaredType = "";
        delegateTypeSuffix = "";
        string afterName = rest.Substring(Math.Min(rest.Length, rest.IndexOf(eventName, StringComparison.Ordinal) + eventName.Length)).TrimStart(']', ' ');
        if (VbText.StartsWithKeyword(afterName, Keywords.As, false, false))
        {
            string typeText = afterName.Substring(Keywords.As.Length).Trim();
            int implementsPosition = VbText.FindKeyword(typeText, Keywords.Implements, 0, false, false);
            if (implementsPosition > -1)
                typeText = typeText.Substring(0, implementsPosition).Trim();
            TypeParameters.Split(typeText, out declaredType, out delegateTypeSuffix);
        }
        else if (eventName.Length > 0)
        {
            implicitDelegateName = eventName + "EventHandler";
        }
    }

    /// <summary>
    /// The parameter list of a Sub or Function that can handle an event ("()" when it has none),
    /// with the method name in front when withName is set; "" for any other line.
    /// </summary>
    public static string GetHandlerSignature(bool withName, string line, string methodName, string handledEvent)
    {
        if (methodName.Length == 0 || !DeclaringWordIs(line, Keywords.Sub) && !DeclaringWordIs(line, Keywords.Function))
            return "";

        bool hasTypeArguments, hasNoParameters;
        string rest = ExtractParameters(line, methodName, out hasTypeArguments, out hasNoParameters);
        string parameterList = "()";
        if (!hasNoParameters)
        {
            int close = Brackets.FindClosing(rest, 0, BracketType.Round);
            if (close == -1)
                return "";
            parameterList = rest.Substring(0, close + 1);
        }

        return withName ? methodName + parameterList : parameterList;
    }

    /// <summary>The line without its leading modifier words; modifiers receives them as written.</summary>
    internal static string SkipModifiers(string line, out List<string> modifiers)
    {
        modifiers = new List<string>();
        string rest = line.Trim();
        string word;
        while ((word = FirstWord(rest)).Length > 0 && IsOneOf(word, ModifierWords))
        {
            modifiers.Add(word);
            rest = AfterFirstWord(rest);
        }

        return rest;
    }

    internal static bool IsOneOf(string word, string[] words)
    {
        foreach (string candidate in words)
        {
            if (VbText.EqualsIgnoreCase(word, candidate))
                return true;
        }

        return false;
    }

    internal static string Capitalize(string word)
    {
        return word.Length == 0 ? word : char.ToUpperInvariant(word[0]) + word.Substring(1).ToLowerInvariant();
    }

    private static string FirstWord(string text)
    {
        text = text.TrimStart();
        int end = 0;
        while (end < text.Length && text[end] != ' ' && text[end] != '\t' && text[end] != '(')
            end++;
        return text.Substring(0, end);
    }

    private static string AfterFirstWord(string text)
    {
        text = text.TrimStart();
        return text.Substring(FirstWord(text).Length).TrimStart();
    }

    /// <summary>The identifier at the start of text; an escaped name such as "[Stop]" gives Stop.</summary>
    private static string ReadName(string text)
    {
        text = text.TrimStart();
        if (text.StartsWith("[", StringComparison.Ordinal))
        {
            int close = text.IndexOf(']');
            return close > 1 ? text.Substring(1, close - 1) : "";
        }

        return Identifiers.GetLeadingIdentifier(text);
    }

    /// <summary>The name after the declaring keyword, which must be one of keywords, or "".</summary>
    private static string NameAfter(string line, params string[] keywords)
    {
        List<string> modifiers;
        string rest = SkipModifiers(line, out modifiers);
        if (!IsOneOf(FirstWord(rest), keywords))
            return "";

        rest = AfterFirstWord(rest);
        if (VbText.EqualsIgnoreCase(FirstWord(rest), Keywords.Operator))
            rest = AfterFirstWord(rest);
        string name = ReadName(rest);
        if (name.Length > 0 || !IsOneOf(Keywords.Operator, keywords))
            return name;

        // Operator names such as "+" or "<>" run up to the parameter list.
        int open = rest.IndexOf('(');
        return open > 0 ? rest.Substring(0, open).Trim() : "";
    }

    private static int FindDeclaredName(string line, string name)
    {
        List<string> modifiers;
        string rest = SkipModifiers(line, out modifiers);
        line = line.TrimEnd();
        int keywordEnd = line.Length - AfterFirstWord(rest).Length;
        return name.Length == 0 ? -1 : line.IndexOf(name, keywordEnd, StringComparison.OrdinalIgnoreCase);
    }

    private static bool DeclaringWordIs(string line, string keyword)
    {
        List<string> modifiers;
        return VbText.EqualsIgnoreCase(FirstWord(SkipModifiers(line, out modifiers)), keyword);
    }

    private static bool HasModifier(string line, string modifier)
    {
        List<string> modifiers;
        SkipModifiers(line, out modifiers);
        return modifiers.Exists(m => VbText.EqualsIgnoreCase(m, modifier));
    }

    /// <summary>Whether the next code line after index opens a Get or Set block.</summary>
    private static bool HasAccessorBlock(List<string> lines, int index)
    {
        for (int next = index + 1; lines != null && next < lines.Count; next++)
        {
            string text = lines[next].Trim();
            if (text.Length == 0 || TextUtil.StartsWith(text, App.CommentMarker) || TextUtil.StartsWith(text, '#'))
                continue;
            if (TextUtil.StartsWith(text, '<'))
            {
                int close = Brackets.FindClosing(text, 0, BracketType.Angle);
                text = close == -1 ? "" : text.Substring(close + 1).Trim();
                if (text.Length == 0)
                    continue;
            }

            List<string> modifiers;
            string word = FirstWord(SkipModifiers(text, out modifiers));
            return VbText.EqualsIgnoreCase(word, Keywords.Get) || VbText.EqualsIgnoreCase(word, Keywords.Set);
        }

        return false;
    }
}

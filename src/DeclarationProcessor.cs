using System;
using System.Collections.Generic;

/// <summary>
/// Reads field declarations, Imports statements and type names for the declaration scan.
/// </summary>
internal static partial class DeclarationProcessor
{
    /// <summary>
    /// Reads one field declarator ("Private WithEvents b As New Button", "Dim a(3) As Integer")
    /// and registers the field as a member of its type: name, fieldType ("Button", "Integer()")
    /// and isNew (an "As New" declaration). The flags and the look-ahead arguments (lines, index,
    /// directives) steer how the main pass writes the declaration in C#; reading it does not
    /// depend on them.
    /// </summary>
    public static void ProcessField(string access, ref string declaration, bool isField, bool isStructureMember, bool isModuleMember, out string name, string className,
        bool skipDefaultValue, bool deferInitializers, out string fieldType, out bool isNew, List<string> lines, int index, PreprocessorState directives, bool checkUnused, string excludedNames)
    {
        name = LineParser.GetFieldName(declaration);
        fieldType = "";
        isNew = false;
        if (name.Length == 0)
            return;

        string afterName = declaration.Substring(VbText.FindKeyword(declaration, name, 0, false, false) + name.Length).TrimStart(']', ' ');
        string arraySuffix = "";
        if (afterName.StartsWith("(", StringComparison.Ordinal))
        {
            int close = Brackets.FindClosing(afterName, 0, BracketType.Round);
            arraySuffix = "(" + new string(',', VbText.Count(afterName.Substring(0, close + 1), ',', false)) + ")";
            afterName = afterName.Substring(close + 1).TrimStart();
        }

        if (VbText.StartsWithKeyword(afterName, Keywords.As, false, false))
        {
            string typeText = afterName.Substring(Keywords.As.Length).Trim();
            if (VbText.StartsWithKeyword(typeText, Keywords.New, false, false))
            {
                isNew = true;
                typeText = typeText.Substring(Keywords.New.Length).Trim();
            }

            fieldType = ReadTypeName(typeText, !isNew);
        }
        else
        {
            // "Dim x = New T(...)" takes its type from the object it creates.
            int equalsPosition = VbText.Find(afterName, '=', 0);
            string initializer = equalsPosition > -1 ? afterName.Substring(equalsPosition + 1).Trim() : "";
            if (VbText.StartsWithKeyword(initializer, Keywords.New, false, false))
                fieldType = ReadTypeName(initializer.Substring(Keywords.New.Length).Trim(), false);
        }

        RecordField(access, declaration, name, className, fieldType, arraySuffix);
        fieldType += arraySuffix;
        MemberRegistry.AddMember(access, name, className, declaration, false, isModuleMember, false, false, false, false);
    }

    /// <summary>
    /// Records the field with its C# type in the main pass's symbols (SymbolTable.Current), which
    /// tell it, for one, that an index of the field is an indexer or array access.
    /// </summary>
    private static void RecordField(string access, string declaration, string name, string className, string typeText, string arraySuffix)
    {
        // Array bounds written after the type ("String()", "List(Of T)(,)") go with the name's.
        while (typeText.EndsWith(")", StringComparison.Ordinal))
        {
            int open = Brackets.IndexOfOpeningBracket(typeText, typeText.Length - 1);
            if (open < 1 || VbText.Find(typeText, "(Of ", open, false, false) == open)
                break;
            arraySuffix = typeText.Substring(open) + arraySuffix;
            typeText = typeText.Substring(0, open);
        }
        string baseName, typeArguments;
        TypeParameters.Split(typeText, out baseName, out typeArguments);
        bool HasKeyword(string keyword) => VbText.FindKeyword(declaration, keyword, 0, false, false) > -1 || VbText.EqualsIgnoreCase(access, keyword);
        SymbolTable.Current.AddField(name, className, access, TypeConverter.ConvertTypeName(baseName.Length > 0 ? baseName : "Object"), TypeArguments.Convert(typeArguments), Expressions.ConvertArrayRank(arraySuffix), HasKeyword("WithEvents"), HasKeyword("Shared"), HasKeyword("Protected"), HasKeyword("Const"), false, false, HasKeyword("ReadOnly"));
    }

    /// <summary>
    /// Reads an Imports statement; an alias ("Imports F = System.Windows.Forms") is added to
    /// aliases, so later lines can write it out.
    /// </summary>
    public static void ProcessImports(ref string line, out bool isAlias, out string importedName, Dictionary<string, string> aliases, out string aliasName)
    {
        string imported = line.Trim();
        imported = imported.Substring(Math.Min(imported.Length, "Imports".Length)).Trim();
        int equalsPosition = VbText.Find(imported, '=', 0);
        isAlias = equalsPosition > 0 && !imported.StartsWith("<", StringComparison.Ordinal);
        if (isAlias)
        {
            aliasName = imported.Substring(0, equalsPosition).Trim();
            importedName = imported.Substring(equalsPosition + 1).Trim();
            aliases[aliasName] = importedName;
        }
        else
        {
            aliasName = "";
            importedName = imported;
        }
    }

    /// <summary>A type name in plain form: no "Global." prefix and no spaces around dots.</summary>
    public static void NormalizeTypeName(ref string typeName)
    {
        typeName = typeName.Trim().Replace(" .", ".").Replace(". ", ".");
        if (typeName.StartsWith("Global.", StringComparison.OrdinalIgnoreCase))
            typeName = typeName.Substring("Global.".Length);
    }

    /// <summary>The type at the start of text with its "(Of ...)" list and, when arrays count, its "()" bounds.</summary>
    private static string ReadTypeName(string text, bool withArrayBounds)
    {
        string typeName = Identifiers.GetLeadingTypeName(text);
        string rest = text.Substring(Math.Min(text.Length, text.IndexOf(typeName, StringComparison.Ordinal) + typeName.Length));
        while (rest.StartsWith("(", StringComparison.Ordinal))
        {
            bool isTypeList = VbText.Find(rest, "(Of ", 0, false, false) == 0;
            if (!isTypeList && !withArrayBounds)
                break;

            int close = Brackets.FindClosing(rest, 0, BracketType.Round);
            if (close == -1)
                break;
            typeName += rest.Substring(0, close + 1);
            rest = rest.Substring(close + 1);
        }

        return typeName;
    }
}

using System.Collections.Generic;

/// <summary>
/// Reads the "(Of ...)" list of a declaration header or a type name.
/// </summary>
internal static partial class TypeParameters
{
    /// <summary>
    /// Reads the type parameters of a header whose first bracket is an "(Of ...)" list, e.g.
    /// "Class C(Of T As {IComparable, New}, U)": names T and U, constraints T: IComparable, New.
    /// Both are null when the header declares no type parameters.
    /// </summary>
    public static void Parse(string line, out List<string> names, out Dictionary<string, List<string>> constraints)
    {
        names = null;
        constraints = null;
        string list = GetList(line);
        if (list.Length == 0)
            return;

        names = new List<string>();
        constraints = new Dictionary<string, List<string>>();
        foreach (string part in VbText.Split(list, ',', false))
        {
            string parameter = part.Trim();
            if (VbText.StartsWithKeyword(parameter, Keywords.In, false, false) || VbText.StartsWithKeyword(parameter, Keywords.Out, false, false))
                parameter = parameter.Substring(parameter.IndexOf(' ') + 1).Trim();

            string name = Identifiers.GetLeadingIdentifier(parameter);
            names.Add(name);
            int asPosition = VbText.FindKeyword(parameter, Keywords.As, name.Length, false, false);
            if (asPosition == -1)
                continue;

            List<string> constraintList = new List<string>();
            string constraintText = parameter.Substring(asPosition + Keywords.As.Length).Trim().TrimStart('{').TrimEnd('}');
            foreach (string constraint in VbText.Split(constraintText, ',', false))
                constraintList.Add(constraint.Trim());
            constraints[name] = constraintList;
        }
    }

    /// <summary>The type-parameter names of the header's "(Of ...)" list, or null.</summary>
    public static List<string> GetTypeParameters(string line)
    {
        List<string> names;
        Dictionary<string, List<string>> constraints;
        Parse(line, out names, out constraints);
        return names;
    }

    /// <summary>The number of entries in a "(Of A, B)" text; 0 for "".</summary>
    public static int Count(string typeArguments)
    {
        string list = GetList(typeArguments);
        return list.Length == 0 ? 0 : VbText.Split(list, ',', false).Length;
    }

    /// <summary>Splits "IList(Of T)" into "IList" and "(Of T)"; a name without a list keeps "" as arguments.</summary>
    public static void Split(string typeName, out string baseName, out string typeArguments)
    {
        int open = VbText.Find(typeName, "(Of ", 0, false, false);
        if (open == -1)
        {
            baseName = typeName.Trim();
            typeArguments = "";
            return;
        }

        baseName = typeName.Substring(0, open).Trim();
        typeArguments = typeName.Substring(open).Trim();
    }

    /// <summary>The text inside the "(Of ...)" list that the first bracket of text opens, or "".</summary>
    private static string GetList(string text)
    {
        int open = VbText.Find(text, '(', 0);
        if (open == -1 || VbText.Find(text, "(Of ", open, false, false) != open)
            return "";

        int close = Brackets.FindClosing(text, open, BracketType.Round);
        if (close == -1)
            return "";

        return text.Substring(open + "(Of ".Length, close - open - "(Of ".Length).Trim();
    }
}

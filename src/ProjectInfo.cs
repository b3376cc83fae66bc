using System.Collections.Generic;

/// <summary>
/// Facts about the project being converted that the declaration scan reads: its kind and what the
/// project already knows of partial types (their access and base type, e.g. from designer files).
/// A snippet conversion leaves them empty.
/// </summary>
internal partial class ProjectInfo
{
    /// <summary>The kind of an ASP.NET Web Forms project.</summary>
    public const string WebForms = "WebForms";

    /// <summary>The kind of the project being converted; "" for none (a snippet).</summary>
    public static string Kind = "";

    /// <summary>The root namespace of the project being converted; "" for none (a snippet).</summary>
    public static string RootNamespace { get { return ProjectSettings.RootNamespace; } set { ProjectSettings.RootNamespace = value; } }

    private static readonly Dictionary<string, KeyValuePair<string, string>> _partialTypes = new Dictionary<string, KeyValuePair<string, string>>(System.StringComparer.OrdinalIgnoreCase);

    /// <summary>Records the access and base type of a partial type, by full name.</summary>
    public static void AddPartialInfo(string fullName, string access, string baseType)
    {
        _partialTypes[fullName] = new KeyValuePair<string, string>(access, baseType);
    }

    public static bool TryGetPartialInfo(string fullName, out string access, out string baseType)
    {
        KeyValuePair<string, string> info;
        bool found = _partialTypes.TryGetValue(fullName, out info);
        access = found ? info.Key : "";
        baseType = found ? info.Value : "";
        return found;
    }
}

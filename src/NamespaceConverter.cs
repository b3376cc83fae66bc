using System;
using System.Collections.Generic;

/// <summary>Converts the namespace (or type) an Imports statement names.</summary>
internal static class NamespaceConverter
{
	/// <summary>The namespaces the files converted import, tried when a type is looked up by its short name.</summary>
	public static readonly List<string> ImportedNamespaces = new List<string>();

	/// <summary>
	/// The imported name in C#: "Global." as "global::", type arguments as "&lt;...&gt;" (also
	/// given in typeArguments). isType tells a type (whose members Visual Basic imports) from a
	/// namespace; isConverted and written tell that the project's imports, written as project-level
	/// usings, already hold the namespace, so the file needs no using for it.
	/// </summary>
	public static void ConvertImportedNamespace(ref string importedNamespace, bool isAlias, out bool isConverted, out bool written, out bool isType, out string typeArguments)
	{
		string name = importedNamespace.Trim();
		if (StringTools.StartsWithAt(name, 0, "Global.", false, true, false))
		{
			name = "global::" + name.Substring("Global.".Length);
		}
		Expressions.SplitGenericName(name, out string baseName, out string vbTypeArguments);
		typeArguments = TypeArguments.Convert(vbTypeArguments);
		importedNamespace = baseName + typeArguments;
		int typeParameterCount = typeArguments.Length > 0 ? TypeArguments.Count(typeArguments) : 0;
		isType = KnownTypes.FindFrameworkType(baseName.Replace("global::", ""), typeParameterCount) != null;
		isConverted = !isAlias && Options.Conversion.ImportsMode == ProjectImportsConversionKind.ProjectFileUsingIncludes && ProjectContext.Instance.ProjectImports.Exists(projectImport => string.Equals(projectImport.Trim(), baseName, StringComparison.OrdinalIgnoreCase));
		written = isConverted;
		if (!isAlias && !isType && !ImportedNamespaces.Contains(baseName))
		{
			ImportedNamespaces.Add(baseName);
		}
	}
}

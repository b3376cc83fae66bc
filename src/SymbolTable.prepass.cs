using System;
using System.Collections.Generic;

/// <summary>
/// Part of SymbolTable (owned by the declaration scan): the declared variables of the code being
/// converted and the type lookup the cleanup pass makes.
/// </summary>
internal partial class SymbolTable
{
	public static SymbolTable Current = new SymbolTable();

	private readonly Dictionary<string, string> variableTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

	/// <summary>The declared type of a variable, or "" when it is not known.</summary>
	public string GetVariableType(string variableName)
	{
		string typeName;
		return variableTypes.TryGetValue(variableName, out typeName) ? typeName : "";
	}
}

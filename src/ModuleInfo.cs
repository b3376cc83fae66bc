/// <summary>
/// Holds one module's description as public fields set by the constructor: its kind, name,
/// namespace, qualifier and the member and type name lists, kept as the passed references.
/// </summary>
internal class ModuleInfo
{
	public _g2448 Kind;
	public string Name;
	public string NamespaceName;
	public string Qualifier;
	public System.Collections.Generic.List<string> MemberNames;
	public System.Collections.Generic.List<string> TypeNames;

	public ModuleInfo(_g2448 kind, string name, string namespaceName, string qualifier, System.Collections.Generic.List<string> memberNames, System.Collections.Generic.List<string> typeNames)
	{
		Kind = kind;
		Name = name;
		NamespaceName = namespaceName;
		Qualifier = qualifier;
		MemberNames = memberNames;
		TypeNames = typeNames;
	}
}

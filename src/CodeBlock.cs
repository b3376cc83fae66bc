/// <summary>
/// Holds an indent, a body and a new variable name, set once at construction and not read inside
/// this class.
/// </summary>
internal sealed class CodeBlock
{
	private readonly string _indent;
	private readonly string _body;
	private readonly string _newVariableName;
	public CodeBlock(string indent, string body, string newVariableName)
	{
		_indent = indent;
		_body = body;
		_newVariableName = newVariableName;
	}
}

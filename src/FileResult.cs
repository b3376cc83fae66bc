/// <summary>
/// Holds the result of converting one file: source and target names, code text, a list of code
/// elements, a list of lines and a generated flag. The constructor replaces both list initializers
/// with its arguments, so HasItems and HasLines report false exactly when null was passed.
/// </summary>
internal sealed class FileResult
{
	private readonly string _sourceName;
	private readonly string _targetName;
	private readonly string _code;
	private readonly bool _isGenerated;
	private readonly System.Collections.Generic.List<CodeElement> _items = new System.Collections.Generic.List<CodeElement>();
	private readonly System.Collections.Generic.List<string> _lines = new System.Collections.Generic.List<string>();

	public FileResult(string sourceName, string targetName, System.Collections.Generic.List<CodeElement> items, System.Collections.Generic.List<string> lines, string code, bool isGenerated = false)
	{
		// Left at false unless true is passed.
		if (isGenerated)
		{
			this._isGenerated = isGenerated;
		}

		_sourceName = sourceName;
		_targetName = targetName;
		_items = items;
		_code = code;
		_lines = lines;
	}

	public bool HasItems
	{
		get
		{
			return _items != null;
		}
	}

	public bool HasLines
	{
		get
		{
			return _lines != null;
		}
	}
}

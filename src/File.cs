/// <summary>
/// A source line given as its text paired with an integer index.
/// </summary>
internal interface ICodeLine
{
	int LineIndex { get; }
	string Text { get; }
}

internal enum SourceLanguage
{
	VBCode,
	CPlusCode,
	JavaCode,
	CSharpCode,
	PythonCode,
	FooCode
}

using System.IO;
using System.Text;

/// <summary>
/// One code file of a file, folder or project conversion: its text as it goes through the
/// passes, the encoding it is written back in, where it came from and where it goes. The readable
/// version calls it SourceFile (copyright-lorrivik-g916.cs, joined by an alias); the obfuscated
/// names follow its members in order.
/// </summary>
internal sealed class CodeFileTextAndEncoding
{
	public readonly Encoding FileEncoding;
	public readonly string FilePath;
	public readonly string FileName;
	public readonly string TargetPath;
	public string Text { get; private set; }

	public CodeFileTextAndEncoding(string text, Encoding fileEncoding, string filePath, string targetPath)
	{
		FileEncoding = fileEncoding;
		FilePath = filePath;
		FileName = Path.GetFileName(filePath);
		Text = text;
		TargetPath = targetPath;
	}

	public void SetText(string text)
	{
		Text = text;
	}
}

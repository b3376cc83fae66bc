/// <summary>
/// The file being converted: its name is set by the file and project conversions, and is empty
/// while a snippet is converted.
/// </summary>
internal sealed class CurrentFile
{
	public static readonly CurrentFile Instance = new CurrentFile();

	public string FileName = "";
}

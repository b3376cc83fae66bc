using System.IO;
using System.Text;

/// <summary>
/// File writing used by the settings store.
/// </summary>
internal static class FileUtilities
{
	/// <summary>Writes the text to the file, creating the file's folder first when it is missing.</summary>
	public static void WriteAllText(string path, string contents, Encoding encoding)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, contents, encoding);
	}
}

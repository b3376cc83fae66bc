/*
 * Holds one source file's text, encoding, source path and target path for conversion, and takes
 * the bare file name from the source path when it is built.
 */
using System.IO;
using System.Text;

internal class ConversionFile
{
    public string SourceCode;
    public Encoding Encoding;
    public string SourcePath;
    public string TargetPath;
    public string FileName;

    public ConversionFile(string sourceCode, Encoding encoding, string sourcePath, string targetPath)
    {
        SourceCode = sourceCode;
        Encoding = encoding;
        SourcePath = sourcePath;
        TargetPath = targetPath;
        FileName = Path.GetFileName(SourcePath);
    }
}

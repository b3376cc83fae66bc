internal sealed partial class FileRange
{
    /// <summary>
    /// A range of the given source file; the public constructors add the path or the whole-file flag.
    /// </summary>
    private FileRange(SourceFile source)
    {
        Source = source;
    }
}

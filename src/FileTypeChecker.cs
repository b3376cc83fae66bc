/// <summary>
/// This class determines the type of something based on the ending of the passed path.
/// </summary>
internal class FileTypeChecker
{
    private string extension;
    private FileType fileType;
    private bool ignoreIfMoreComplex;

    /// <summary>
    /// Sets the values for the FileTypeChecker class.
    /// </summary>
    /// <param name="extension">
    /// The ending of the path to check for.
    /// </param>
    /// <param name="fileType">
    /// The enum which will be returned by <see cref="GetFileType"/> if
    /// the path ends with the provided extension.
    /// </param>
    /// <param name="ignoreIfMoreComplex">
    /// If something further than a '.' comes before the extension, returns <see cref="FileType.None"/> and
    /// ignores the provided extension and type.
    /// </param>
    public FileTypeChecker(
        string extension,
        FileType fileType,
        bool ignoreIfMoreComplex)
    {
        this.extension = extension;
        this.fileType = fileType;
        this.ignoreIfMoreComplex = ignoreIfMoreComplex;
    }

    /// <summary>
    /// Determines if the provided path's ending is the extension set in this class.
    /// </summary>
    /// <param name="path">
    /// The path to check.
    /// </param>
    /// <param name="fileType">
    /// The file type that the set extension corresponds to, or
    /// <see cref="FileType.None"/> if the path's ending isn't the extension.
    /// </param>
    /// <returns>
    /// True if the path's ending is the extension, and false otherwise.
    /// </returns>
    public bool GetFileType(
        string path,
        out FileType fileType)
    {
        // The dotted form is tried first and matches whatever ignoreIfMoreComplex is set to. For
        // extension "cs", "Form1.cs" matches here; the IndexOf check skips paths with no dot at
        // all.
        if (path.IndexOf('.') > -1 &&
            StringHelper.EndsWith(path, "." + this.extension, false, false))
        {
            fileType = this.fileType;
            return true;
        }

        // Without a dot, "cs" also matches "Form1cs" or "Docs", so this fallback only runs when
        // ignoreIfMoreComplex is false. When it is true, such paths fall through to FileType.None.
        if (!this.ignoreIfMoreComplex && StringHelper.EndsWith(path, this.extension, false, false))
        {
            fileType = this.fileType;
            return true;
        }

        // The out value is always assigned, so callers get FileType.None together with a false
        // result.
        fileType = FileType.None;
        return false;
    }
}

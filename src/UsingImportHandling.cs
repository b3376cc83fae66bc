/// <summary>
/// Three ways to handle using or import statements; Ignore is value 2.
/// </summary>
public enum UsingImportHandling : int
{
    CodeFileUsingStatements,
    ProjectFileUsingIncludes,
    Ignore
}

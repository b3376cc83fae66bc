/// <summary>
/// The type FileTypeChecker gives a path by its ending; None when the ending is not the checker's
/// extension. The other types are the ones its creators pass, and nothing creates a checker here.
/// </summary>
internal enum FileType
{
	None
}

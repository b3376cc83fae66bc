using System;

/// <summary>
/// Tells the form designer's files (Form1.Designer.vb) from the code a user writes.
/// </summary>
internal sealed class DesignerFiles
{
	public static readonly DesignerFiles Instance = new DesignerFiles();

	/// <summary>True for a file name ending in ".Designer.vb", in any case.</summary>
	public bool IsDesignerFile(string fileName)
	{
		return fileName.EndsWith(".Designer.vb", StringComparison.OrdinalIgnoreCase);
	}
}

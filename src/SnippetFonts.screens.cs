using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The fonts of the compare window's panes (the original code and the converted code). Other
/// versions call this class FontSettings. A chosen font holds for the rest of the session; storing
/// it under the Source_Code_* and Target_Code_* tags belongs to the settings store's part.
/// </summary>
internal static partial class SnippetFonts
{
	/// <summary>The font chosen for the original code pane, or null when none was chosen.</summary>
	public static Font SourceFont { get; private set; }

	/// <summary>The font chosen for the converted code pane, or null when none was chosen.</summary>
	public static Font ConvertedFont { get; private set; }

	/// <summary>The font dialog; null when cancelled.</summary>
	public static Font ChooseFont(Font existing, Form caller) => SelectNewFontForSnippets(existing, caller);

	public static void SaveSourceFont(Font font) => SourceFont = font;

	public static void SaveConvertedFont(Font font) => ConvertedFont = font;
}

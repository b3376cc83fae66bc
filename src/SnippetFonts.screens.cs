using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The font choice of the compare window's panes. Other versions call this class FontSettings.
/// </summary>
internal static partial class SnippetFonts
{
	/// <summary>The font dialog; null when cancelled.</summary>
	public static Font ChooseFont(Font existing, Form caller) => SelectNewFontForSnippets(existing, caller);
}

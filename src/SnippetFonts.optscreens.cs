using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The snippet fonts under the names the snippet fonts dialog (frmResources) uses, which reaches
/// this class as FontSettings: the code font is the source pane's, the text font the converted
/// pane's.
/// </summary>
internal static partial class SnippetFonts
{
	public static void SetCodeFont(Font font) => SnippetSourceFont = font;

	public static void SetTextFont(Font font) => SnippetTargetFont = font;

	/// <summary>The font dialog; null when cancelled.</summary>
	public static Font PickFont(Font existing, Form caller) => SelectNewFontForSnippets(existing, caller);
}

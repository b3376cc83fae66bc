using System.Collections.Generic;
using System.Drawing;
using InstantCSharp;

/// <summary>
/// The colours of the code categories (keywords, types, comments...) in the snippet panes, kept
/// in the settings store by SnippetColorItem as HTML colour text. A category has its default
/// colour until the user picks another; Color.Empty (stored as "") stands for plain text.
/// </summary>
internal static partial class _g2669
{
	private static readonly Dictionary<SnippetColorItem, Color> DefaultColors = new Dictionary<SnippetColorItem, Color>
	{
		{ SnippetColorItem.KeywordItems, Color.Blue },
		{ SnippetColorItem.TypeItems, Color.Teal },
		{ SnippetColorItem.CommentItems, Color.Green },
		{ SnippetColorItem.PreprocessorTermItems, Color.Gray },
		{ SnippetColorItem.StringLiteralItems, Color.Brown },
		{ SnippetColorItem.IncludeFilesOrModuleNames, Color.Purple },
	};

	/// <summary>The colour the category is shown in.</summary>
	public static Color _g2703(SnippetColorItem item)
	{
		string coding = UserSettingsV2.GetSnippetColorCoding(item);
		if (coding == null)
			return DefaultColors[item];
		return ColorTranslator.FromHtml(coding);
	}

	public static void Copyright_LorriVik_g2706(SnippetColorItem item, Color color)
	{
		UserSettingsV2.SetSnippetColorCoding(item, ColorTranslator.ToHtml(color));
	}

	/// <summary>True while the category has its default colour (no colour of the user's is stored).</summary>
	public static bool HasDefaultColor(SnippetColorItem item) => UserSettingsV2.GetSnippetColorCoding(item) == null;
}

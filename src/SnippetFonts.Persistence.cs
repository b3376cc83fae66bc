using System.Drawing;
using InstantCSharp;

/// <summary>
/// The fonts of the snippet panes and of the compared source and converted code, kept in the
/// settings store under the tag constants: family name, style (as a number, so combined styles
/// survive) and size.
/// </summary>
internal static partial class SnippetFonts
{
	/// <summary>The font of a snippet pane until the user picks another: Consolas 10.2, regular.</summary>
	public static readonly Font DefaultFont = new Font(DefaultSnippetFontFamilyName, DefaultSnippetFontSize, DefaultSnippetFontStyle);

	public static Font SnippetSourceFont
	{
		get { return LoadFont(Source_Font_Family_Name_Tag, Source_Font_Style_Tag, Source_Font_Size_Tag, DefaultFont); }
		set { SaveFont(value, Source_Font_Family_Name_Tag, Source_Font_Style_Tag, Source_Font_Size_Tag); }
	}

	public static Font SnippetTargetFont
	{
		get { return LoadFont(Target_Font_Family_Name_Tag, Target_Font_Style_Tag, Target_Font_Size_Tag, DefaultFont); }
		set { SaveFont(value, Target_Font_Family_Name_Tag, Target_Font_Style_Tag, Target_Font_Size_Tag); }
	}

	/// <summary>The font of the original code in the comparison window; null until one is saved.</summary>
	public static Font SourceFont => LoadFont(Source_Code_Font_Family_Name_Tag, Source_Code_Font_Style_Tag, Source_Code_Font_Size_Tag, null);

	/// <summary>The font of the converted code in the comparison window; null until one is saved.</summary>
	public static Font ConvertedFont => LoadFont(Target_Code_Font_Family_Name_Tag, Target_Code_Font_Style_Tag, Target_Code_Font_Size_Tag, null);

	public static void SaveSourceFont(Font font)
	{
		SaveFont(font, Source_Code_Font_Family_Name_Tag, Source_Code_Font_Style_Tag, Source_Code_Font_Size_Tag);
	}

	public static void SaveConvertedFont(Font font)
	{
		SaveFont(font, Target_Code_Font_Family_Name_Tag, Target_Code_Font_Style_Tag, Target_Code_Font_Size_Tag);
	}

	/// <summary>The stored font, or defaultFont when no family name is stored under the tag.</summary>
	private static Font LoadFont(string familyTag, string styleTag, string sizeTag, Font defaultFont)
	{
		string family = UserSettingsV2.GetString(familyTag, "");
		if (family.Length == 0)
			return defaultFont;
		return new Font(family, UserSettingsV2.GetFloat(sizeTag, DefaultSnippetFontSize), (FontStyle)UserSettingsV2.GetInt(styleTag, (int)DefaultSnippetFontStyle));
	}

	private static void SaveFont(Font font, string familyTag, string styleTag, string sizeTag)
	{
		UserSettingsV2.SetString(familyTag, font.FontFamily.Name);
		UserSettingsV2.SetInt(styleTag, (int)font.Style);
		UserSettingsV2.SetFloat(sizeTag, font.Size);
	}
}

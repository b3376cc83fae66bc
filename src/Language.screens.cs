/// <summary>The languages of the two code panes: Visual Basic in, C# out.</summary>
static partial class Language
{
	public static CodeLanguage Source => App._g42;

	public static CodeLanguage Converted => App._g43;
}

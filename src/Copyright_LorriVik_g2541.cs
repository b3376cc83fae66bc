/// <summary>Type names in the project conversion.</summary>
internal static partial class Copyright_LorriVik_g2541
{
	/// <summary>The (dotted) type name that starts at position of the text, e.g. the control type a XAML root element names.</summary>
	public static string Copyright_LorriVik_g2636(string text, int position) => Identifiers.GetLeadingQualifiedName(text.Substring(position));
}

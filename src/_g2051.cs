/// <summary>
/// The conversion options that the statement rewriters read. The option screens set them; each
/// one starts at the program's default.
/// </summary>
internal static partial class _g2051
{
	/// <summary>Handles clauses become subscriptions to a delegate of the event's type.</summary>
	public static bool _g2053;
	/// <summary>Designer wireups are not moved into InitializeComponent.</summary>
	public static bool _g2054;
	/// <summary>The delegate style also applies to fields declared in other classes.</summary>
	public static bool Copyright_LorriVik_g2055;
	/// <summary>Doubled quotes inside strings are kept for verbatim (@"...") strings.</summary>
	public static bool _g2058;
	/// <summary>Each reference to an imported type is qualified, even after its first one.</summary>
	public static bool _g2067;
	/// <summary>
	/// A string passed to the Visual Basic string function (Trim, LTrim, RTrim or Len, as its
	/// argument's member) may be Nothing, so it is read as "" when null: the function's own "Use
	/// null coalescing" box of the Microsoft.VisualBasic Namespace Options.
	/// </summary>
	public static bool Copyright_LorriVik_g2080(string function)
	{
		switch (function)
		{
			case "Trim": return ConversionOptions.ConvertTrimUsingNullCoalescing;
			case "LTrim": return ConversionOptions.ConvertLTrimUsingNullCoalescing;
			case "RTrim": return ConversionOptions.ConvertRTrimUsingNullCoalescing;
			case "Len": return ConversionOptions.ConvertLenUsingNullCoalescing;
			default: return false;
		}
	}

	/// <summary>
	/// The string operand with null read as "" (operand ?? ""); inParentheses wraps it, as a
	/// member access or an operator next to it needs.
	/// </summary>
	public static string _g2082(string operand, bool inParentheses)
	{
		string coalesced = operand.Trim() + " ?? \"\"";
		return inParentheses ? "(" + coalesced + ")" : coalesced;
	}
}

/// <summary>
/// The conversion options that the statement rewriters read. The option screens set them; each
/// one starts at the program's default.
/// </summary>
internal static partial class _g2051
{
	/// <summary>How vbCrLf and similar constants are written.</summary>
	public static Copyright_LorriVik_g2050 _g2052 = Copyright_LorriVik_g2050.CrLfToBackslashRBackslashN;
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
	/// <summary>No casts or conversions are added to assignments (as Option Strict Off would need them).</summary>
	public static bool _g2076;
	/// <summary>Numeric conversions use the helper class's Visual Basic style casts.</summary>
	public static bool _g2078;
	/// <summary>A value passed where a string is expected gets an explicit ToString().</summary>
	public static bool Copyright_LorriVik_g2080 = true;
	/// <summary>String comparisons of Option Compare Text are written with ToUpper on both sides.</summary>
	public static bool _g2081;

	/// <summary>
	/// The operand of a case-insensitive comparison; toUpper writes it in upper case
	/// (ToUpper()), otherwise it is kept as it is.
	/// </summary>
	public static string _g2082(string operand, bool toUpper)
	{
		if (!toUpper)
			return operand;
		return (_g1036._g1084(operand) ? "(" + operand + ")" : operand) + ".ToUpper()";
	}
}

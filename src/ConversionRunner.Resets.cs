/// <summary>
/// The run state of the conversion stages (ConversionState), as the snippet runner resets it
/// before each conversion: nothing of the previous conversion stands and the cancel flag is clear.
/// </summary>
internal static partial class Copyright_LorriVik_g866
{
	/// <summary>A conversion of the code starts.</summary>
	public static void _g883(string code) => ConversionState.Reset();
}

/// <summary>
/// The tables of the declarations of the code being converted (those the declaration scan fills,
/// CodeDetails), as the snippet runner reaches them: _g3817._g3818._g147.
/// </summary>
internal sealed partial class _g3817
{
	public static readonly _g3817 _g3818 = new _g3817();

	/// <summary>The tables of the code's own declarations.</summary>
	public _g3817 _g147 => this;

	/// <summary>Empties the tables before the next conversion's scan.</summary>
	public void _g262() => CodeDetails.Reset();
}

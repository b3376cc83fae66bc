namespace Options
{
	/// <summary>
	/// Conversion options under another numbering of the obfuscated version (also spelled
	/// ElvaLin_g4111).
	/// </summary>
	internal static class Copyright_LorriVik_g4111
	{
		public static bool _g4153 { get { return ConversionOptions.SuppressCaseAdjustments; } set { ConversionOptions.SuppressCaseAdjustments = value; } }
	}
}

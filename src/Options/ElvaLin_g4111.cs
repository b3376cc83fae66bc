namespace Options
{
	/// <summary>
	/// The other spelling of Copyright_LorriVik_g4111, as _g4608.cs reads it.
	/// </summary>
	internal static class ElvaLin_g4111
	{
		public static bool ElvaLin_g4121 { get { return ConversionOptions.ConvertVbCollection; } set { ConversionOptions.ConvertVbCollection = value; } }
	}
}

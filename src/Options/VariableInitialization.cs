namespace Options
{
	/// <summary>
	/// How string initializers are written; ConversionOptions keeps the style of multiline
	/// strings.
	/// </summary>
	internal static class VariableInitialization
	{
		public static MultilineStringStyle OutermostStringInitializer { get { return ConversionOptions.MultilineStringConversion; } set { ConversionOptions.MultilineStringConversion = value; } }
	}
}

namespace Options
{
	/// <summary>
	/// The C# syntax options of the miscellaneous options screen; ConversionOptions
	/// (Options/Program.cs) keeps them.
	/// </summary>
	internal static class Syntax
	{
		public static bool UseTargetTypedNew { get { return ConversionOptions.UseTargetTypedNew; } set { ConversionOptions.UseTargetTypedNew = value; } }
		public static MultilineStringStyle MultilineStringLiteralsSyntax { get { return ConversionOptions.MultilineStringConversion; } set { ConversionOptions.MultilineStringConversion = value; } }
	}
}

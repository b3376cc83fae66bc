/// <summary>The year shown in the copyright notice of the helper classes written into converted code.</summary>
internal static class CopyrightInfo
{
	/// <summary>The year this build of the product was made.</summary>
	public static string CopyrightYearRange(string productName) => System.IO.File.GetLastWriteTime(typeof(CopyrightInfo).Assembly.Location).Year.ToString();
}

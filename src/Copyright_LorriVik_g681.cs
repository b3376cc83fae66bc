/// <summary>The folders of the project conversion that runs: where the project comes from and where the C# project goes.</summary>
internal static class Copyright_LorriVik_g681
{
	/// <summary>The destination folder of the C# project.</summary>
	public static string Copyright_LorriVik_g691 = "";
	/// <summary>The folder of the Visual Basic project.</summary>
	public static string _g693 = "";
}

/// <summary>The project-level Option settings a project file gives, the defaults of every file of the project.</summary>
internal static partial class CodeDetails
{
	/// <summary>Option Strict of the project.</summary>
	public static void _g3628(bool on) => _g1323.Copyright_LorriVik_g1330(on);

	/// <summary>Option Infer of the project.</summary>
	public static void _g3629(bool on) => _g1323._g1331(on);

	/// <summary>Option Compare Text of the project.</summary>
	public static void _g3630(bool on) => _g1323._g1332(on);
}

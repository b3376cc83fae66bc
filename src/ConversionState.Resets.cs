/*
 * Clears static state by forwarding, in a fixed order, to reset methods on other classes. Reset
 * restores the starting state, Finish makes its own three calls, and narrower methods clear only
 * the type, project or option caches.
 */
using System.Windows.Forms;

internal static partial class ConversionState
{
	#region Local Methods

	#region Reset calls

	public static void Reset()
	{
        // Cleared first because the AttributeHelper scans return early while App._g21 is set, so a
        // value left over would stop the next run.
        App._g21 = false;

        Copyright_LorriVik_g345._g346();
		Copyright_LorriVik_g1785._g249();

		// This cache is cleared only when App.IsSnippet is set.
		if (App.IsSnippet)
		{
			Copyright_LorriVik_g1540._g1549();
		}
		// The temporary names (tempVar, tempVar2...) restart at every conversion, so a snippet
		// converts the same each time.
		Copyright_LorriVik_g1540.RestartTempNames();

		_g689._g249();

        DeclarationLookup._g443();
        _g951._g443();
        _g2478._g443();
        Copyright_CalnoTia_Solutions_g1915._g443();
        _g1672._g443();
        _g1323._g1334();
        _g1302._g443();
        _g463._g468();
		_g2177._g2193();
		_g442._g443();
	}

	#endregion

	#region Finish calls

	public static void Finish()
	{
		Copyright_CalnoTia_Solutions_g1915._g1787();
		Copyright_LorriVik_g1785._g1787();
		_g1323.Copyright_LorriVik_g1335();
    }

	#endregion

	#region ResetTypeCaches calls

	/// <summary>
	/// Clears only the caches named here and leaves the rest of the state that Reset covers
	/// untouched.
	/// </summary>
	public static void ResetTypeCaches()
	{
		_g372._g374._g154();
		_g372.Copyright_LorriVik_g375._g154();
		DeclarationLookup._g252();
    }

	#endregion

	#region ResetProjectCaches calls

	public static void ResetProjectCaches()
	{
		_g1101._g253();
		HelperClassManager.ClearAll();
    }

	#endregion

	#region ResetOptionCaches calls

	public static void ResetOptionCaches()
	{
		_g2478.Copyright_LorriVik_g2490();
		Copyright_LorriVik_g1540._g1568();
    }
    #endregion

    #endregion
}

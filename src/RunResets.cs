/// <summary>The form default instance being acquired (set while the pass reads it).</summary>
internal static partial class _g1302
{
	public static bool AcquiringDefaultFormInstance;

	/// <summary>A new run starts.</summary>
	public static void _g443()
	{
		AcquiringDefaultFormInstance = false;
	}
}

/// <summary>The run's reset of the per-file flags: the page and designer flags of the event wireups.</summary>
internal static partial class Copyright_LorriVik_g345
{
	public static void _g346()
	{
		_g2448._g2467 = false;
		_g2478._g2506 = false;
		_g2478._g2524 = false;
	}
}

/// <summary>The run's reset of where the conversion stands (namespace, type, container).</summary>
internal static partial class _g689
{
	public static void _g249()
	{
		_g854._g904 = "";
		_g854._g882 = 0;
		_g854.Copyright_LorriVik_g905 = "";
		_g854._g899 = "";
		_g854._g894 = 0;
		_g854._g902 = "";
		_g854._g891.Clear();
		_g854.MethodTypeParameters.Clear();
	}
}

/// <summary>The run's reset of the branch and return trackers of method bodies.</summary>
internal static partial class _g463
{
	public static void _g468()
	{
		_g1318.Copyright_LorriVik_g1320();
		Copyright_LorriVik_g1630._g1632 = false;
	}
}

/// <summary>The run's reset of the On Error GoTo conversion.</summary>
internal static partial class _g2177
{
	public static void _g2193()
	{
		_g1777._g1779();
	}
}

/// <summary>The run's reset of the conversion notes.</summary>
internal static partial class _g442
{
	public static void _g443()
	{
		_g716.Notes.Clear();
		_g716._g736 = "";
	}
}

using System.Collections.Generic;

/// <summary>
/// Where the conversion stands: the kind of run, and the namespace, type and container being
/// converted. The pass that walks the code sets these as it enters and leaves declarations.
/// </summary>
internal static partial class _g854
{
	/// <summary>Declarations are still being collected, so lookups must not be cached yet.</summary>
	public static bool _g867;
	/// <summary>The full name of the type being converted.</summary>
	public static string _g904 = "";
	/// <summary>The number of type parameters of the type being converted.</summary>
	public static int _g882;
	/// <summary>The full name of the type that encloses the current one, or "".</summary>
	public static string Copyright_LorriVik_g905 = "";
	/// <summary>The name of the container (module or outer type) of the current type, or "".</summary>
	public static string _g899 = "";
	/// <summary>The nesting depth of the container: 0 when it stands at namespace level.</summary>
	public static int _g894;
	/// <summary>The namespace being converted.</summary>
	public static string _g902 = "";
	/// <summary>The enclosing scopes of the current type, innermost first.</summary>
	public static List<string> _g891 = new List<string>();
	/// <summary>The type parameters of the method being converted.</summary>
	public static List<string> MethodTypeParameters = new List<string>();

	/// <summary>The namespace being converted.</summary>
	public static string _g896()
	{
		return _g902;
	}

	/// <summary>The short name of the type being converted (its constructors carry this name).</summary>
	public static string _g897()
	{
		return _g1036.Copyright_LorriVik_g1060(_g904);
	}

	/// <summary>The scopes whose declarations are visible: the current type, then the enclosing ones.</summary>
	public static IEnumerable<string> _g903()
	{
		if (_g904.Length > 0)
			yield return _g904;
		foreach (string scope in _g891)
			yield return scope;
	}

	/// <summary>Leaves the method being converted.</summary>
	public static void _g873()
	{
		MethodTypeParameters.Clear();
	}
}

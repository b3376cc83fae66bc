/*
 * Defines fixed lists of ADO.NET category names and exposes each through a read-only property. All
 * holds the nine names, and each smaller list is a subset of it, so a name in any group also
 * appears in All.
 */
using System.Collections.Generic;

public static class AdoNetCategories
{
	/// <summary>
	/// Nine names; the order of entries here is the order callers see through All.
	/// </summary>
	private static readonly List<string> _allCategories = new List<string>((new string[] {"ADO.NET parameter method call", "ADO.NET parameter method call (need to be moved first)", "ADO.NET command definition", "ADO.NET connection close", "ADO.NET commmand setting value not changed", "ADO.NET reponse reading boolean result", "ADO.NET reponse reading data using loop", "ADO.NET reponse reading column values", "ADO.NET reponse result close call"}));
	public static IReadOnlyList<string> All { get { return _allCategories; } }

	/// <summary>
	/// Single-entry group containing only the connection close name.
	/// </summary>
	private static readonly List<string> _connectionCloseCategories = new List<string>((new string[] {"ADO.NET connection close"}));
	public static IReadOnlyList<string> ConnectionClose { get { return _connectionCloseCategories; } }

	/// <summary>
	/// Single-entry group containing only the command setting name.
	/// </summary>
	private static readonly List<string> _commandSettingCategories = new List<string>((new string[] {"ADO.NET commmand setting value not changed"}));
	public static IReadOnlyList<string> CommandSetting { get { return _commandSettingCategories; } }

	/// <summary>
	/// The three reading names only; Response below holds these same three plus the result close
	/// call.
	/// </summary>
	private static readonly List<string> _responseReadingCategories = new List<string>((new string[] {"ADO.NET reponse reading boolean result", "ADO.NET reponse reading data using loop", "ADO.NET reponse reading column values"}));
	public static IReadOnlyList<string> ResponseReading { get { return _responseReadingCategories; } }

	/// <summary>
	/// Superset of ResponseReading that also includes the result close call, so it has four
	/// entries.
	/// </summary>
	private static readonly List<string> _responseCategories = new List<string>((new string[] {"ADO.NET reponse reading boolean result", "ADO.NET reponse reading data using loop", "ADO.NET reponse reading column values", "ADO.NET reponse result close call"}));
	public static IReadOnlyList<string> Response { get { return _responseCategories; } }
}

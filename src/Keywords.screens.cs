using System.Collections.Generic;

/// <summary>The word sets the compare window colours: keywords from KeywordTables (Visual Basic's
/// lower-cased, as its code ignores case) and the .NET type names both languages share.</summary>
internal static partial class Keywords
{
	public static HashSet<string> SourceKeywords => KeywordTables.LowerCaseVbKeywordSet;

	public static HashSet<string> ConvertedKeywords => KeywordTables.TargetKeywords;

	public static HashSet<string> SourceTypes => DotNetTypes;

	public static HashSet<string> ConvertedTypes => DotNetTypes;

	private static readonly HashSet<string> DotNetTypes = new HashSet<string>
	{
		"Array", "Boolean", "Byte", "Char", "Collection", "Console", "Convert", "DateTime", "Decimal",
		"Dictionary", "Double", "Enumerable", "Environment", "EventArgs", "EventHandler", "Exception",
		"File", "Guid", "IDisposable", "IEnumerable", "Int16", "Int32", "Int64", "List", "Math",
		"Object", "Path", "Random", "Single", "String", "StringBuilder", "Task", "TimeSpan", "Type",
	};
}

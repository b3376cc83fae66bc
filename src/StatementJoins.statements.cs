// Small joins of the statement converters of other versions to the program's classes.

/// <summary>Library function calls written as instance members (the statement converters' name for VisualBasicLibraryConversion's step).</summary>
internal static partial class MethodReplacer
{
	/// <summary>A call of the library function (e.g. Strings.Trim(s)) as the member of its argument (s.Trim(' ')).</summary>
	public static bool ReplaceWithInstanceMethod(ref string line, string functionName, string moduleName, string memberName, PrimitiveType expectedType, string conversion)
	{
		return VisualBasicLibraryConversion.ConvertToMemberAccess(ref line, functionName, moduleName, memberName, expectedType, conversion);
	}
}

internal static partial class HelperClassUsage
{
	/// <summary>Records that the converted code calls the helper class (Register).</summary>
	public static void SetUsed(HelperKind kind) { Register(kind); }
}

internal static partial class Messages
{
	/// <summary>Raises the note for the line being converted, where the note kind is switched on.</summary>
	public static void SetWarningIfInProject(ConversionNote note) { Add(note); }
}

internal partial class ProjectOptions
{
	/// <summary>Option Compare Text holds for the file being converted (its Option line, else the project default).</summary>
	public static bool OptionCompareText => _g1323._g1329;
}

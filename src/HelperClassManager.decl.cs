using System.Collections.Generic;

/// <summary>
/// Visual Basic modules whose members the code can name without their module (after an Imports
/// of the module) and the C# text of their constants.
/// </summary>
internal static partial class HelperClassManager
{
	/// <summary>The Visual Basic modules the file imports ("ControlChars", "FileSystem").</summary>
	public static readonly HashSet<string> ImportedModules = new HashSet<string>();

	private static readonly Dictionary<string, string> ControlCharsValues = new Dictionary<string, string> { { "CrLf", "\"\\r\\n\"" }, { "NewLine", "\"\\r\\n\"" }, { "Cr", "'\\r'" }, { "Lf", "'\\n'" }, { "Tab", "'\\t'" }, { "Back", "'\\b'" }, { "FormFeed", "'\\f'" }, { "VerticalTab", "'\\v'" }, { "NullChar", "'\\0'" }, { "Quote", "'\"'" } };

	private static readonly Dictionary<string, string> ConstantsValues = new Dictionary<string, string> { { "vbCrLf", "\"\\r\\n\"" }, { "vbNewLine", "\"\\r\\n\"" }, { "vbCr", "\"\\r\"" }, { "vbLf", "\"\\n\"" }, { "vbTab", "\"\\t\"" }, { "vbBack", "\"\\b\"" }, { "vbFormFeed", "\"\\f\"" }, { "vbVerticalTab", "\"\\v\"" }, { "vbNullChar", "\"\\0\"" }, { "vbNullString", "null" } };

	/// <summary>The file imports Microsoft.VisualBasic.ControlChars, so its members appear without the module name.</summary>
	public static void AddControlCharsHelperClass()
	{
		ImportedModules.Add("ControlChars");
	}

	/// <summary>The file imports Microsoft.VisualBasic.FileIO.FileSystem, so its members appear without the module name.</summary>
	public static void AddFileSystemHelperClass()
	{
		ImportedModules.Add("FileSystem");
	}

	/// <summary>
	/// Writes the ControlChars constants (ControlChars.Tab, Microsoft.VisualBasic.ControlChars.Tab)
	/// as C# literals; unqualified names too with unqualified, or when the file imports the module.
	/// </summary>
	public static void ConvertControlChars(ref string text, bool unqualified, string moduleName)
	{
		ReplaceConstants(ref text, ControlCharsValues, unqualified || ImportedModules.Contains(moduleName), moduleName);
	}

	/// <summary>Writes the Constants members (vbCrLf, Constants.vbTab) as C# literals.</summary>
	public static void ConvertConstants(ref string text, bool unqualified, string moduleName)
	{
		// Visual Basic imports Microsoft.VisualBasic in every file, so the vb constants are always
		// named without their module too.
		ReplaceConstants(ref text, ConstantsValues, true, moduleName);
	}

	private static void ReplaceConstants(ref string text, Dictionary<string, string> values, bool unqualified, string moduleName)
	{
		foreach (KeyValuePair<string, string> constant in values)
		{
			text = StringTools.ReplaceWord(text, "Microsoft.VisualBasic." + moduleName + "." + constant.Key, constant.Value, true, false);
			text = StringTools.ReplaceWord(text, moduleName + "." + constant.Key, constant.Value, true, false);
			if (unqualified)
			{
				int index = -1;
				while ((index = StringTools.IndexOfWord(text, constant.Key, index + 1, false)) > -1)
				{
					if (!Converter.IsMemberAccessBefore(text.Substring(0, index).TrimEnd()))
					{
						text = StringFunctions.ReplaceAt(text, index, constant.Key.Length, constant.Value);
					}
				}
			}
		}
	}
}

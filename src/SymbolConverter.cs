using System.Collections.Generic;
using System.Text;

/// <summary>
/// The symbols of a line that the main pass converts by what they are: locals and parameters
/// (their declared casing, C# keywords as names), the members of the Visual Basic runtime library
/// (qualified, then rewritten to .NET), and the arguments passed ByRef.
/// </summary>
internal sealed class SymbolConverter
{
	/// <summary>The converter of the file being converted.</summary>
	public static readonly SymbolConverter Instance = new SymbolConverter();

	/// <summary>
	/// Before the line is converted: locals and parameters are written as they are declared
	/// (Visual Basic ignores case; not with "Suppress case adjustments"), and the Visual Basic
	/// library's members the line names are qualified with their module.
	/// </summary>
	public void PreProcess(ref string line, bool inMethodBody)
	{
		if (inMethodBody && !ConversionOptions.SuppressCaseAdjustments)
		{
			foreach (string name in SymbolTable.Current.VariableNames())
			{
				// A member of the same name ("x.Count" beside a local "count") keeps its own casing.
				if (line.IndexOf(name, System.StringComparison.OrdinalIgnoreCase) > -1)
					line = StringTools.ReplaceWordOutsideMemberAccess(line, name, name, false);
			}
		}
		if (line.IndexOf('#') == -1 || !StringTools.StartsWithAt(line, 0, '#', true))
			VisualBasicLibraryConversion.QualifyMembers(ref line, false);
	}

	/// <summary>Locals named with a C# keyword ("lock", "base"...) are written with "@".</summary>
	public void ProcessReferences(ref string line, bool isLocalDeclaration)
	{
		foreach (string name in SymbolTable.Current.VariableNames())
		{
			if (CSharpKeywords.IsKeyword(name) && StringTools.IndexOfWord(line, name, 0, true) > -1)
			{
				int index = -1;
				while ((index = StringTools.IndexOfWord(line, name, index + 1, true)) > -1)
				{
					if (index > 0 && (line[index - 1] == '@' || line[index - 1] == '.'))
						continue;
					line = line.Insert(index, "@");
					index++;
				}
			}
		}
	}

	/// <summary>Calls of the Visual Basic library rewritten to .NET: MsgBox, conversions, Val, IsNumeric, IsDate, DateDiff (the last four when their Microsoft.VisualBasic Namespace Options box is ticked).</summary>
	public void ConvertCalls(ref string line, bool isDeclaration, string typeName)
	{
		if (line.IndexOf("Microsoft.VisualBasic.", System.StringComparison.Ordinal) == -1)
			return;
		VisualBasicLibraryConversion.ConvertMsgBox(ref line);
		VisualBasicLibraryConversion.ConvertConversionFunctions(ref line);
		if (ConversionOptions.ConvertValFunction)
			VisualBasicLibraryConversion.ConvertVal(ref line);
		if (ConversionOptions.ConvertIsNumericFunction)
			VisualBasicLibraryConversion.ConvertIsNumeric(ref line);
		if (ConversionOptions.ConvertIsDateFunction)
			VisualBasicLibraryConversion.ConvertIsDate(ref line);
		if (ConversionOptions.ConvertDateDiffFunction)
			VisualBasicLibraryConversion.ConvertDateDiff(ref line);
		VisualBasicLibraryConversion.CheckForErrFunction(line);
	}

	/// <summary>The date and time members (Now, Today, Year(d)...; ConvertCalls only sees lines with a call) as DateTime members, the Visual Basic constants (vbCrLf, ControlChars.Tab...) as C# literals, and MsgBoxResult values as DialogResult values.</summary>
	public void ProcessMemberAccess(ref string line, bool isDeclaration, string typeName)
	{
		VisualBasicLibraryConversion.ConvertDateAndTimeFunctions(ref line);
		VisualBasicLibraryConversion.ConvertControlChars(ref line, ConversionOptions.VbCrLfConversion == VbCrLfConversionKind.CrLfToNewLine);
		HelperClassManager.ConvertConstants(ref line, false, "Constants");
		// MsgBoxResult values on lines without a call (ConvertCalls maps them on the others).
		if (line.IndexOf('(') == -1)
			VisualBasicLibraryConversion.ConvertMsgBox(ref line);
	}

	/// <summary>Len of a string as its Length, when the Len box of the Microsoft.VisualBasic Namespace Options is ticked.</summary>
	public void ConvertMembers(ref string line, bool isDeclaration, string typeName)
	{
		if (ConversionOptions.ConvertLen)
			VisualBasicLibraryConversion.ConvertToMemberAccess(ref line, "Len", "Strings", "Length", PrimitiveType.String, "");
	}

	/// <summary>
	/// Arguments passed to ByRef parameters of the methods of the type get "ref" (C# states it at
	/// the call); only variables and fields can be passed so.
	/// </summary>
	public void ConvertArguments(ref string line, StringBuilder output, List<string> lines, int index, ref bool closePrevious, bool needsSemicolon, LineConverter.ConversionState state)
	{
		foreach (KeyValuePair<string, List<int>> method in MemberRegistry.Instance.ByRefParameters())
		{
			int position = -1;
			while ((position = StringTools.IndexOfWord(line, method.Key, position + 1, false)) > -1)
			{
				int open = position + method.Key.Length;
				if (open >= line.Length || line[open] != '(' || position > 0 && line[position - 1] == '.' && !line.Substring(0, position).EndsWith("this."))
					continue;
				int close = Brackets.FindClosing(line, open);
				if (close == -1)
					continue;
				string[] arguments = StringTools.Split(line.Substring(open + 1, close - open - 1), ',', true);
				bool changed = false;
				foreach (int parameter in method.Value)
				{
					if (parameter < arguments.Length && Identifiers.GetLeadingQualifiedName(arguments[parameter]) == arguments[parameter] && arguments[parameter].Length > 0 && !arguments[parameter].StartsWith("ref "))
					{
						arguments[parameter] = "ref " + arguments[parameter];
						changed = true;
					}
				}
				if (changed)
					line = line.Substring(0, open + 1) + string.Join(", ", arguments) + line.Substring(close);
			}
		}
	}

	/// <summary>Qualified references to My.Computer.FileSystem, the file functions and Environ as System.IO and System.Environment.</summary>
	public void ConvertQualified(ref string line, StringBuilder output, List<string> lines, int index, bool isDeclaration, string typeName, ref bool closePrevious, bool needsSemicolon, LineConverter.ConversionState state)
	{
		VisualBasicLibraryConversion.ConvertFileSystemCalls(ref line);
		VisualBasicLibraryConversion.ConvertEnviron(ref line);
	}
}

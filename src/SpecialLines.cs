/// <summary>Lines the cleanup pass treats on their own: doc comments, directives and attribute lines.</summary>
internal static partial class SpecialLines
{
	/// <summary>A Visual Basic doc comment line ("''' text") becomes a target doc comment ("/// text").</summary>
	public static void ConvertDocComment(ref string line)
	{
		int markerPos = line.IndexOf("'''");
		if (markerPos == -1)
			return;
		line = line.Substring(0, markerPos) + App.TargetCommentMarker + "/" + line.Substring(markerPos + 3);
	}

	/// <summary>
	/// Directives with a direct target form are written in it: #Region and #End Region, and
	/// #Disable/#Enable Warning as #pragma warning. The #ExternalSource and #ExternalChecksum lines
	/// of generated code have no counterpart and become "". Any other directive that is not a
	/// conditional (#If, #ElseIf, #Else, #End If, #Const, which the later passes convert) is
	/// commented out.
	/// </summary>
	public static void ConvertDirective(ref string line)
	{
		string indentation = StringAndCharUtilities.GetIndentation(line);
		string directive = line.Trim().Substring(1).Trim();
		bool cPlus = App.TargetLanguage == CodeLanguage.CPlusCode;
		if (StringAndCharUtilities.StartsWithWord(directive, "Region", false, false))
		{
			string name = directive.Substring("Region".Length).Trim();
			if (name.Length > 1 && name[0] == '"' && name[name.Length - 1] == '"')
				name = name.Substring(1, name.Length - 2).Replace("\"\"", "\"");
			line = indentation + (cPlus ? "#pragma region " : "#region ") + name;
		}
		else if (StringAndCharUtilities.StartsWithWord(directive, "End Region", false, false))
		{
			line = indentation + (cPlus ? "#pragma endregion" : "#endregion");
		}
		else if (StringAndCharUtilities.StartsWithWord(directive, "Disable Warning", false, false))
		{
			line = indentation + "#pragma warning disable " + directive.Substring("Disable Warning".Length).Trim();
		}
		else if (StringAndCharUtilities.StartsWithWord(directive, "Enable Warning", false, false))
		{
			line = indentation + "#pragma warning restore " + directive.Substring("Enable Warning".Length).Trim();
		}
		else if (StringAndCharUtilities.StartsWithWord(directive, "ExternalSource", false, false) || StringAndCharUtilities.StartsWithWord(directive, "End ExternalSource", false, false)
			|| StringAndCharUtilities.StartsWithWord(directive, "ExternalChecksum", false, false))
		{
			line = "";
		}
		else if (!StringAndCharUtilities.StartsWithWord(directive, "If", false, false) && !StringAndCharUtilities.StartsWithWord(directive, "ElseIf", false, false)
			&& !StringAndCharUtilities.StartsWithWord(directive, "Else", false, false) && !StringAndCharUtilities.StartsWithWord(directive, "End If", false, false)
			&& !StringAndCharUtilities.StartsWithWord(directive, "EndIf", false, false) && !StringAndCharUtilities.StartsWithWord(directive, "Const", false, false))
		{
			line = LineUtilities.CommentOut(line);
		}
	}

	/// <summary>Attributes only the Visual Basic compiler reads; they mean nothing in the target.</summary>
	private static readonly string[] VbOnlyAttributes = { "HideModuleName", "StandardModule", "MyGroupCollection" };

	/// <summary>
	/// Drops the Visual Basic-only attributes (HideModuleName, StandardModule, MyGroupCollection,
	/// with or without the Microsoft.VisualBasic qualification and "Attribute" suffix) from the
	/// attribute blocks that start the line. attributeComment gets the dropped blocks' text, so
	/// it can stay on the line as a comment, or "".
	/// </summary>
	public static void ConvertAttributeLine(ref string line, out string attributeComment)
	{
		attributeComment = "";
		int open = line.Length - line.TrimStart().Length;
		while (open < line.Length && line[open] == '<')
		{
			int close = Brackets.FindClosing(line, open, BracketType.Angle);
			if (close == -1)
				return;
			string block = line.Substring(open, 1 + close - open);
			string name = Identifiers.GetLeadingQualifiedName(block.Substring(1));
			if (name.StartsWith("Microsoft.VisualBasic.") || name.StartsWith("Global.Microsoft.VisualBasic."))
				name = name.Substring(name.LastIndexOf('.') + 1);
			if (name.EndsWith("Attribute"))
				name = name.Substring(0, name.Length - "Attribute".Length);
			bool vbOnly = false;
			foreach (string attribute in VbOnlyAttributes)
			{
				if (StringAndCharUtilities.IsEqual(name, attribute))
					vbOnly = true;
			}
			if (vbOnly)
			{
				attributeComment += " " + block;
				line = line.Substring(0, open) + line.Substring(close + 1).TrimStart();
			}
			else
			{
				open = close + 1;
				while (open < line.Length && char.IsWhiteSpace(line[open]))
					open++;
			}
		}
	}
}

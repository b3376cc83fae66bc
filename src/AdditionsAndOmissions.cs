using System;
using System.Collections.Generic;

/// <summary>
/// The omissions of the Additions and Omissions options: the pre-pass leaves out the #If
/// branches of the "omit" tokens, sets the branches of the "copy unconverted" tokens aside and
/// takes the comment marker off the code in the tagged comments; the final pass puts the set
/// aside branches back as they stood and comments the tagged code again.
/// </summary>
internal static class AdditionsAndOmissions
{
	/// <summary>The word of the comment line that stands for a branch set aside, followed by its number.</summary>
	private const string RegionMarker = "DorbevoUnconvertedRegion";

	/// <summary>The branches set aside by number, until the final pass puts them back.</summary>
	private static readonly Dictionary<int, string> unconvertedRegions = new Dictionary<int, string>();
	private static int regionCount;

	private enum RegionKind { None, Omit, Copy }

	/// <summary>
	/// Applies the options to the lines of a file before the pre-pass reads them. A branch is the
	/// code after "#If TOKEN Then" or "#ElseIf TOKEN Then" (the condition is the token alone, in
	/// any case) up to the next #ElseIf, #Else or #End If of its block. An omitted branch goes
	/// with its directive; when it opens the block, the next branch opens it instead (#ElseIf
	/// becomes #If, the code of an #Else stands without directives), and a block left without
	/// directives loses its #End If. A copied branch keeps its directive, and its lines are kept
	/// as they stand. Between comment lines "' &lt;tag&gt;" and "' &lt;/tag&gt;" the comment
	/// marker is taken off each comment line, so that its code is converted.
	/// </summary>
	public static void PrePass(List<string> lines)
	{
		string[] omit = Tokens(ConversionSettings.OmitFromConversionTokens);
		string[] copy = Tokens(ConversionSettings.CopyUnconvertedTokens);
		if (omit.Length > 0 || copy.Length > 0)
		{
			List<string> output = new List<string>();
			// For each open block outside the branches left out or copied: every branch so far was left out.
			Stack<bool> resolved = new Stack<bool>();
			RegionKind region = RegionKind.None;
			int nested = 0;
			List<string> copied = new List<string>();
			foreach (string text in lines)
			{
				string line = text.TrimEnd('\r');
				string condition;
				string keyword = Directive(line, out condition);
				if (region != RegionKind.None)
				{
					// Blocks inside the branch are part of it.
					if (keyword == "If")
						nested++;
					else if (keyword == "End If" && nested > 0)
						nested--;
					else if (keyword.Length > 0 && nested == 0)
						EndRegion(ref region, copied, output);
					if (region == RegionKind.Copy)
						copied.Add(line);
					if (region != RegionKind.None)
						continue;
				}
				if (keyword == "If" || (keyword == "ElseIf" && resolved.Count > 0))
				{
					region = Array.Exists(omit, t => t.Equals(condition, StringComparison.OrdinalIgnoreCase)) ? RegionKind.Omit
						: Array.Exists(copy, t => t.Equals(condition, StringComparison.OrdinalIgnoreCase)) ? RegionKind.Copy : RegionKind.None;
					if (keyword == "If")
						resolved.Push(region == RegionKind.Omit);
					else if (region != RegionKind.Omit && resolved.Peek())
					{
						resolved.Pop();
						resolved.Push(false);
						line = line.Substring(0, line.IndexOf('#') + 1) + "If" + line.Substring(line.IndexOf("ElseIf", StringComparison.OrdinalIgnoreCase) + "ElseIf".Length);
					}
					if (region == RegionKind.Omit)
						continue;
				}
				else if (keyword == "Else" && resolved.Count > 0 && resolved.Peek())
					continue;
				else if (keyword == "End If" && resolved.Count > 0 && resolved.Pop())
					continue;
				output.Add(line);
			}
			EndRegion(ref region, copied, output);
			lines.Clear();
			lines.AddRange(output);
		}

		string tag = ConversionSettings.CodeInCommentsTag;
		bool inTag = false;
		for (int i = 0; tag.Length > 0 && i < lines.Count; i++)
		{
			string line = lines[i].TrimEnd('\r');
			if (!line.TrimStart().StartsWith("'"))
				continue;
			string comment = line.Trim().TrimStart('\'').Trim();
			if (comment == "<" + tag + ">" || comment == "</" + tag + ">")
				inTag = comment[1] != '/';
			else if (inTag)
			{
				int marker = line.IndexOf('\'');
				lines[i] = line.Substring(0, marker) + (line.Length > marker + 1 && line[marker + 1] == ' ' ? line.Substring(marker + 2) : line.Substring(marker + 1));
			}
		}
	}

	/// <summary>
	/// Puts the branches set aside by the pre-pass back into the converted text, and comments
	/// the code between comment lines "// &lt;tag&gt;" and "// &lt;/tag&gt;" again.
	/// </summary>
	public static void FinalPass(ref string result)
	{
		string tag = ConversionSettings.CodeInCommentsTag;
		if (unconvertedRegions.Count == 0 && tag.Length == 0)
			return;
		string[] lines = result.Split('\n');
		bool inTag = false;
		for (int i = 0; i < lines.Length; i++)
		{
			string line = lines[i].TrimEnd('\r');
			string comment = line.TrimStart().StartsWith(App.TargetCommentMarker) ? line.Trim().Substring(App.TargetCommentMarker.Length).Trim() : null;
			int number;
			if (comment != null && comment.StartsWith(RegionMarker) && int.TryParse(comment.Substring(RegionMarker.Length), out number) && unconvertedRegions.ContainsKey(number))
			{
				line = unconvertedRegions[number];
				unconvertedRegions.Remove(number);
			}
			else if (tag.Length > 0 && comment != null && (comment == "<" + tag + ">" || comment == "</" + tag + ">"))
				inTag = comment[1] != '/';
			else if (inTag && comment == null && line.Trim().Length > 0)
				line = CommentUtils.CommentOut(line);
			lines[i] = line + (lines[i].EndsWith("\r") ? "\r" : "");
		}
		result = string.Join("\n", lines);
	}

	/// <summary>Ends the branch being left out or copied; a copied one is set aside and a marker comment line stands for it.</summary>
	private static void EndRegion(ref RegionKind region, List<string> copied, List<string> output)
	{
		if (region == RegionKind.Copy)
		{
			unconvertedRegions[++regionCount] = string.Join("\r\n", copied.ToArray());
			output.Add(App.SourceCommentMarker + RegionMarker + regionCount);
			copied.Clear();
		}
		region = RegionKind.None;
	}

	/// <summary>The conditional directive the line is ("If", "ElseIf", "Else", "End If") or ""; condition gets the text before Then.</summary>
	private static string Directive(string line, out string condition)
	{
		condition = "";
		string code = line.Trim();
		if (!code.StartsWith("#"))
			return "";
		code = code.Substring(1).Trim();
		foreach (string keyword in new[] { "ElseIf", "Else", "End If", "EndIf", "If" })
		{
			if (StringAndCharUtilities.StartsWithWord(code, keyword, false, false))
			{
				condition = code.Substring(keyword.Length).Trim();
				int then = StringAndCharUtilities.IndexOfKeyword(condition, "Then", 0, false, false);
				condition = (then > -1 ? condition.Substring(0, then) : condition).Trim();
				return keyword == "EndIf" ? "End If" : keyword;
			}
		}
		return "";
	}

	/// <summary>The tokens of a semicolon-delimited list.</summary>
	private static string[] Tokens(string list)
	{
		List<string> tokens = new List<string>();
		foreach (string token in list.Split(';'))
		{
			if (token.Trim().Length > 0)
				tokens.Add(token.Trim());
		}
		return tokens.ToArray();
	}
}

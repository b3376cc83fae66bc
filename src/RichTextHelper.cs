using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>Colouring and scrolling of the code panes.</summary>
internal static class RichTextHelper
{
	private static bool syncing;

	/// <summary>
	/// Puts text into the box and colours it: keywords, type names, comments, preprocessor lines,
	/// string and character literals and module names (the names of the modules the text declares,
	/// Visual Basic "Module X" or C# "static class X", wherever they stand, and the names an
	/// Imports or using directive imports), by the language's rules (Visual Basic: ' and REM
	/// comments, "" inside strings, keywords in any case; C#: // and /* */ comments, \ escapes,
	/// @"" strings). Items with no colour in colors keep the box's colour.
	/// </summary>
	public static void Highlight(RichTextBox box, string text, HashSet<string> keywords, HashSet<string> types, CodeLanguage language, Dictionary<SnippetColorItem, Color> colors)
	{
		bool vb = language == CodeLanguage.VBCode;
		box.Clear();
		box.Text = text;
		text = box.Text;
		// The new text can take the colour of the old text's first character (Mono): start plain.
		box.SelectAll();
		box.SelectionColor = box.ForeColor;
		HashSet<string> modules = new HashSet<string>(vb ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
		foreach (Match declaration in Regex.Matches(text, vb ? @"(?im)^[ \t]*(?:(?:Public|Friend)\s+)?Module\s+(\w+)" : @"\bstatic\s+(?:partial\s+)?class\s+(\w+)"))
			modules.Add(declaration.Groups[1].Value);
		// The end of the line of an Imports or using directive, whose names are module names.
		int importsEnd = -1;
		int i = 0;
		while (i < text.Length)
		{
			char c = text[i];
			int start = i;
			SnippetColorItem? item = null;
			if (c == '#' && text.Substring(LineStart(text, i), i - LineStart(text, i)).Trim().Length == 0)
			{
				i = LineEnd(text, i);
				item = SnippetColorItem.PreprocessorTermItems;
			}
			else if ((vb && c == '\'') || (!vb && c == '/' && i + 1 < text.Length && text[i + 1] == '/'))
			{
				i = LineEnd(text, i);
				item = SnippetColorItem.CommentItems;
			}
			else if (!vb && c == '/' && i + 1 < text.Length && text[i + 1] == '*')
			{
				int end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
				i = end < 0 ? text.Length : end + 2;
				item = SnippetColorItem.CommentItems;
			}
			else if (c == '"' || (!vb && c == '\''))
			{
				bool doubledQuotes = vb || (i > 0 && text[i - 1] == '@');
				for (i++; i < text.Length && text[i] != '\n'; i++)
				{
					if (text[i] == '\\' && !doubledQuotes)
						i++;
					else if (text[i] == c)
					{
						if (doubledQuotes && i + 1 < text.Length && text[i + 1] == c)
							i++;
						else
							break;
					}
				}
				i = Math.Min(i + 1, text.Length);
				item = SnippetColorItem.StringLiteralItems;
			}
			else if (char.IsLetter(c) || c == '_')
			{
				while (i < text.Length && IdentifierHelper.IsIdentifierChar(text[i]))
					i++;
				string word = text.Substring(start, i - start);
				if (vb && string.Equals(word, "REM", StringComparison.OrdinalIgnoreCase))
				{
					i = LineEnd(text, i);
					item = SnippetColorItem.CommentItems;
				}
				else if (keywords != null && keywords.Contains(vb ? word.ToLowerInvariant() : word))
				{
					item = SnippetColorItem.KeywordItems;
					if (string.Equals(word, vb ? "Imports" : "using", vb ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)
						&& text.Substring(LineStart(text, start), start - LineStart(text, start)).Trim().Length == 0 && i < text.Length && text[i] == ' ' && i + 1 < text.Length && char.IsLetter(text[i + 1]))
						importsEnd = LineEnd(text, i);
				}
				else if (start < importsEnd || modules.Contains(word))
				{
					while (start < importsEnd && i + 1 < text.Length && text[i] == '.' && IdentifierHelper.IsIdentifierChar(text[i + 1]))
						for (i++; i < text.Length && IdentifierHelper.IsIdentifierChar(text[i]); i++) { }
					item = SnippetColorItem.IncludeFilesOrModuleNames;
				}
				else if (types != null && types.Contains(word))
					item = SnippetColorItem.TypeItems;
			}
			else
				i++;

			if (item.HasValue && colors.TryGetValue(item.Value, out Color color))
			{
				box.Select(start, i - start);
				box.SelectionColor = color;
			}
		}
		box.Select(0, 0);
	}

	private static int LineStart(string text, int index) => index == 0 ? 0 : text.LastIndexOf('\n', index - 1) + 1;

	private static int LineEnd(string text, int index)
	{
		int end = text.IndexOf('\n', index);
		return end < 0 ? text.Length : end;
	}

	/// <summary>Scrolls target so that its first visible line is source's first visible line.</summary>
	public static void SyncScrollPosition(RichTextBox target, RichTextBox source)
	{
		// Scrolling the target raises its own VScroll, which would scroll the source back.
		if (syncing || target.TextLength == 0)
			return;
		syncing = true;
		try
		{
			int line = source.GetLineFromCharIndex(source.GetCharIndexFromPosition(new Point(1, 1)));
			int index = target.GetFirstCharIndexFromLine(Math.Min(line, target.GetLineFromCharIndex(target.TextLength)));
			// Going to the end first makes the caret's line the top line when scrolling back up.
			target.Select(target.TextLength, 0);
			target.ScrollToCaret();
			target.Select(index, 0);
			target.ScrollToCaret();
		}
		finally
		{
			syncing = false;
		}
	}
}

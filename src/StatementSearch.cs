/*
 * Scans lists of source lines for SQL keywords and for where a statement or scope ends. Each
 * scanning method trims a line, skips it when it is blank or when _g853._g859 accepts it, and then
 * tests it. FindStatementEnd and FindKeyword record nested scopes in a stack that starts null and
 * is filled by _g3787. App flags choose which comparison helper is used.
 */
using System;
using System.Collections.Generic;

internal static partial class StatementSearch
{
	/// <summary>
	/// Five entries. ContainsSqlKeyword and IsInsideSqlCall loop over all of them, while
	/// IsSqlKeyword needs a whole-string match.
	/// </summary>
	private static readonly List<string> _sqlKeywords = new List<string>((new string[] {"UPDATE", "DELETE FROM", "INSERT INTO", "SELECT", "WITH"}));

	/// <summary>
	/// Stops at the first keyword that _g3205 reports as a hit.
	/// </summary>
	public static bool ContainsSqlKeyword(string query)
	{
		foreach (string str in _sqlKeywords)
			if (_g3173._g3205(query, Module1.bkl, str, false, false, true))
				return true;
		return false;
	}

	private static readonly List<string> _whereClauseKeywords = new List<string>((new string[] {"UPDATE", "DELETE FROM"}));
	private static readonly List<string> _additionalKeywords;

	public static bool IsWhereClauseKeyword(string query)
	{
		// List.Contains uses exact, case-sensitive string equality, so "delete from" or "DELETE"
		// alone gives false.
		return _whereClauseKeywords.Contains(query);
	}

	public static void AddWhereClauseKeywords(List<string> list)
	{
		// Appends both keywords without checking for duplicates already in the list.
		list.AddRange(_whereClauseKeywords);
	}

	/// <summary>
	/// _g24 takes precedence over _g20. With _g24 set, cleanedValue changes only if _g10 is also
	/// set. With neither flag set, both values are left unchanged.
	/// </summary>
	public static void Preprocess(ref string code, ref string cleanedValue)
	{
		if (App._g24)
		{
			code = _g2084._g2097(code);
			if (App._g10)
			{
				cleanedValue = _g2519._g2595(cleanedValue);
			}
		}
		else if (App._g20)
		{
			code = _g2084._g2098(code);
			cleanedValue = _g2519._g2596(cleanedValue);
		}
	}

	public static bool IsSqlKeyword(string query)
	{
		return _sqlKeywords.Contains(query);
	}

	public static int FindStatementEnd(List<string> list, int indexCount)
	{
		// Stays null until _g3787 records a scope, and "!= null" tells _g3775 whether any scope
		// has been seen yet.
		Stack<string> foundScopes = null;

		for (var c = indexCount + Module1.bku; c < list.Count; c++)
		{
			string trimmedLine = list[c].Trim();
			if (trimmedLine.Length == 0)
				continue;
			else if (_g853._g859(trimmedLine, _g303._g306))
				continue;
			else if (_g3775(trimmedLine, foundScopes != null))
				return c;

			bool ignore;
			_g3787(trimmedLine, ref foundScopes, out ignore);

			// Checked after the scope update. It ends the search with -1, as does reaching the end
			// of the list.
			if (_g3776(trimmedLine))
				return -1;
		}
		return -1;
	}

	public static bool FindKeyword(List<string> list, string keyword, Scope scope, int indexCount, bool exactMatch, bool matchAtStart, out int index, string excludedKeyword)
	{
		// Assigned first so that index has a value on every false return.
		index = Module1.blf;
		int depth = 0;
		Stack<string> foundScopes = null;

		for (var c = indexCount; c < list.Count; c++)
		{
			string trimmedLine = list[c].Trim();
			if (trimmedLine.Length == 0)
				continue;
			else if (_g853._g859(trimmedLine, _g303._g306))
				continue;

			string text;
			// trimmedLine is passed by ref, so matching uses whatever _g312 leaves in it. The text
			// output is discarded.
			_g303._g312(ref trimmedLine, out text);

			if (scope == Scope.Global)
			{
				if (_g3775(trimmedLine, foundScopes != null))
					return false;

				bool ignore;
				_g3787(trimmedLine, ref foundScopes, out ignore);
			}

			bool found;
			if (exactMatch)
				found = App._g20 ? _g3173._g3203(trimmedLine, keyword) : trimmedLine == keyword;
			else if (!matchAtStart)
				found = _g3173._g3227(trimmedLine, keyword, 0, false, ! App._g20) > -1;
			else
				found = _g3173._g3204(trimmedLine, 0, keyword, false, false, ! App._g20) && !(excludedKeyword.Length > 0 && _g3173._g3204(trimmedLine, 0, excludedKeyword, false, false, ! App._g20));

			if (found)
			{
				index = c;
				return true;
			}

			if (scope == Scope.Global)
			{
				// Example: a _g3782 line raises depth to 1, and a _g3774 line lowers it to 0. A
				// second _g3774 line then finds depth 0 and returns false.
				if (_g3782(trimmedLine, false))
				{
					depth++;
				}
				else if (_g3774(trimmedLine))
				{
					if (depth == 0)
						return false;
					depth--;
				}
			}
			else if (scope != Scope.Method && _g3776(trimmedLine))
			{
				return false;
			}
		}

		return false;
	}

	/// <summary>
	/// Scans from indexCount through finalIndex inclusive, so finalIndex must be below list.Count.
	/// It adds the untrimmed line and never clears foundList. Unlike FindKeyword, exactMatch
	/// ignores App._g20.
	/// </summary>
	public static void CollectKeywordLines(List<string> list, string keyword, int indexCount, int finalIndex, bool exactMatch, bool matchAtStart, List<string> foundList)
	{
		var index = indexCount;
		while (index <= finalIndex)
		{
			string trimmedLine = list[index].Trim();

			if (trimmedLine.Length > 0 && ! _g853._g859(trimmedLine, _g303._g306))
			{
				if (! matchAtStart)
				{
					string text;
					_g303._g312(ref trimmedLine, out text);
				}

				bool found;
				if (exactMatch)
					found = trimmedLine == keyword;
				else if (matchAtStart)
					found = _g3173._g3204(trimmedLine, Module1.blh, keyword, false, false, true);
				else
					found = _g3173._g3227(trimmedLine, keyword, 0, false, true) > -1;

				if (found)
				{
					foundList.Add(list[index]);
				}
			}

			index++;
		}
	}

	public static bool IsInsideSqlCall(string line, string keyword, int position)
	{
		// Requires that the keyword is not at the start of the line, that a comma comes just
		// before it, and that the character after it equals Module1.bll.
		if (line.Length > position + keyword.Length && _g3173._g3243(line, position + keyword.Length) == Module1.bll && position > 0 && _g3173._g3245(line, position - 1) == ',')
		{
			int parenIndex = line.IndexOf(')', position + keyword.Length);
			int matchIndex = _g330._g343(line, parenIndex);
			if (matchIndex > -1)
			{
				string previousWord = _g2112._g2118(line, matchIndex - 1);
				if (previousWord.Length == 0)
					return false;

				// Returns true when the word before the matched parenthesis is one of the SQL
				// keywords.
				foreach (string str in _sqlKeywords)
					if (previousWord == str)
						return true;
			}
		}
		return false;
	}
}

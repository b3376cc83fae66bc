/*
 * Classifies characters as identifier characters and extracts identifier-like words from code
 * lines. A first character may be a letter, '$', any char above 127, '_' or '@'. Later characters
 * may be a letter, '$', char above 127, digit or '_', but not '@'. The scanning methods build on
 * these sets to pull out the identifier ending a line or starting it, with or without dotted
 * parts. Every method is static, and the only shared state is a fixed punctuation set.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace Instant_VB
{
	static class StringProcessingMethods
	{
		/// <summary>
		/// Characters that disqualify a word in IsWholeWordWithPeriodAndNoSpacesOrSlashes. Period,
		/// underscore, '@' and '$' are absent, so "a.b" and "x.@y" pass.
		/// </summary>
		static readonly char[] whitespaceChars = new char[] { ' ', '{', '}', '[', ']', '(', ')', '=', ',', '/', '<', '>', '+', '*', '-', ';', ':', '\"', '^', '~', '#', '%', '&', '|', '\'', '\\', '?', '!' };

		[DebuggerStepThrough]
		public static bool IsValidIdentifier(char c)
		{
			if (IsValidFirstCharacterOfIdentifier(c))
				return true;

			else if (c == '_')
				return true;

			else if (c == '@')
				return true;

			return false;
		}
		[DebuggerStepThrough]
		public static bool IsValidIdentifierIncludingNumeric(char c)
		{
			if (IsValidFirstCharacterOfIdentifier(c) || Char.IsDigit(c) || c == '_')
				return true;

			return false;
		}
		[DebuggerStepThrough]
		public static bool IsValidFirstCharacterOfIdentifier(char c)
		{
			// Rejects the null character before the range test below.
			if (c == '\0')
				return false;

			if (c == '$') // For variables ending with "$" (in QBasic).
				return true;

			// UTF-8 characters:
			if ((int)c > 127)
				return true;

			if (Char.IsLetter(c))
				return true;

			return false;
		}
		[DebuggerStepThrough]
		public static bool IsWholeWordWithPeriodAndNoSpacesOrSlashes(string possibleIdentifier)
		{
			if (possibleIdentifier.Length == 0)
				return false;

			// Ignore e-mail addresses.

			int atCharIndex = possibleIdentifier.LastIndexOf('@');

			// An '@' after index 0 passes only when a period precedes it: "a@b" is rejected,
			// "x.@y" is not, and a leading '@' is not checked here.
			if (atCharIndex > 0 && possibleIdentifier[atCharIndex - 1] != '.')
				return false;

			// The digit test looks at the untrimmed string, so a leading space hides a leading
			// digit from it.
			if (Char.IsDigit(possibleIdentifier[0])) // Can't start with a digit.
				return false;

			// Strip off any tab characters, etc. which will cause a false negative.

			if (possibleIdentifier.Trim().IndexOfAny(whitespaceChars) > -1)
				return false;

			return true;
		}
		[DebuggerStepThrough]
		public static string GetWholeIdentifierToLeft(string line)
		{
			line = line.TrimEnd();

			if (line.Length == 0)
				return string.Empty;

			// this won't find cases such as this[index].Value, or rs["columnName"]

			for (int i = line.Length - 1; i > -1; i--)
			{
				// Scanning backward, an '@' ends the scan and is kept: "call @name" gives "@name".
				// A period stops the scan, so "x = obj.Value" gives "Value".
				if (line[i] == '@')
					return line.Substring(i);

				if (IsValidIdentifierIncludingNumeric(line[i]) == false)
					return line.Substring(i + 1);
			}

			// Every character qualified, so the whole trimmed line is the identifier.
			return line;
		}
		public static string GetWholeIdentifierToLeftIgnoringPeriods(string line)
		{
			line = line.TrimEnd();

			if (line.Length == 0)
				return string.Empty;

			// this won't find cases such as this[index].Value, or rs["columnName"]

			for (int i = line.Length - 1; i > -1; i--)
			{
				if (IsValidIdentifierIncludingNumeric(line[i]) == false)
				{
					// An '@' at index 2 or later returns from the '@' unless a period precedes it.
					// Otherwise the scan continues, so "a.@b" is returned whole.
					if (line[i] == '@')
					{
						if (i > 1 && line[i - 1] != '.')
							return line.Substring(i);
					}
					else if (i > 0 && line[i] == '.')
					{
						// Continue from the end of the loop.
					}
					else
						return line.Substring(i + 1);
				}
			}

			return line;
		}
		[DebuggerStepThrough]
		public static bool IsCommentDotAtIndex(string line, int dotPos)
		{
			// Checks only the character before dotPos, so dotPos 0 gives false. The out overload
			// reports that earlier index, or -1.
			if (dotPos > 0 && line[dotPos - 1] == '.')
				return true;

			return false;
		}
		[DebuggerStepThrough]
		public static bool IsCommentDotAtIndex(string line, int dotPos, out int csharpCommentPos)
		{
			if (dotPos > 0 && line[dotPos - 1] == '.')
			{
				csharpCommentPos = dotPos - 1;
				return true;
			}

			csharpCommentPos = -1;
			return false;
		}

		[DebuggerStepThrough]
		public static string GetWholeIdentifierToRight(string line)
		{
			// this won't find cases such as this[index].Value, or rs["columnName"]

			line = line.TrimStart();

			if (line.Length == 0)
				return string.Empty;

			// The first character uses the wider set, so "_x" and "@x" qualify but "1abc" gives an
			// empty result.
			if (!IsValidIdentifier(line[0]))
				return string.Empty;

			for (int i = 1; i < line.Length; i++)
			{
				if (!IsValidIdentifierIncludingNumeric(line[i]))
					return line.Substring(0, i);
			}

			return line;
		}
		[DebuggerStepThrough]
		public static string GetWholeWordWithPeriodsToRight(string line)
		{
			line = line.TrimStart();

			if (line.Length == 0)
				return string.Empty;

			if (!IsValidIdentifier(line[0]))
				return string.Empty;

			bool periodFound = false;

			for (int i = 1; i < line.Length; i++)
			{
				if (!IsValidIdentifierIncludingNumeric(line[i]))
				{
					if (periodFound && line[i] == '@')
					{
						periodFound = false;
						continue;
					}

					if (line[i] == '.')
					{
						periodFound = true;
						continue;
					}

					return line.Substring(0, i);
				}

				periodFound = false;
			}

			return line;
		}
		[DebuggerStepThrough]
		public static string RemoveAllInvalidChars(string word)
		{
			// Keeps identifier characters, dropping '@' and punctuation: "my-var@1" becomes
			// "myvar1".
			string validCharString = "";
			for (int i = 0; i < word.Length; i++)
			{
				if (IsValidIdentifierIncludingNumeric(word[i]) || word[i] == '_')
				{
					validCharString += word[i];
				}
			}
			return validCharString;
		}
	}
}

/*
 * Multi-line action and function blocks are lifted out of a statement, kept as line lists under
 * numbered placeholder tokens, and later converted and written back.
 * ProcessLambdaCodeBlockRecursively finds a statement that opens such a block, gathers the lines
 * up to the matching end keyword, removes them from the source list and appends a token.
 * AddCodeBlockAtPlaceholders later finds tokens in converted text and has GetCodeBlockFromDecode
 * convert the stored lines in place. The counter and dictionary are static and shared by all
 * calls; ResetState clears them between conversions. Detecting an opener pushes a ConversionStack
 * item that GetCodeBlockFromDecode pops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// Holds multi-line anonymous blocks under numbered tokens, such as DorbevoLambdaToken3, until
/// they are converted and put back.
/// </summary>
internal static partial class DorbevoLambdaToken
{
	/// <summary>
	/// Maps token text to the block's lines; AddCodeBlockAtPlaceholders removes an entry once it is
	/// written back.
	/// </summary>
	private static Dictionary<string, List<string>> _lambdaBlocks = new Dictionary<string, List<string>>();
	/// <summary>
	/// Shared by both token-making methods, so token names stay distinct within one run.
	/// </summary>
	private static int _lambdaCounter = 0;

	public static void ResetState()
	{
		_lambdaCounter = 0;
		_lambdaBlocks.Clear();
	}

	public const string PLACEHOLDER_TOKEN = "DorbevoLambdaToken";

	/// <summary>
	/// The list itself is stored, not a copy. If the token already exists, the block is not stored
	/// but the token is still returned.
	/// </summary>
	public static void ConvertCodeBlockToPlaceholder(List<string> linesInBlock, out string placeholderTokenText)
	{
		_lambdaCounter++;
		placeholderTokenText = PLACEHOLDER_TOKEN + _lambdaCounter;
		if (!_lambdaBlocks.ContainsKey(placeholderTokenText))
		{
			_lambdaBlocks.Add(placeholderTokenText, linesInBlock);
		}
	}

	/// <summary>
	/// Only text ending in ")" can match; the keyword test runs on the text before the position
	/// found from that end, with trailing spaces trimmed.
	/// </summary>
	public static bool IsFunctionKeywordAtEndOfText(string text, out bool isAction, out bool isDelegate, out bool overloadAction)
	{
		isAction = false;
		isDelegate = false;
		overloadAction = false;

		if (text.EndsWith(")"))
		{
			int pos = DorbevoStringHelper.LastIndexOfNoWhitespace(text, text.Length - 1, DorbevoStringHelper.SearchWhitespace.Round);
			if (pos > 0) // if found
			{
				string lambdaAttribute = text.Substring(0, pos).TrimEnd();
				if (DorbevoStringHelper.EndsWithKeyword(lambdaAttribute, BuiltInFunction.ActionBlockStart, false, false))
				{
					// A text that also ends with the end keyword does not count as an open block;
					// the action test wins, so the function test runs only when it fails.
					isAction = !DorbevoStringHelper.EndsWithKeyword(lambdaAttribute, BuiltInFunction.ActionBlockEnd, false, false);
				}

				if (!isAction && DorbevoStringHelper.EndsWithKeyword(lambdaAttribute, BuiltInFunction.FuncBlockStart, false, false))
				{
					isDelegate = !DorbevoStringHelper.EndsWithKeyword(lambdaAttribute, BuiltInFunction.FuncBlockEnd, false, false);
				}

				if (isAction || isDelegate)
				{
					// Set only when the text ends with the overload modifier, a space and the
					// action start keyword.
					overloadAction = DorbevoStringHelper.EndsWithKeyword(text.Substring(0, pos).TrimEnd(), BuiltInFunction.OverloadModifier + " " + BuiltInFunction.ActionBlockStart, false, false);
					return true;
				}
			}
		}

		return false;
	}

	public static void ProcessLambdaCodeBlockRecursively(ref string singleStatement, List<string> originalLines, int lambdaStartLineNum, LineConverter.ConversionState convSettings)
	{
		bool isAction = false;
		bool isDelegate = false;
		bool overloadAction = false;
		if (IsFunctionKeywordAtEndOfText(singleStatement, out isAction, out isDelegate, out overloadAction))
		{
			List<string> lookaheadLines = new List<string>();

			convSettings.ConversionStack.Push(new CommentStackItem(overloadAction));

			for (int i = lambdaStartLineNum + 1; i < originalLines.Count; i++)
			{
				string currentLine = originalLines[i].TrimEnd();
				// The length test must come first: after TrimEnd a non-empty line has a non-space
				// character, so indexing the trimmed start is valid.
				if (currentLine.Length == 0 || currentLine.TrimStart().StartsWith(App.SourceCommentMarker) || (currentLine.TrimStart()[0] == '#') || (currentLine == "ignore"))
				{
					lookaheadLines.Add(currentLine);
				}
				else
				{
					string lineComments;
					CommentHelper.GetCommentsReplaceLine(ref currentLine, out lineComments);
					if (App.appAborted)
					{
						return;
					}

					// A nested block is replaced by its own token and its lines are removed after
					// index i, so the next pass reaches the line after the nested end.
					ProcessLambdaCodeBlockRecursively(ref currentLine, originalLines, i, convSettings);
					bool convertLine = false;
					string lambdaEndChars = "";
					string trimmedLine = currentLine.TrimStart();
					// The end line itself is not kept; any text after the keyword, such as ")", is
					// carried to the statement after the token.
					if (isAction && DorbevoStringHelper.StartsWithKeyword(trimmedLine, BuiltInFunction.ActionBlockEnd, false, false))
					{
						convertLine = true;
						if (trimmedLine.Length > BuiltInFunction.ActionBlockEnd.Length)
						{
							lambdaEndChars = trimmedLine.Substring(BuiltInFunction.ActionBlockEnd.Length);
						}
					}
					else if (isDelegate && DorbevoStringHelper.StartsWithKeyword(trimmedLine, BuiltInFunction.FuncBlockEnd, false, false))
					{
						convertLine = true;
						if (trimmedLine.Length > BuiltInFunction.FuncBlockEnd.Length)
						{
							lambdaEndChars = trimmedLine.Substring(BuiltInFunction.FuncBlockEnd.Length);
						}
					}

					if (convertLine)
					{
						_lambdaCounter++;
						string placeholderTokenText = PLACEHOLDER_TOKEN + _lambdaCounter;
						// The placeholder is added to the statement, followed by anything that
						// came after the end keyword, such as ")". This gives, for example, "x =
						// f(a) DorbevoLambdaToken2)".
						singleStatement = singleStatement + " " + placeholderTokenText;
						if (lambdaEndChars.Length > 0)
						{
							singleStatement = singleStatement + lambdaEndChars;
						}

						for (int j = i; j >= lambdaStartLineNum + 1; j--)
						{
							originalLines.RemoveAt(j);
						}

						_lambdaBlocks.Add(placeholderTokenText, lookaheadLines);

						break; // we found the code-block here, so break out
					}
					else
					{
						if (lineComments.Length > 0)
						{
							// The comment stripped above is put back so it is converted with the
							// block.
							lookaheadLines.Add(currentLine + " " + App.SingleLineComment + lineComments);
						}
						else
						{
							lookaheadLines.Add(currentLine);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns false and writes nothing when the run is aborted or a token is empty or unknown, or
	/// when no token is found.
	/// </summary>
	public static bool AddCodeBlockAtPlaceholders(ref string newBlock, StringBuilder outputText, LineConverter.ConversionState convSettings)
	{
		Stack<List<string>> codeBlockStack = null;
		int tokenStartIndex = newBlock.Length;
		while ((tokenStartIndex = DorbevoStringHelper.IndexOf(newBlock, PLACEHOLDER_TOKEN, newBlock.Length - 1)) > -1)
		{
			if (App.appAborted)
			{
				return false;
			}

			string tokenId = DorbevoStringHelper.GetToken(newBlock.Substring(tokenStartIndex));
			if (tokenId.Length == 0)
			{
				return false;
			}
			if (!_lambdaBlocks.ContainsKey(tokenId))
			{
				return false;
			}
			int tokenEndChar = tokenStartIndex + tokenId.Length;

			string tokenEnding;
			if (tokenEndChar < newBlock.Length)
			{
				tokenEnding = newBlock.Substring(tokenEndChar);
			}
			else
			{
				tokenEnding = "";
			}

			// The statement is cut before the token, so later passes only see earlier text.
			newBlock = newBlock.Substring(0, tokenStartIndex).TrimEnd();

			List<string> lambdaBlockLines = _lambdaBlocks[tokenId];

			bool blockInlineLambdaUsed;
			// Only the call that turned the flag on turns it off, so nested blocks keep it on.
			if (convSettings.BlockTextInLambda == true)
			{
				blockInlineLambdaUsed = false;
			}
			else
			{
				convSettings.BlockTextInLambda = true;
				blockInlineLambdaUsed = true;
			}
			GetCodeBlockFromDecode(lambdaBlockLines, convSettings);

			string whiteSpace = newBlock.GetWhiteSpaceStart();
			// Braces take the statement's indentation; a token ending of ")" turns the closing
			// brace into "})".
			lambdaBlockLines.Insert(0, whiteSpace + "{");
			lambdaBlockLines.Add(whiteSpace + "}");

			if (tokenEnding.Length > 0)
			{
				lambdaBlockLines[lambdaBlockLines.Count - 1] = lambdaBlockLines[lambdaBlockLines.Count - 1] + tokenEnding;
			}

			if (blockInlineLambdaUsed)
			{
				convSettings.BlockTextInLambda = false;
			}

			if (codeBlockStack == null)
			{
				codeBlockStack = new Stack<List<string>>();
			}
			// Blocks found later come off the stack first when written.
			codeBlockStack.Push(lambdaBlockLines);

			_lambdaBlocks.Remove(tokenId);
		}
		if (codeBlockStack != null)
		{
			if (newBlock.Length > 0)
			{
				outputText.Append(DorbevoStringHelper.NEW_LINE + newBlock);
			}

			do
			{
				List<string> storedCodeBlock = codeBlockStack.Pop();
				for (int i = 0; i < storedCodeBlock.Count; i++)
				{
					outputText.Append(DorbevoStringHelper.NEW_LINE + storedCodeBlock[i]);
				}
			} while (codeBlockStack.Count > 0);
			return true;
		}

		return false;
	}


	/// <summary>
	/// Joins the lines, converts them as one text and writes the result back into the same list,
	/// which is the object AddCodeBlockAtPlaceholders then wraps.
	/// </summary>
	public static void GetCodeBlockFromDecode(List<string> codeBlockLines, LineConverter.ConversionState convSettings)
	{
		string singleStatement = "";
		for (int i = 0; i < codeBlockLines.Count; i++)
		{
			string currentLine = codeBlockLines[i];

			if (i > 0)
			{
				singleStatement = singleStatement + DorbevoStringHelper.NEW_LINE;
			}
			singleStatement = singleStatement + currentLine;
		}
		PlaceholderTokens.ResetState();

		string newBlock = CommentStack.ConvertUsingCommentsInCode(singleStatement, true, true, convSettings, convSettings.BlockTextInLambda, "").TrimEnd();
		newBlock = newBlock.TrimStart(new char[] { '\n', '\r' });

		// Pops the item pushed when the opener was detected, if any remains.
		if (convSettings.ConversionStack.Count > 0)
		{
			convSettings.ConversionStack.Pop();
		}

		codeBlockLines.Clear();
		codeBlockLines.AddRange(newBlock.SplitToLines());
	}
}

/*
 * Holds one token's text, position, parts, special flag and start and end indices, all set once by
 * the constructor and read-only afterwards.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;

class Token : TokenBase
{
	public readonly bool IsSpecial;
	public readonly int StartIndex, EndIndex;
	public readonly List<TokenPart> Parts;
	public string Text { get; private set; }
	public int Position { get; private set; }

	public Token(string text, int position, List<TokenPart> parts, bool isSpecial, int startIndex, int endIndex)
	{
		Text = text;
		Position = position;
		IsSpecial = isSpecial;
		StartIndex = startIndex;
		EndIndex = endIndex;
		// Keeps the caller's list itself rather than a copy, so later changes to that list show
		// through Parts.
		Parts = parts;
	}
}

/*
 * Holds immutable value records for a code converter: settings made of two strings and seven
 * flags, a three-string text entry, and a conversion message. A message pairs its text with a
 * category and a flag. It can render itself with the category in parentheses, build a resource key
 * from a note kind, or become comment text prefixed per category from Options._g879.
 */
using System;

using Dorbevo_Code_Converter_for_VB_and_CS;

#pragma warning disable

public sealed class ConverterSettings
{
public readonly string FirstText;
public readonly string SecondText;
public readonly bool FirstFlag;

public readonly bool SecondFlag;
public readonly bool ThirdFlag;

public readonly bool FourthFlag;
public readonly bool FifthFlag;
public readonly bool SixthFlag;

public readonly bool SeventhFlag;

public ConverterSettings(string firstText, string secondText, bool firstFlag, bool secondFlag, bool thirdFlag, bool fourthFlag, bool fifthFlag, bool sixthFlag, bool seventhFlag)
{
	this.FirstText = firstText;
	this.SecondText = secondText;
	this.FirstFlag = firstFlag;
	this.SecondFlag = secondFlag;
	this.ThirdFlag = thirdFlag;
	this.FourthFlag = fourthFlag;
	this.FifthFlag = fifthFlag;
	this.SixthFlag = sixthFlag;
	this.SeventhFlag = seventhFlag;
}
}

#pragma warning restore


#pragma warning disable


sealed class TextEntry
{
public readonly string FirstText;
public readonly string SecondText;
public readonly string ThirdText;

public TextEntry(string firstText, string secondText, string thirdText)
{
	this.FirstText = firstText;
	this.SecondText = secondText;
	this.ThirdText = thirdText;
}
}

#pragma warning restore


#pragma warning disable


internal sealed class ConversionMessage
{
private readonly string _text;
public readonly MessageCategory MessageType;
public readonly bool Flag;

public ConversionMessage(string text, MessageCategory messageType, bool flag)
{
	this._text = text;
	this.MessageType = messageType;
	this.Flag = flag;
}

public override string ToString()
{
	// For example, text "x" with category Warning gives "x (Warning)".
	return _text + " (" + MessageType.ToString() + ")";
}

/// <summary>
/// Keeps the enum name up to its first underscore, lowercases it and appends "_display_message".
/// For example, a name "Abc_Def" gives "abc_display_message". A name with no underscore, or one
/// starting with it (j == 0), is used whole.
/// </summary>
public static string GetResourceName(ConversionNote kind)
{
	// This sub-string is used to create resource string names
	string s = kind.ToString();

	int j = s.IndexOf('_');
	if (j > 0)
	{
		s = s.Substring(0, j);
	}

	// Create resource string name
	return s.ToLower() + "_display_message";
}

public string CommentText
{
	get
	{
		// Add the comment type to the beginning of text lines.

		switch (MessageType)
		{
			case MessageCategory.Note:
				return Options._g879._g894 + _text;
			case MessageCategory.Warning:
				return Options._g879.ElvaLin_g896 + _text;
			case MessageCategory.Task:
				return Options._g879._g898 + _text;
			default:
				// Categories other than Note, Warning and Task yield an empty string, not the bare
				// text.
				return "";
		}
	}
}
}

#pragma warning restore

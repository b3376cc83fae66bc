/// <summary>A value fitted to a known type: a brace list ("{1, 2}") given the array creation ("new int[] {1, 2}"), another value made one of the type.</summary>
internal sealed class ArrayInitializer
{
	private readonly string typeName;
	private readonly string typeArguments;
	private readonly string arrayBrackets;

	/// <summary>The type of the array, or (with no array brackets) of its elements.</summary>
	public ArrayInitializer(string typeName, string typeArguments, string arrayBrackets)
	{
		this.typeName = typeName;
		this.typeArguments = typeArguments;
		this.arrayBrackets = arrayBrackets;
	}

	/// <summary>
	/// Gives the value, when it is a brace list, its array creation: the array type, or the
	/// element type with one rank per level of leading braces. With typeNestedLists the lists of a
	/// jagged array get their own creations too. Another value is fitted to the type
	/// (DeclaredTypeFixer: "3.5" for a float gives "3.5F"). False when the value stays as it is.
	/// </summary>
	public bool Convert(ref string value, bool typeNestedLists)
	{
		string text = value.Trim();
		if (typeName.Length > 0 && !StringFunctions.StartsWith(text, '{'))
		{
			return text.Length > 0 && new DeclaredTypeFixer(typeName, typeArguments, arrayBrackets).Fix(ref value, "", false);
		}
		if (!StringFunctions.StartsWith(text, '{') || Brackets.IndexOfClosingBracket(text, 0) != text.Length - 1 || typeName.Length == 0)
		{
			return false;
		}
		string brackets = arrayBrackets;
		if (brackets.Length == 0)
		{
			int levels = 0;
			foreach (char c in text)
			{
				if (char.IsWhiteSpace(c))
				{
					continue;
				}
				if (c != '{')
				{
					break;
				}
				levels++;
			}
			brackets = "[" + new string(',', levels > 0 ? levels - 1 : 0) + "]";
		}
		int firstClose = brackets.IndexOf(']');
		string elementBrackets = firstClose > -1 ? brackets.Substring(firstClose + 1) : "";
		if (typeNestedLists && elementBrackets.Length > 0)
		{
			ArrayInitializer elements = new ArrayInitializer(typeName, typeArguments, elementBrackets);
			string[] items = StringTools.Split(Brackets.GetEnclosedText(text, 0), ',', true);
			for (int i = 0; i < items.Length; i++)
			{
				elements.Convert(ref items[i], true);
			}
			text = "{" + string.Join(", ", items) + "}";
		}
		value = "new " + typeName + typeArguments + brackets + " " + text;
		return true;
	}
}

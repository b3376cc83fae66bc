using System.Collections.Generic;

/// <summary>
/// The fields that the designer's InitializeComponent method creates ("x = New T") in the code
/// being converted, kept lower-cased without a leading "Me.", as the declaration scan records them.
/// </summary>
internal sealed class InitializeComponentFields
{
	public static readonly InitializeComponentFields Instance = new InitializeComponentFields();

	private readonly HashSet<string> fields = new HashSet<string>();

	/// <summary>Records a field created in InitializeComponent.</summary>
	public void Add(string fieldName)
	{
		fields.Add(Normalize(fieldName));
	}

	/// <summary>Forgets the fields of the previous file.</summary>
	public void Clear()
	{
		fields.Clear();
	}

	public bool IsInitializedInInitializeComponent(string fieldName)
	{
		return fields.Contains(Normalize(fieldName));
	}

	private static string Normalize(string fieldName)
	{
		string name = fieldName.Trim().ToLower();
		return name.StartsWith("me.") ? name.Substring(3) : name;
	}
}

/// <summary>
/// The fields that the designer's InitializeComponent method creates ("x = New T") in the type
/// being converted: the declaration scan records them (TypeDetail.DesignerFields), lower-cased
/// without a leading "Me.".
/// </summary>
internal sealed class InitializeComponentFields
{
	public static readonly InitializeComponentFields Instance = new InitializeComponentFields();

	public bool IsInitializedInInitializeComponent(string fieldName)
	{
		TypeDetail type = TypeRegistry.FindType(TypeContext.Instance.GetCurrentTypeName(), TypeContext.CurrentTypeArity);
		return type != null && type.DesignerFields.Contains(Normalize(fieldName));
	}

	private static string Normalize(string fieldName)
	{
		string name = fieldName.Trim().ToLower();
		return name.StartsWith("me.") ? name.Substring(3) : name;
	}
}

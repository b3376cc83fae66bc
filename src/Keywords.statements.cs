/// <summary>The keyword texts the statement converters of other versions name and the table lacks.</summary>
internal static partial class Keywords
{
	/// <summary>The cast as the main pass writes it before the final pass makes it C#: the cast marker.</summary>
	public static readonly string Cast = CSharpKeywords.CastMarker;
	/// <summary>The cast marker written with a following space, which a redundant cast at the start of an expression becomes.</summary>
	public static readonly string CastReplacement = CSharpKeywords.CastMarker + " ";
	/// <summary>The start of a ReDim that keeps the array's contents.</summary>
	public static readonly string Preserve = ReDimPreserve;
	/// <summary>The prefixes of the accessor methods a property becomes where a language has no properties.</summary>
	public const string GetterPrefix = "get_";
	public const string SetterPrefix = "set_";
	/// <summary>An argument list starting with this word holds type arguments ("(Of T)"), not an index.</summary>
	public static readonly string ExcludedArgumentKeyword = Of;
	/// <summary>The type a declaration without a type gets in C#.</summary>
	public static readonly string ImplicitType = Var;
}

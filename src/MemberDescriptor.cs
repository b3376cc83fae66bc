/// <summary>
/// The signature facts of a member that MemberReferenceMatcher checks an occurrence against:
/// what kind of member it is and how many arguments it takes.
/// </summary>
internal class MemberDescriptor
{
	/// <summary>The member yields a value (a function or a property), so it can stand inside an expression.</summary>
	public readonly bool IsExpressionMember;
	/// <summary>The member is a constructor.</summary>
	public readonly bool IsConstructor;
	/// <summary>The member is a property (not a method).</summary>
	public readonly bool IsProperty;
	/// <summary>The member has parameters.</summary>
	public readonly bool HasParameters;
	/// <summary>The largest number of arguments (-1 when not known).</summary>
	public readonly int MaxParameters;
	/// <summary>The smallest number of arguments (-1 when not known).</summary>
	public readonly int MinParameters;
	/// <summary>The last parameter is a parameter array.</summary>
	public readonly bool HasParamArray;
	/// <summary>The member is shared (static).</summary>
	public readonly bool IsStatic;
	/// <summary>The type arguments of the declaring type, when it is generic.</summary>
	public string GenericArguments = "";

	public MemberDescriptor(bool isExpressionMember, bool isConstructor, bool isProperty, bool hasParameters, int maxParameters, int minParameters, bool hasParamArray, bool isStatic)
	{
		// A property yields its value wherever it stands (the library's Now, Today... are listed without a returned value).
		IsExpressionMember = isExpressionMember || isProperty;
		IsConstructor = isConstructor;
		IsProperty = isProperty;
		HasParameters = hasParameters;
		MaxParameters = maxParameters;
		MinParameters = minParameters;
		HasParamArray = hasParamArray;
		IsStatic = isStatic;
	}

	/// <summary>
	/// The signature as other versions build it (as _g380, and as CasingRule's ParseOptions), with a
	/// ninth flag after isStatic that nothing reads, so it is not kept.
	/// </summary>
	public MemberDescriptor(bool isExpressionMember, bool isConstructor, bool isProperty, bool hasParameters, int maxParameters, int minParameters, bool hasParamArray, bool isStatic, bool unusedFlag)
		: this(isExpressionMember, isConstructor, isProperty, hasParameters, maxParameters, minParameters, hasParamArray, isStatic)
	{
	}

	/// <summary>A method (or constructor), as opposed to a property.</summary>
	public bool IsMethod => !IsProperty;

	/// <summary>The member takes an argument list (a parameterized property is indexed by it).</summary>
	public bool IsIndexer => HasParameters;
}

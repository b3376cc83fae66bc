/// <summary>The expression steps of the declaration converter that the main pass calls.</summary>
internal static partial class VB2CSharpConvertOperators
{
	/// <summary>
	/// Writes the fields of the type's Static locals (InsertStaticLocals): where the first member
	/// body of the type started, or at the end of the type when that start is no longer recorded
	/// (the main pass forgets it at the end of an instance method).
	/// </summary>
	public static void AppendPendingMembers(System.Text.StringBuilder output, LineConverter.ConversionState context)
	{
		if (context.StaticLocalsIndex == -1 && context.StaticLocals.Count > 0)
			context.StaticLocalsIndex = output.Length;
		InsertStaticLocals(output, context);
	}

	/// <summary>A method named with AddressOf is passed as a delegate by its name (a MenuItem's handler as a new EventHandler).</summary>
	public static void ConvertAddressOf(ref string line)
	{
		MiscellaneousConversion.ConvertAddressOf(ref line);
	}

	/// <summary>An anonymous type ("New With {.A = 1}") in the C# form ("new {A = 1}").</summary>
	public static void ConvertAnonymousTypes(ref string line)
	{
		int index = -1;
		while ((index = StringTools.IndexOfText(line, "new With", index + 1, false, true)) > -1)
		{
			int open = line.IndexOf('{', index);
			int close = open == -1 ? -1 : Brackets.FindClosing(line, open);
			if (close == -1)
				return;
			string members = line.Substring(open + 1, close - open - 1);
			string converted = "";
			foreach (string member in StringTools.Split(members, ',', true))
				converted += (converted.Length > 0 ? ", " : "") + (member.StartsWith(".") ? member.Substring(1) : member);
			line = line.Substring(0, index) + "new {" + converted + "}" + line.Substring(close + 1);
		}
	}

	/// <summary>Array creations and "new T" expressions in the C# form; object initializers (their With already gone) stay lists.</summary>
	public static void ConvertArrayCreation(ref string line)
	{
		if (StringTools.IndexOfWord(line, "new", 0, true) > -1)
			ConvertNewExpressions(ref line, false);
	}

	/// <summary>Stand for the brace of an initializer list and the "new" of an anonymous type while ConvertNewExpressions runs.</summary>
	private const string InitializerBrace = "DorbevoTempInitializerBrace";
	private const string AnonymousNew = "DorbevoTempAnonymousNew";

	/// <summary>
	/// ConvertNewExpressions, which reads "New T() {...}" as Visual Basic's array creation, on a
	/// line whose initializer lists it must leave: the object initializers, or (allLists, once the
	/// line's array creations are written) every list after a creation.
	/// </summary>
	public static void ConvertNewExpressions(ref string line, bool allLists)
	{
		int brace = -1;
		while ((brace = StringTools.IndexOfText(line, '{', brace + 1)) > -1)
		{
			if (!(allLists ? StatementHelper.FollowsCreation(line, brace) : StatementHelper.IsObjectInitializer(line, brace)))
				continue;
			line = line.Substring(0, brace) + InitializerBrace + line.Substring(brace + 1);
			System.Text.RegularExpressions.Match anonymous = System.Text.RegularExpressions.Regex.Match(line.Substring(0, brace), @"\bnew\s*$");
			if (anonymous.Success)
				line = line.Substring(0, anonymous.Index) + AnonymousNew + line.Substring(anonymous.Index + "new".Length);
		}
		ConvertNewExpressions(ref line);
		line = line.Replace(InitializerBrace, "{").Replace(AnonymousNew, "new");
	}

	/// <summary>The conversion functions (CInt, CStr, CBool, CType, DirectCast, CTypeDynamic...) as System.Convert calls and casts.</summary>
	public static void ConvertConversionCalls(ref string line)
	{
		BasicStatementConverter.ConvertCTypeDynamic(ref line);
		VBSyntaxConverter.Copyright_LorriVik_g1740(ref line);
		VBSyntaxConverter._g1741(ref line);
		VBSyntaxConverter._g1742(ref line);
		VBSyntaxConverter._g1743(ref line);
		ConvertTryCasts(ref line);
	}

	/// <summary>Type argument lists "(Of T)" as "&lt;T&gt;", and Nullable(Of T) as "T?".</summary>
	public static void ConvertGenerics(ref string line)
	{
		string typeArguments;
		int guard = 0;
		while (StringTools.IndexOfText(line, "(Of ", 0, false, true) > -1 && guard++ < 20)
		{
			if (!ConvertTypeArguments(ref line, out typeArguments, false, -1, -1))
				break;
		}
		ConvertNullableTypes(ref line);
	}

	/// <summary>IIf(c, a, b) as the conditional operator.</summary>
	public static void ConvertIIf(ref string line)
	{
		int index = -1;
		while ((index = StringTools.IndexOfText(line, "IIf(", index + 1, false, false)) > -1)
		{
			if (index == 0 || line[index - 1] != '.')
				line = line.Insert(index, "Microsoft.VisualBasic.Interaction.");
			index += "Microsoft.VisualBasic.Interaction.".Length;
		}
		VBSyntaxConverter._g1748(ref line);
	}

	/// <summary>Shared members of the type reached through Me are reached through the type.</summary>
	public static void ConvertSharedCalls(ref string line)
	{
		string typeName = ConversionState.Current.GetCurrentTypeName();
		if (typeName.Length == 0 || line.IndexOf("this.", System.StringComparison.Ordinal) == -1)
			return;
		int index = -1;
		while ((index = StringTools.IndexOfText(line, "this.", index + 1, true, true)) > -1)
		{
			string member = Identifiers.GetLeadingIdentifier(line.Substring(index + "this.".Length));
			if (member.Length > 0 && MemberRegistry.HasMember(typeName, member) && !MemberRegistry.IsInstanceMember(typeName, member))
				line = line.Substring(0, index) + typeName + "." + line.Substring(index + "this.".Length);
		}
	}

	/// <summary>
	/// A call of String.Format with a literal format and plain arguments as an interpolated string
	/// (String.Format("{0} of {1}", a, b) gives $"{a} of {b}").
	/// </summary>
	public static void ConvertStringFormat(ref string line)
	{
		int index = StringTools.IndexOfText(line, "string.Format(", 0, true, false);
		if (index == -1)
			return;
		int open = index + "string.Format".Length;
		int close = Brackets.FindClosing(line, open);
		if (close == -1)
			return;
		string[] arguments = StringTools.Split(line.Substring(open + 1, close - open - 1), ',', true);
		if (arguments.Length < 2 || !arguments[0].StartsWith("\"") || StringTools.IndexOfClosingQuote(arguments[0], 0) != arguments[0].Length - 1)
			return;
		string format = arguments[0];
		for (int i = 1; i < arguments.Length; i++)
		{
			string placeholder = "{" + (i - 1) + "}";
			if (format.IndexOf(placeholder, System.StringComparison.Ordinal) == -1 || arguments[i].IndexOf('"') > -1 || arguments[i].IndexOf(':') > -1)
				return;
			format = format.Replace(placeholder, "{" + arguments[i] + "}");
		}
		if (System.Text.RegularExpressions.Regex.IsMatch(format, @"\{\d"))
			return;
		line = line.Substring(0, index) + "$" + format + line.Substring(close + 1);
	}

	/// <summary>If(a, b) and If(c, a, b) as the null-coalescing and the conditional operator.</summary>
	public static void ConvertTernary(ref string line)
	{
		if (StringTools.IndexOfText(line, "If(", 0, false, false) > -1)
			VBSyntaxConverter._g1748(ref line);
	}

	/// <summary>The last step of each final line: documentation comments get their C# form.</summary>
	public static void FinalizeLine(ref string line)
	{
		if (line.IndexOf("'''", System.StringComparison.Ordinal) > -1)
			FixDocComments(ref line);
	}

	/// <summary>A condition's comparisons with True are dropped and comparisons with False negated.</summary>
	public static void FixCondition(ref string line)
	{
		_g1323._g1352(ref line);
		_g1323._g1353(ref line);
	}

	/// <summary>A line marked to be copied as it is: the marker goes and the line is left alone (true).</summary>
	public static bool IsPassThroughLine(ref string line)
	{
		int marker = line.IndexOf(ConversionMarkers.CopyWithoutConversionMarker, System.StringComparison.Ordinal);
		if (marker == -1)
			return false;
		line = line.Remove(marker, ConversionMarkers.CopyWithoutConversionMarker.Length);
		return true;
	}
}

/// <summary>The markers of lines the conversion copies as they are.</summary>
public static partial class ConversionMarkers
{
	/// <summary>The marker of a line copied without conversion.</summary>
	public static string CopyWithoutConversionMarker
	{
		get { return CopyWithoutConversion; }
	}
}

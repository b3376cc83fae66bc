using System.Collections.Generic;
using System.Text;

/// <summary>The members of BasicStatementConverter that its first part calls and lacks.</summary>
static partial class BasicStatementConverter
{
	/// <summary>The comparison operators a comparison with Nothing is looked for after.</summary>
	private static readonly string[] Copyright_LorriVik_m15 = { "==", "!=" };

	/// <summary>The lines of the loop that opens at lineIndex: initializations of the loop variable move before it (VBSyntaxConverter).</summary>
	private static void ConvertForLoopBody(string line, List<string> lines, int lineIndex, int loopEndIndex, StringBuilder output)
	{
		VBSyntaxConverter.MoveLoopVariableInitializations(line, lines, lineIndex, loopEndIndex, output);
	}
}

/// <summary>The locals of the member being converted, as BasicStatementConverter records and reads them (in the symbol table).</summary>
internal static partial class LocalVariables
{
	/// <summary>
	/// Records a local declared with declarationKeyword (Dim, Const, Static); the symbol table
	/// keeps its type, loop, constant, implicit and static flags; the declaration's other flags
	/// (withEvents...) are not kept for locals.
	/// </summary>
	public static void Add(string name, string initializer, bool isArray, string declarationKeyword, string typeName, string typeArguments, string arrayBrackets, bool isLoopVariable, bool isConst, bool isImplicit, bool isStatic, bool isParameter, bool isWithEvents, bool isShared, bool isReadOnly, bool isByRef, bool typeUnresolved)
	{
		bool constant = isConst || StringAndCharUtilities.IsEqual(declarationKeyword, "Const");
		bool staticLocal = isStatic || StringAndCharUtilities.IsEqual(declarationKeyword, "Static");
		SymbolTable.Current.AddVariable(name, 0, typeName, typeArguments, arrayBrackets, isLoopVariable, constant, isImplicit, staticLocal, isParameter);
	}

	/// <summary>The C# type the local was declared with, or "" when it is not known.</summary>
	public static string GetDeclaredType(string name)
	{
		return SymbolTable.Current.GetVariableType(name);
	}
}

/// <summary>The loop blocks of the source lines (the rewriters' block finder _g1936 under BasicStatementConverter's name).</summary>
internal static partial class _g1936
{
	/// <summary>The index of the Next, Loop or End While that closes the loop at index, or -1.</summary>
	public static int FindLoopEnd(List<string> lines, int index) { return _g1952(lines, index); }
}

/// <summary>The type a cast gives: its name, type arguments and array brackets.</summary>
internal sealed class CastInfo
{
	public readonly string TypeName;
	public readonly string TypeArguments;
	public readonly string ArrayBrackets;

	public CastInfo(string typeName, string typeArguments, string arrayBrackets)
	{
		TypeName = typeName;
		TypeArguments = typeArguments;
		ArrayBrackets = arrayBrackets;
	}
}

/// <summary>Casts written into a line (through the declaration converter's cast writer).</summary>
internal static partial class CastInserter
{
	/// <summary>
	/// Casts the text from start to end (exclusive) to the type of cast, unless expressionType
	/// says it has that type already; start and end receive where that text stands afterwards.
	/// </summary>
	public static void InsertCast(ref string line, CastInfo cast, string expressionType, ref int start, ref int end)
	{
		string typeName = cast.TypeName + cast.TypeArguments + cast.ArrayBrackets;
		if (expressionType == typeName || start < 0 || end <= start || end > line.Length)
			return;
		string expression = line.Substring(start, end - start);
		DeclarationConverter.ConvertCast(ref line, typeName, expression, start, end - 1, false);
		int moved = line.IndexOf(expression, start, System.StringComparison.Ordinal);
		if (moved > -1)
		{
			start = moved;
			end = moved + expression.Length;
		}
	}
}

/// <summary>Default members of a target without properties, read through accessor methods.</summary>
internal static partial class JavaAccessors
{
	/// <summary>
	/// True when the member access whose name starts at position is the target of an assignment
	/// ("a.Item(i) = v"): target receives the access ("a.Item(i)") and value the assigned value.
	/// </summary>
	public static bool TryGetAccessor(string line, string memberName, int position, out string target, out string value)
	{
		target = "";
		value = "";
		int open = position + memberName.Length;
		if (open >= line.Length || line[open] != '(')
			return false;
		int close = Brackets.FindClosing(line, open, BracketType.Round);
		if (close == -1)
			return false;
		string after = line.Substring(close + 1).TrimStart();
		if (!after.StartsWith("=") || after.StartsWith("=="))
			return false;
		int start = position;
		while (start > 0 && (Identifiers.IsIdentifierChar(line[start - 1]) || line[start - 1] == '.'))
			start--;
		target = line.Substring(start, close + 1 - start);
		value = after.Substring(1).Trim().TrimEnd(';').TrimEnd();
		return true;
	}
}

/// <summary>Assignments to a default member written as calls of its setter.</summary>
internal static partial class JavaSetterConverter
{
	/// <summary>"a.Item(i) = v" (memberName at position) becomes "a.setItem(i, v)", named setterName.</summary>
	public static void ConvertToSetter(ref string line, string memberName, int position, string value, string target, string setterName)
	{
		int targetStart = line.IndexOf(target, System.StringComparison.Ordinal);
		int open = position + memberName.Length;
		int close = Brackets.FindClosing(line, open, BracketType.Round);
		if (targetStart == -1 || close == -1)
			return;
		string arguments = Brackets.GetContents(line, open, close).Trim();
		string call = line.Substring(targetStart, position - targetStart) + setterName + "(" + (arguments.Length > 0 ? arguments + ", " : "") + value + ")";
		line = line.Substring(0, targetStart) + call + (line.TrimEnd().EndsWith(";") ? ";" : "");
	}
}

internal static partial class ArgumentHelper
{
	/// <summary>The number of arguments of an argument list ("(a, f(b, c))" gives 2, "()" or "" gives 0).</summary>
	public static int CountArguments(string arguments)
	{
		string text = arguments.Trim();
		if (text.Length > 1 && text[0] == '(' && Brackets.FindClosing(text, 0, BracketType.Round) == text.Length - 1)
			text = text.Substring(1, text.Length - 2).Trim();
		return text.Length == 0 ? 0 : StringAndCharUtilities.Split(text, ',', false).Length;
	}
}

internal static partial class BracketConverter
{
	/// <summary>The round brackets that open at openIndex, and up to groupCount - 1 groups right after them, made square.</summary>
	public static void ToSquareBrackets(ref string text, int openIndex, int groupCount) { ConvertToSquareBrackets(ref text, openIndex, groupCount); }
}

internal static partial class TypeConverter
{
	/// <summary>True when the name is an array the conversion knows with the given number of dimensions.</summary>
	public static bool IsArray(string name, int rank)
	{
		VariableRecord variable;
		if (!SymbolTable.Current.TryGetVariable(name, out variable))
			return rank == 1 && SymbolTable.IsArrayMember(TypeContext.CurrentTypeName, name);
		int close = variable.ArrayBrackets.IndexOf(']');
		return close > -1 && variable.ArrayBrackets.Substring(0, close).Split(',').Length == rank;
	}
}

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

/// <summary>The locals of the member being converted, as the steps that ask for types and names keep them.</summary>
internal static class LocalScope
{
	/// <summary>A file starts: nothing of the previous one stands.</summary>
	public static void Reset()
	{
		SymbolTable.Current.ClearVariables();
		Initializers.Reset();
		DorbevoLambdaToken.ResetState();
	}

	/// <summary>A type starts or ends: no local stands.</summary>
	public static void Clear()
	{
		SymbolTable.Current.ClearVariables();
	}

	/// <summary>A member ends: its locals and parameters go.</summary>
	public static void ClearMember()
	{
		SymbolTable.Current.ClearVariables();
	}

	/// <summary>A code line starts: the statement rewriters read the line being converted from their record.</summary>
	public static void BeginLine()
	{
		_g716._g736 = App.CurrentRawLine;
	}
}

/// <summary>Looks for lines around the one being converted, and the last touches of the final pass.</summary>
internal static class LineScanner
{
	/// <summary>The index of the first code line at or after index (not blank, not a comment; directives skipped with skipDirectives), or -1.</summary>
	public static int NextCodeLine(List<string> lines, int index, bool skipDirectives)
	{
		for (int i = _g1036._g1069(lines, index); i > -1 && i < lines.Count; i = _g1036._g1069(lines, i + 1))
		{
			if (!skipDirectives || !StringTools.StartsWithAt(lines[i], 0, '#', true))
				return i;
		}
		return -1;
	}

	/// <summary>The index of the first line at or after index that is not blank, or -1.</summary>
	public static int NextNonBlank(List<string> lines, int index)
	{
		return _g1036._g1068(lines, index);
	}

	/// <summary>A statement split off by the pre-pass loses its marker, and integer division its placeholder.</summary>
	public static void Convert(ref string line)
	{
		if (line.IndexOf(MiscellaneousConversion.IntegerDivisionPlaceholder, StringComparison.Ordinal) > -1)
			MiscellaneousConversion.RestoreDivisionOperators(ref line);
		if (line.IndexOf(StringAndCharUtilities.SplitStatementPrefix, StringComparison.Ordinal) > -1)
			line = line.Replace(StringAndCharUtilities.SplitStatementPrefix, "");
	}

	/// <summary>
	/// A line of a designer file that C# does not keep: an empty statement left where a
	/// statement was taken out (true: the line is dropped).
	/// </summary>
	public static bool TryHandleDesigner(string line, List<string> lines, ref int lineIndex, string comment)
	{
		return line.Trim() == ";" && comment.Length == 0;
	}
}

/// <summary>Indentation and the names the conversion gives the members it writes.</summary>
internal static class Format
{
	/// <summary>The name of a type written where the code has none (members of a snippet without a class).</summary>
	public const string MissingClassName = "MissingClass";

	/// <summary>The method that runs the instance field initializations.</summary>
	public const string InitializeInstanceDataName = "InitializeInstanceData";

	/// <summary>One level of indentation.</summary>
	public static string Indent
	{
		get { return Copyright_LorriVik_g1540._g1564; }
	}

	/// <summary>
	/// Conditional compilation: at #if the state is kept, each #else and #elif branch starts
	/// from the state kept at #if (the branches are alternatives), and #endif drops it.
	/// </summary>
	public static void ProcessDirective(string directive, List<string> lines, int index, Stack<LineConverter.ConversionState> stateStack, ref LineConverter.ConversionState state, Stack<TypeContext> typeStack)
	{
		if (StringTools.StartsWithAt(directive, 0, "#if", false, false, true))
			stateStack.Push(state.DeepCopy);
		else if ((StringTools.StartsWithAt(directive, 0, "#else", false, false, true) || StringTools.StartsWithAt(directive, 0, "#elif", false, false, true)) && stateStack.Count > 0)
			state = stateStack.Peek().DeepCopy;
		else if (StringTools.StartsWithAt(directive, 0, "#endif", false, false, true) && stateStack.Count > 0)
			stateStack.Pop();
	}
}

/// <summary>The Option Strict, Infer and Compare statements of a file.</summary>
internal static class OptionStatements
{
	/// <summary>Option Strict is off for the file (Visual Basic's default): late binding is allowed.</summary>
	public static bool StrictOff
	{
		get { return !_g1323._g1327; }
	}

	/// <summary>Reads an Option statement into the file's settings (true: the line is taken); pastOptions is set at the first other code line.</summary>
	public static bool TryHandle(string line, ref bool pastOptions)
	{
		bool handled;
		_g1323.Copyright_LorriVik_g1370(ref line, ref pastOptions, out handled);
		return handled;
	}
}

/// <summary>Numbers: numeric labels and the literal forms C# writes otherwise.</summary>
internal static class NumberHelper
{
	private static readonly Dictionary<string, string> Suffixes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "US", "" }, { "UI", "U" }, { "UL", "UL" }, { "S", "" }, { "I", "" }, { "R", "D" }, { "@", "M" }, { "!", "F" }, { "%", "" }, { "&", "L" } };

	/// <summary>True for a label made of digits (a line number).</summary>
	public static bool IsNumber(string text) => Numbers.IsLineNumber(text);

	/// <summary>Decimal literals with Visual Basic type characters ("5S", "2.5R", "3@") written in the C# form.</summary>
	public static void ConvertLiterals(ref string line)
	{
		for (int i = 0; i < line.Length; i++)
		{
			if (!char.IsDigit(line[i]) || i > 0 && (Identifiers.IsIdentifierChar(line[i - 1]) || line[i - 1] == '.'))
				continue;
			if (line[i] == '0' && i + 1 < line.Length && (line[i + 1] == 'x' || line[i + 1] == 'X' || line[i + 1] == 'b' || line[i + 1] == 'B'))
			{
				while (i < line.Length && Identifiers.IsIdentifierChar(line[i]))
					i++;
				continue;
			}
			if (StringAndCharUtilities.IsInsideStringOrComment(line, i))
				continue;
			int end = i;
			while (end < line.Length && (char.IsDigit(line[end]) || line[end] == '.' && end + 1 < line.Length && char.IsDigit(line[end + 1])))
				end++;
			foreach (KeyValuePair<string, string> suffix in Suffixes)
			{
				if (string.Compare(line, end, suffix.Key, 0, suffix.Key.Length, StringComparison.OrdinalIgnoreCase) == 0 && (end + suffix.Key.Length >= line.Length || !Identifiers.IsIdentifierChar(line[end + suffix.Key.Length])))
				{
					line = line.Substring(0, end) + suffix.Value + line.Substring(end + suffix.Key.Length);
					break;
				}
			}
			i = end;
		}
	}
}

/// <summary>The Visual Basic library's enumerations and types named in the code, qualified so that C# finds them.</summary>
internal static class EnumQualifier
{
	/// <summary>Types of the Visual Basic library (MsgBoxStyle, DateInterval...) qualified with their namespace.</summary>
	public static void Qualify(ref string line, bool hasStaticImports)
	{
		VisualBasicLibraryConversion.QualifyTypesAndNamespaces(ref line, TypeContext.CurrentNamespace);
	}

	/// <summary>The types left unqualified by the conversion of the line.</summary>
	public static void Finish(ref string line)
	{
		VisualBasicLibraryConversion.QualifyTypes(ref line);
	}
}

/// <summary>Finds lines of blocks in the source lines.</summary>
internal static partial class BlockFinder
{
	/// <summary>
	/// The line holding keyword from startIndex on (the whole line with exactMatch, its start with
	/// matchAtStart, else anywhere), without leaving the method, the type or the block the scope
	/// names; index receives it or -1.
	/// </summary>
	public static bool Find(List<string> lines, string keyword, Scope scope, int startIndex, bool exactMatch, bool matchAtStart, out int index, string excludedKeyword)
	{
		return _g1936._g1957(lines, keyword, scope, startIndex, exactMatch, matchAtStart, out index, excludedKeyword);
	}

	/// <summary>The line after which a new member can stand: the end of the member (or event) holding index, or -1.</summary>
	public static int FindBlockStart(List<string> lines, int index)
	{
		int end;
		if (_g1936._g1957(lines, "End Event", Scope.ClassLevel, index, false, true, out end, "") && end > -1)
			return end;
		return _g1936._g1953(lines, index);
	}
}

/// <summary>The last clean-up of the converted text.</summary>
internal static class OutputCleaner
{
	/// <summary>Trailing white space goes, and runs of blank lines become one blank line.</summary>
	public static void Clean(ref string text)
	{
		string[] lines = text.Split('\n');
		StringBuilder cleaned = new StringBuilder();
		bool previousBlank = false;
		for (int i = 0; i < lines.Length; i++)
		{
			string line = lines[i].TrimEnd();
			bool blank = line.Length == 0;
			if (blank && previousBlank && i < lines.Length - 1)
				continue;
			if (i > 0)
				cleaned.Append("\r\n");
			cleaned.Append(line);
			previousBlank = blank;
		}
		text = cleaned.ToString();
	}
}

/// <summary>The methods every object has.</summary>
internal static class ObjectMembers
{
	private static readonly HashSet<string> Methods = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "ToString", "Equals", "GetHashCode", "GetType", "MemberwiseClone", "ReferenceEquals" };

	/// <summary>True for the name of a method of System.Object.</summary>
	public static bool IsObjectMethod(string name)
	{
		return Methods.Contains(name);
	}
}

/// <summary>Field names renamed by the naming options.</summary>
internal static class FieldNamer
{
	/// <summary>The field a declaration declares gets the name the renaming options give it.</summary>
	public static void Apply(ref string line)
	{
		string code = line.Trim().TrimEnd(';');
		int equals = StringTools.IndexOfText(code, '=', 0);
		string declarator = equals > -1 ? code.Substring(0, equals).TrimEnd() : code;
		string name = Identifiers.GetTrailingIdentifier(declarator);
		if (name.Length == 0)
			return;
		string renamed = Settings.GetRenamedName(name);
		if (renamed != name)
			line = StringTools.ReplaceWord(line, name, renamed, false, true);
	}
}

/// <summary>Comment lines of the converted code.</summary>
internal static class CommentConverter
{
	/// <summary>Visual Basic documentation comments become C# ones ("'''" to "///", "(Of T)" in cref to "{T}").</summary>
	public static void Convert(ref string line, ref string comment)
	{
		DeclarationConverter.FixDocComments(ref line);
	}
}

/// <summary>Character functions of the Visual Basic library written as C# casts.</summary>
internal static class CharConverter
{
	/// <summary>ChrW(n) becomes (char)n and AscW(c) (int)c, when the Visual Basic namespace options ask for it.</summary>
	public static void Convert(ref string line)
	{
		if (Options.VisualBasicNamespace.convertChrW)
			ReplaceCall(ref line, "Microsoft.VisualBasic.Strings.ChrW", "char");
		if (Options.VisualBasicNamespace.convertChrWAsc)
			ReplaceCall(ref line, "Microsoft.VisualBasic.Strings.AscW", "int");
	}

	private static void ReplaceCall(ref string line, string function, string type)
	{
		int index = -1;
		while ((index = StringTools.IndexOfText(line, function + "(", index + 1, true, true)) > -1)
		{
			int open = index + function.Length;
			int close = Brackets.FindClosing(line, open);
			if (close == -1)
				return;
			string argument = line.Substring(open + 1, close - open - 1).Trim();
			string operand = _g1036._g1084(argument) ? "(" + argument + ")" : argument;
			line = line.Substring(0, index) + "(" + type + ")" + operand + line.Substring(close + 1);
		}
	}
}

/// <summary>Access modifiers in the C# form.</summary>
internal static class AccessConverter
{
	/// <summary>The C# access modifier of a Visual Basic one ("Friend" gives "internal").</summary>
	public static string ToCSharp(string access)
	{
		return DeclarationHelper.ConvertAccessModifier(access);
	}
}

/// <summary>A trace of the conversion, line by line, for diagnosing it (CONVERTER_TRACE set in the environment).</summary>
internal static class ConversionTrace
{
	public static readonly bool TraceEnabled = Environment.GetEnvironmentVariable("CONVERTER_TRACE") != null;

	public static void TraceLine(string line, string pass, string fileName, bool isFragment)
	{
		System.Diagnostics.Trace.WriteLine(pass + (isFragment ? " (fragment)" : "") + " " + fileName + ": " + line);
	}

	public static void TraceTiming(string fileName, int milliseconds, string pass)
	{
		System.Diagnostics.Trace.WriteLine(pass + " " + fileName + ": " + milliseconds + " ms");
	}
}

/// <summary>Web forms pages of the code.</summary>
internal static class WebFormsInfo
{
	/// <summary>The project converted is a web project, whose pages get the page conversions.</summary>
	public static bool Enabled;

	/// <summary>True for a web forms page type.</summary>
	public static bool IsPageType(string typeName)
	{
		return TypeLookup.IsPage(typeName);
	}
}

/// <summary>Type names written in the C# form in expressions.</summary>
internal static class TypeNameConverter
{
	private static readonly string[] VisualBasicTypes = { "Integer", "Long", "Short", "Byte", "SByte", "UInteger", "ULong", "UShort", "Single", "Double", "Decimal", "Boolean", "Char", "String", "Object" };

	/// <summary>Visual Basic type names used as qualifiers ("Integer.Parse", "String.Empty") as C# types.</summary>
	public static void Convert(ref string line, string returnType)
	{
		foreach (string typeName in VisualBasicTypes)
		{
			if (line.IndexOf(typeName + ".", StringComparison.Ordinal) > -1)
				line = StringTools.ReplaceText(line, typeName + ".", TypeConverter.ConvertTypeName(typeName) + ".", true, false, true);
		}
	}

	/// <summary>The Date type's members, marked during the main pass, as DateTime's.</summary>
	public static void Finalize(ref string line)
	{
		if (line.IndexOf("System.Convert.DateTime.", StringComparison.Ordinal) > -1)
			line = line.Replace("System.Convert.DateTime.", "DateTime.");
	}
}

/// <summary>References to the My namespace of a Visual Basic project: its resources, settings, application, computer and user.</summary>
internal static class ResourceConverter
{
	/// <summary>
	/// My.Resources becomes the Properties.Resources class C# projects generate; the other My
	/// references (My.Settings, My.Application, My.Computer, My.User...) are converted by
	/// MyNamespaceConversion.
	/// </summary>
	public static void Convert(ref string line, bool isDeclaration)
	{
		if (line.IndexOf("My.Resources.", StringComparison.Ordinal) > -1)
			line = StringTools.ReplaceText(line, "My.Resources.", "Properties.Resources.", true, true, true);
		MyNamespaceConversion.ConvertMyReferences(ref line, App.IsSnippet);
		MyNamespaceConversion.ConvertMySettingsReferences(ref line, TypeContext.Instance.GetCurrentTypeName(), ProjectContext.Instance.RootNamespace);
	}

	/// <summary>
	/// The members a type needs for its resources: none, since its references go to
	/// Properties.Resources, which the C# project generates.
	/// </summary>
	public static void AppendMembers(StringBuilder output, string indent)
	{
	}
}

/// <summary>Framework types the conversion asks about: forms, pages and their events.</summary>
internal static partial class TypeLookup
{
	/// <summary>True for a web forms page type.</summary>
	public static bool IsPage(string typeName)
	{
		return Inherits(typeName, "System.Web.UI.Page");
	}

	/// <summary>True for a Windows Forms form or user control.</summary>
	public static bool IsForm(string typeName)
	{
		string name = Tokenizer.LastSegment(typeName, -1);
		return name == "Form" || name == "UserControl" || Inherits(typeName, "System.Windows.Forms.Form");
	}

	private static bool Inherits(string typeName, string baseTypeName)
	{
		if (typeName.Length == 0)
			return false;
		Type type = KnownTypes.FindFrameworkType(typeName, 0);
		for (; type != null; type = type.BaseType)
		{
			if (type.FullName == baseTypeName)
				return true;
		}
		return false;
	}

	/// <summary>The event of the framework type (with typeParameterCount type parameters), or null; isStatic tells whether it is shared.</summary>
	public static EventInfo FindEvent(string typeName, int typeParameterCount, string eventName, string methodName, out bool isStatic)
	{
		isStatic = false;
		Type type = KnownTypes.FindFrameworkType(typeName, typeParameterCount);
		EventInfo found = type == null ? null : type.GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase);
		if (found != null && found.GetAddMethod() != null)
			isStatic = found.GetAddMethod().IsStatic;
		return found;
	}

	/// <summary>The parameters of the event's delegate (null for no event).</summary>
	public static List<ParameterInfo> GetParameters(EventInfo eventInfo, int unused)
	{
		if (eventInfo == null || eventInfo.EventHandlerType == null)
			return null;
		MethodInfo invoke = eventInfo.EventHandlerType.GetMethod("Invoke");
		if (invoke == null)
			return null;
		List<ParameterInfo> parameters = new List<ParameterInfo>();
		foreach (System.Reflection.ParameterInfo parameter in invoke.GetParameters())
			parameters.Add(new ParameterInfo(parameter));
		return parameters;
	}
}

/// <summary>A parameter of a framework delegate, with its type in the C# form.</summary>
internal sealed class ParameterInfo
{
	public readonly string Name;
	public readonly string TypeName;
	public readonly string ArraySuffix;
	public readonly string NullableSuffix;

	public ParameterInfo(System.Reflection.ParameterInfo parameter)
	{
		Type type = parameter.ParameterType;
		ArraySuffix = "";
		while (type.IsArray)
		{
			ArraySuffix = "[" + new string(',', type.GetArrayRank() - 1) + "]" + ArraySuffix;
			type = type.GetElementType();
		}
		Type underlying = Nullable.GetUnderlyingType(type);
		NullableSuffix = underlying != null ? "?" : "";
		TypeName = (underlying ?? type).FullName ?? type.Name;
		Name = parameter.Name;
	}
}

/// <summary>Visual Basic query syntax (LINQ) in the C# form.</summary>
internal static class LinqConverter
{
	private static readonly string[] QueryKeywords = { "From", "In", "Where", "Select", "Let", "Join", "On", "Equals", "Into", "Ascending", "Descending" };

	private static readonly string[] ClauseKeywords = { "From", "Where", "Select", "Order", "Group", "Join", "Let", "Distinct", "Skip", "Take" };

	/// <summary>
	/// The query's clauses in C#'s order and form before the line is taken apart: each range
	/// variable of a From gets its own from, "Order By" is orderby, a Select of several values or
	/// named values projects into an anonymous type, "Group x By k Into g = Group" is
	/// "group x by k into g" (the key's name reads g.Key after it), a query that ends without a
	/// projection selects its range variable, and Distinct, Skip and Take call those methods on the query.
	/// </summary>
	public static void Prepare(ref string line)
	{
		if (!IsQuery(line))
			return;
		int start = StringTools.IndexOfWord(line, "From", 0, true);
		int end = QueryEnd(line, start);
		List<int> clauseStarts = new List<int>();
		bool[] inLiteral = StringTools.LiteralMap(line);
		int depth = 0;
		for (int i = start; i < end; i++)
		{
			char c = line[i];
			if (inLiteral[i])
				continue;
			if (c == '(' || c == '{' || c == '[')
				depth++;
			else if (c == ')' || c == '}' || c == ']')
				depth--;
			else if (depth == 0 && Identifiers.IsIdentifierStartChar(c) && (i == 0 || !Identifiers.IsIdentifierChar(line[i - 1]) && line[i - 1] != '.'))
			{
				string word = Identifiers.GetLeadingIdentifier(line.Substring(i));
				if (Array.Exists(ClauseKeywords, k => VbText.EqualsIgnoreCase(k, word)) && !AfterInto(line.Substring(start, i - start).TrimEnd()) && !(VbText.EqualsIgnoreCase(word, "Order") && !line.Substring(i + word.Length).TrimStart().StartsWith("By", StringComparison.OrdinalIgnoreCase)))
					clauseStarts.Add(i);
				i += Math.Max(word.Length, 1) - 1;
			}
		}
		StringBuilder query = new StringBuilder();
		string rangeVariable = "";
		string keyName = "";
		string group = "";
		string methods = "";
		bool projected = false;
		for (int n = 0; n < clauseStarts.Count; n++)
		{
			string clause = line.Substring(clauseStarts[n], (n + 1 < clauseStarts.Count ? clauseStarts[n + 1] : end) - clauseStarts[n]).Trim();
			string word = Identifiers.GetLeadingIdentifier(clause);
			string rest = clause.Substring(word.Length).Trim();
			if (keyName.Length > 0)
				rest = StringTools.ReplaceWordOutsideMemberAccess(rest, keyName, group + ".Key", false);
			projected = false;
			switch (word.ToLowerInvariant())
			{
				case "from":
					foreach (string source in StringTools.Split(rest, ',', true))
					{
						int inPos = StringTools.IndexOfWord(source, "In", 0, false);
						string variable = source.Substring(0, inPos).Trim();
						int asPos = StringTools.IndexOfWord(variable, "As", 0, false);
						if (asPos > -1)
							variable = variable.Substring(asPos + 2).Trim() + " " + variable.Substring(0, asPos).Trim();
						if (rangeVariable.Length == 0)
							rangeVariable = Identifiers.GetTrailingIdentifier(variable);
						query.Append(" from " + variable + " in " + source.Substring(inPos + 2).Trim());
					}
					break;
				case "select":
					string[] values = StringTools.Split(rest, ',', true);
					if (values.Length > 1 || StringTools.IndexOfText(values[0], "=", 0, true, true) > -1 && !values[0].StartsWith("New", StringComparison.OrdinalIgnoreCase))
						rest = "New With {" + string.Join(", ", Array.ConvertAll(values, v => "Key ." + (StringTools.IndexOfText(v, "=", 0, true, true) > -1 ? v : Identifiers.GetTrailingIdentifier(v) + " = " + v))) + "}";
					query.Append(" select " + rest);
					projected = true;
					break;
				case "order":
					query.Append(" orderby " + Lower(rest.Substring(2).Trim()));
					break;
				case "group":
					int byPos = StringTools.IndexOfWord(rest, "By", 0, false);
					int intoPos = StringTools.IndexOfWord(rest, "Into", byPos, false);
					string element = rest.Substring(0, byPos).Trim();
					string key = (intoPos > -1 ? rest.Substring(byPos + 2, intoPos - byPos - 2) : rest.Substring(byPos + 2)).Trim();
					int equals = StringTools.IndexOfText(key, "=", 0, true, true);
					keyName = equals > -1 ? key.Substring(0, equals).Trim() : Identifiers.GetTrailingIdentifier(key);
					if (equals > -1)
						key = key.Substring(equals + 1).Trim();
					group = intoPos > -1 ? rest.Substring(intoPos + 4).Trim() : "Group";
					group = StringTools.IndexOfText(group, "=", 0, true, true) > -1 ? group.Substring(0, group.IndexOf('=')).Trim() : group;
					query.Append(" group " + (element.Length > 0 ? element : rangeVariable) + " by " + key + " into " + group);
					break;
				case "distinct":
					methods += ".Distinct()";
					projected = true;
					break;
				case "skip":
				case "take":
					methods += "." + char.ToUpperInvariant(word[0]) + word.Substring(1).ToLowerInvariant() + "(" + rest + ")";
					projected = true;
					break;
				default:
					query.Append(" " + word.ToLowerInvariant() + " " + Lower(rest));
					break;
			}
		}
		if (!projected && methods.Length == 0)
			query.Append(keyName.Length > 0 ? " select New With {Key ." + keyName + " = " + group + ".Key, " + group + "}" : " select " + rangeVariable);
		string converted = query.ToString().Trim();
		if (methods.Length > 0)
			converted = "(" + converted + (projected || keyName.Length > 0 ? "" : " select " + rangeVariable) + ")" + methods;
		line = line.Substring(0, start) + converted + line.Substring(end);
	}

	/// <summary>True when the text before a word ends with "=" or Into: the word is the group ("Into g = Group"), no clause.</summary>
	private static bool AfterInto(string before)
	{
		return before.EndsWith("=") || before.EndsWith(" Into", StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>The query keywords within a clause (In, On, Equals, Ascending...) in C#'s case.</summary>
	private static string Lower(string clause)
	{
		foreach (string keyword in QueryKeywords)
			clause = StringTools.ReplaceWord(clause, keyword, keyword.ToLowerInvariant(), true, true);
		return clause;
	}

	/// <summary>Where the query that starts at start ends: at the bracket that closes around it, or at the end of the line.</summary>
	private static int QueryEnd(string line, int start)
	{
		bool[] inLiteral = StringTools.LiteralMap(line);
		int depth = 0;
		for (int i = start; i < line.Length; i++)
		{
			if (inLiteral[i])
				continue;
			if (line[i] == '(' || line[i] == '{' || line[i] == '[')
				depth++;
			else if (line[i] == ')' || line[i] == '}' || line[i] == ']')
				if (--depth < 0)
					return i;
		}
		return line.Length;
	}

	/// <summary>The query keywords of the line in C#.</summary>
	public static void Convert(ref string line, bool isDeclaration)
	{
		if (IsQuery(line))
			line = Lower(line);
	}

	/// <summary>A projection into an anonymous type ("select new With {.A = x}") in the C# form.</summary>
	public static void Finish(ref string line)
	{
		if (line.IndexOf("new With", StringComparison.Ordinal) > -1)
			DeclarationConverter.ConvertObjectInitializers(ref line);
	}

	/// <summary>True for a line with a query: "From x In" outside string literals.</summary>
	private static bool IsQuery(string line)
	{
		int from = StringTools.IndexOfWord(line, "From", 0, true);
		return from > -1 && StringTools.IndexOfWord(line, "In", from, true) > -1;
	}
}

/// <summary>Lambdas written in the C# form.</summary>
internal static class LambdaConverter
{
	/// <summary>Single-line lambdas ("Function(x) x * 2", "Sub(x) Work(x)") become "(x) =&gt; ...".</summary>
	public static void ConvertLambdas(ref string line, List<string> lines, int index)
	{
		if (StringTools.IndexOfWord(line, "Function", 0, false) > -1 || StringTools.IndexOfWord(line, "Sub", 0, false) > -1)
			VBSyntaxConverter.Copyright_LorriVik_g1765(ref line, lines, index, new _g2133());
	}

	/// <summary>A method passed as a delegate (AddressOf M) is named without the operator.</summary>
	public static void ConvertDelegates(ref string line, LineConverter.ConversionState state)
	{
		if (line.IndexOf("AddressOf", StringComparison.OrdinalIgnoreCase) > -1)
			DeclarationConverter.ConvertAddressOf(ref line);
	}

	/// <summary>A lambda with one parameter without a type loses the parentheses around it ("(x) =&gt;" becomes "x =&gt;").</summary>
	public static void FinalizeLambdas(ref string line, List<string> lines, int index)
	{
		int arrow = -1;
		while ((arrow = StringTools.IndexOfText(line, "=>", arrow + 1, true, true)) > -1)
		{
			string before = line.Substring(0, arrow).TrimEnd();
			if (!before.EndsWith(")"))
				continue;
			int open = Brackets.FindOpening(before, before.Length - 1);
			if (open == -1)
				continue;
			string parameter = before.Substring(open + 1, before.Length - open - 2).Trim();
			string previous = before.Substring(0, open).TrimEnd();
			if (Identifiers.IsValidIdentifier(parameter) && (previous.Length == 0 || !Identifiers.IsIdentifierChar(previous[previous.Length - 1])))
			{
				line = before.Substring(0, open) + parameter + " " + line.Substring(arrow);
				arrow = open + parameter.Length + 1;
			}
		}
	}
}

/// <summary>The helper classes the converted code calls, which the output must get.</summary>
internal static partial class HelperClassManager
{
	/// <summary>Records that the converted code calls the helper class (LineConverter's HelperUsage.Require).</summary>
	public static void Require(HelperKind kind)
	{
		MarkNeeded(kind);
	}
}

/// <summary>The Handles clauses that name events of a WithEvents field (LineConverter's EventWiring).</summary>
internal static class EventWiring
{
	/// <summary>The handlers of the field's events in the type being converted (null when the type has none).</summary>
	public static void GetBindings(string fieldName, out List<HandlerBinding> bindings)
	{
		bindings = null;
		List<HandlesEntry> entries;
		if (!CodeDetails.HandlesEntries.TryGetValue(TypeContext.CurrentTypeName, out entries))
			return;
		bindings = new List<HandlerBinding>();
		foreach (HandlesEntry entry in entries)
		{
			if (VbText.EqualsIgnoreCase(entry.EventSource, fieldName) || VbText.EqualsIgnoreCase(entry.EventSource, "Me." + fieldName))
				bindings.Add(new HandlerBinding(Tokenizer.LastSegment(entry.HandledEvent, -1), entry.MethodName));
		}
	}
}

/// <summary>A handler of an event of a WithEvents field, wired in the setter of the field's property.</summary>
internal sealed class HandlerBinding
{
	private readonly string eventName;
	private readonly string handlerName;

	public HandlerBinding(string eventName, string handlerName)
	{
		this.eventName = eventName;
		this.handlerName = handlerName;
	}

	/// <summary>Writes the subscription of the handler to the field's event.</summary>
	public void AppendAdd(StringBuilder output, string indent, string fieldName)
	{
		output.Append("\r\n" + indent + Format.Indent + Format.Indent + Format.Indent + fieldName + "." + eventName + " += " + handlerName + ";");
	}

	/// <summary>Writes the unsubscription of the handler from the field's event.</summary>
	public void AppendRemove(StringBuilder output, string indent, string fieldName)
	{
		output.Append("\r\n" + indent + Format.Indent + Format.Indent + Format.Indent + fieldName + "." + eventName + " -= " + handlerName + ";");
	}
}

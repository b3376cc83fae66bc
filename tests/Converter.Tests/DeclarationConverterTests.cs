/*
 * Feeds single Visual Basic lines, or short lists of lines, straight to the methods of
 * VB2CSharpConvertOperators (aliased DeclarationConverter), mostly one method per test, and
 * compares the rewritten line and its out values with exact C# text. Locals and fields first go
 * through Prepared, as the main pass lowers literals before declarations, and then through
 * ConvertNewExpressions, so the test follows the pass order. Some methods also rewrite the list of
 * later lines passed to them, and the tests check those edits. FieldList sets
 * TypeContext.Instance.TypeName and clears it in a finally so later tests do not see it. Other
 * tests read SymbolTable.Current after a call.
 */
using DeclarationConverter = VB2CSharpConvertOperators;
using HeaderKind = LineKind;
using System.Collections.Generic;
using System.Text;
using Xunit;

/// <summary>VB declarations through the declaration converter, as the main pass hands them over.</summary>
public class DeclarationConverterTests
{
	/// <summary>The main pass lowers the VB literals (New, Nothing, True...) before the declaration converter runs.</summary>
	private static string Prepared(string vbLine)
	{
		DeclarationConverter.ReplaceVbLiterals(ref vbLine);
		return vbLine;
	}

	private static string Local(string vbLine, params string[] laterLines)
	{
		// Only the converted line is prepared; the list keeps the raw declaration at index 0,
		// followed by the later lines that the converter reads to decide whether a default value
		// is needed.
		string line = Prepared(vbLine);
		List<string> lines = new List<string> { vbLine };
		lines.AddRange(laterLines);
		// Each call gets a new ConversionState, and the 0 is the declaration's position in lines.
		DeclarationConverter.ConvertLocalDeclaration(ref line, new LineConverter.ConversionState(), out string name, out string brackets, lines, 0, false, false);
		DeclarationConverter.ConvertNewExpressions(ref line);
		return line;
	}

	[Fact]
	public void LocalsWithAsNewAndInitializers()
	{
		Assert.Equal("StringBuilder sb = new StringBuilder()", Local("Dim sb As New StringBuilder()"));
		Assert.Equal("List<string> names = new List<string>()", Local("Dim names As New List(Of String)"));
		Assert.Equal("int count = 5", Local("Dim count As Integer = 5"));
		// A local with no As clause becomes var.
		Assert.Equal("var total = 10", Local("Dim total = 10"));
		// A String local with no initializer gets null.
		Assert.Equal("string title = null", Local("Dim title As String"));
		// A value assigned before any read needs no default value.
		Assert.Equal("int limit", Local("Dim limit As Integer", "limit = 3", "Console.WriteLine(limit)"));
		// An assignment inside a nested block may never run, so the default value stays.
		Assert.Equal("int limit2 = 0", Local("Dim limit2 As Integer", "If ready Then", "limit2 = 3", "End If"));
		// The string concatenation & becomes +.
		Assert.Equal("string greeting = \"Hi \" + name", Local("Dim greeting As String = \"Hi \" & name"));
		Assert.Equal("const double Rate = 0.5", Local("Const Rate As Double = 0.5"));
	}

	[Fact]
	public void FieldList()
	{
		// The fields are converted as members of Invoice; the same name is also passed to each
		// call.
		TypeContext.Instance.TypeName = "Invoice";
		try
		{
			string[] fields = { "Private count As Integer", "Public Const Max As Integer = 10", "Private Shared ReadOnly Names As New List(Of String)", "Private total As Integer = count * 2" };
			string[] converted = new string[fields.Length];
			for (int i = 0; i < fields.Length; i++)
			{
				string line = Prepared(fields[i]);
				// The access modifier is the first word of each line, so it is "Private" even for
				// "Private Shared ReadOnly".
				string access = fields[i].Substring(0, fields[i].IndexOf(' '));
				// The loop index i is passed as the field's position among the lines.
				DeclarationConverter.ConvertFieldDeclaration(access, ref line, new LineConverter.ConversionState(), false, false, out string fieldName, "Invoice", true, out string brackets, out bool withEvents, null, i, null);
				DeclarationConverter.ConvertNewExpressions(ref line);
				converted[i] = line;
			}
			Assert.Equal(new[] { "private int count", "public const int Max = 10", "private static readonly List<string> Names = new List<string>()", "private int total" }, converted);
			// An initializer that reads another instance field moves to the constructors.
			Assert.Contains("total = count * 2", SymbolTable.Current.CurrentType.ConstructorInitializations);
		}
		finally
		{
			TypeContext.Instance.TypeName = "";
		}
	}

	[Fact]
	public void EventDeclarations()
	{
		string line = "Public Event Changed As EventHandler";
		DeclarationConverter.ConvertEventDeclaration("Public", ref line, new StringBuilder(), out string delegateDeclaration, out string eventName, false);
		// A typed event needs no delegate of its own, so the delegate declaration is empty.
		Assert.Equal("public event EventHandler Changed", line);
		Assert.Equal("", delegateDeclaration);

		line = "    Public Event ValueChanged(ByVal sender As Object, ByVal value As Integer)";
		DeclarationConverter.ConvertEventDeclaration("Public", ref line, new StringBuilder(), out delegateDeclaration, out eventName, false);
		Assert.Equal("    public event ValueChangedEventHandler ValueChanged", line);
		// An event with a parameter list gets a delegate named after it plus EventHandler, with
		// the parameters converted. Both lines keep the original indentation.
		Assert.Equal("    public delegate void ValueChangedEventHandler(object sender, int value);", delegateDeclaration);
	}

	[Fact]
	public void ImportsAliasAndTypeImports()
	{
		Dictionary<string, string> aliases = new Dictionary<string, string>();
		bool isMyTemplate = false;
		string line = "Imports WinForms = System.Windows.Forms";
		DeclarationConverter.ConvertDeclarationParts(ref line, out bool finished, out string imported, aliases, out string globalNamespace, out bool isType, ref isMyTemplate);
		Assert.Equal("using WinForms = System.Windows.Forms", line);
		Assert.False(finished);
		// The alias is recorded in the dictionary, which is shared by the following calls.
		Assert.Equal("System.Windows.Forms", aliases["WinForms"]);

		line = "Imports System.Math";
		DeclarationConverter.ConvertDeclarationParts(ref line, out finished, out imported, aliases, out globalNamespace, out isType, ref isMyTemplate);
		// Importing a type (System.Math) becomes using static.
		Assert.Equal("using static System.Math", line);

		line = "Imports Microsoft.VisualBasic";
		DeclarationConverter.ConvertDeclarationParts(ref line, out finished, out imported, aliases, out globalNamespace, out isType, ref isMyTemplate);
		// Only the Microsoft.VisualBasic import reports finished; the alias import reports false.
		Assert.True(finished);
	}

	[Fact]
	public void UsingBlock()
	{
		List<string> lines = new List<string> { "Using reader As New StreamReader(path), writer As New StreamWriter(target)", "writer.Write(reader.ReadToEnd())", "End Using" };
		string line = Prepared(lines[0]);
		int index = 0;
		DeclarationConverter.ConvertUsingStatement(ref line, new LineConverter.ConversionState(), lines, ref index, false);
		// The second resource has another type, so it gets a using of its own inside the first.
		Assert.Equal("using (StreamReader reader = new StreamReader(path))", line);
		// The converter rewrote the list itself: the second resource now has its own tab-indented
		// Using line, the body is indented under it, and an extra End Using closes it. The first
		// line is left as it was, because the C# goes into line.
		Assert.Equal(new[] { lines[0], "\tUsing StreamWriter writer = new StreamWriter(target)", "\twriter.Write(reader.ReadToEnd())", "\tEnd Using", "End Using" }, lines);
		// index moves past the header to the first inserted line.
		Assert.Equal(1, index);
	}

	[Fact]
	public void ForEachLoops()
	{
		List<string> lines = new List<string> { "For Each item As String In names", "Console.WriteLine(item)", "Next" };
		string line = lines[0];
		DeclarationConverter.ConvertForEachStatement(ref line, new LineConverter.ConversionState(), lines, 0, new StringBuilder(), out string reused, out bool flag);
		Assert.Equal("foreach (string item in names)", line);

		line = "For Each n In {1, 2, 3}";
		DeclarationConverter.ConvertForEachStatement(ref line, new LineConverter.ConversionState(), new List<string> { line }, 0, new StringBuilder(), out reused, out flag);
		// An array literal as the loop source becomes new[] with its braces kept.
		Assert.Equal("foreach (var n in new[] {1, 2, 3})", line);
		// With no As clause, the loop variable's type is inferred from the literal and recorded in
		// the current symbol table.
		Assert.Equal("int", SymbolTable.Current.GetVariableType("n"));

		// C# does not let the body assign the loop variable: the body works on a copy.
		lines = new List<string> { "For Each word As String In words", "word = word.Trim()", "Next" };
		line = lines[0];
		DeclarationConverter.ConvertForEachStatement(ref line, new LineConverter.ConversionState(), lines, 0, new StringBuilder(), out reused, out flag);
		// A copy is declared right after the header, and every later use of word in the body is
		// renamed to wordCopy.
		Assert.Equal(new[] { "For Each word As String In words", "Dim wordCopy = word", "wordCopy = wordCopy.Trim()", "Next" }, lines);
	}

	[Fact]
	public void CatchWithFilter()
	{
		string line = "Catch ex As InvalidOperationException When retry";
		DeclarationConverter.ConvertCatchStatement(ref line, new LineConverter.ConversionState());
		// When becomes a C# exception filter, with its condition in parentheses.
		Assert.Equal("catch (InvalidOperationException ex) when (retry)", line);

		line = "Catch";
		DeclarationConverter.ConvertCatchStatement(ref line, new LineConverter.ConversionState());
		Assert.Equal("catch", line);
	}

	[Fact]
	public void DeclareFunction()
	{
		string line = "Public Declare Function MessageBox Lib \"user32\" Alias \"MessageBoxA\" (ByVal hWnd As Integer, ByVal text As String, ByVal caption As String, ByVal type As Integer) As Integer";
		DeclarationConverter.ConvertDeclareStatement("Public", ref line, out string attribute);
		// Alias becomes EntryPoint. With no character set keyword, the attribute gets CharSet.Ansi
		// and ExactSpelling=true.
		Assert.Equal("public static extern int MessageBox(int hWnd, string text, string caption, int type)", line);
		Assert.Equal("[System.Runtime.InteropServices.DllImport(\"user32\", EntryPoint=\"MessageBoxA\", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]", attribute);

		line = "Declare Auto Sub Sleep Lib \"kernel32\" (ByVal milliseconds As Integer)";
		DeclarationConverter.ConvertDeclareStatement("", ref line, out attribute);
		// An empty access modifier gives public, and Sub gives void.
		Assert.Equal("public static extern void Sleep(int milliseconds)", line);
		// Auto gives CharSet.Auto and ExactSpelling=false, and the entry point is the method's own
		// name.
		Assert.Contains("EntryPoint=\"Sleep\", ExactSpelling=false, CharSet=System.Runtime.InteropServices.CharSet.Auto", attribute);
	}

	[Fact]
	public void GenericClassAndEnumHeaders()
	{
		string line = "Public Class Box(Of T As IComparable)";
		DeclarationConverter.ConvertClassDeclaration(HeaderKind.ClassHeader, "Public", ref line, false, out string constraints);
		Assert.Equal("public class Box<T>", line);
		// The constraint leaves the header and comes back through the out string, to be written
		// after it.
		Assert.Equal(" where T: IComparable", constraints);

		line = Prepared("Class Pair(Of K, V As {IDisposable, Class, New})");
		DeclarationConverter.ConvertClassDeclaration(HeaderKind.ClassHeader, "", ref line, true, out constraints);
		Assert.Equal("public class Pair<K, V>", line);
		// C# wants class first and new() last among constraints, so the order differs from the
		// Visual Basic list.
		Assert.Equal(" where V: class, IDisposable, new()", constraints);

		line = "Module Helpers";
		DeclarationConverter.ConvertClassDeclaration(HeaderKind.ModuleHeader, "", ref line, false, out constraints);
		// A module becomes an internal static class.
		Assert.Equal("internal static class Helpers", line);

		line = "Public Enum Color As Byte";
		DeclarationConverter.ConvertEnumDecl("Public", ref line, out PrimitiveType baseType);
		// The underlying type is written after a colon and also returned as a PrimitiveType.
		Assert.Equal("public enum Color: byte", line);
		Assert.Equal(PrimitiveType.Byte, baseType);

		line = "Enum Mode";
		DeclarationConverter.ConvertEnumDecl("", ref line, out baseType);
		// An enum with no access modifier is internal.
		Assert.Equal("internal enum Mode", line);
	}

	[Fact]
	public void SearchesSkipStringLiteralsAndKeepWholeWords()
	{
		// Shared is replaced only outside string literals and only as a whole word, so "Shared "
		// in the literal and SharedMemory stay as they are.
		Assert.Equal("static x = \"Shared \" & SharedMemory", StringTools.ReplaceWord("Shared x = \"Shared \" & SharedMemory", "Shared", "static", true, true));
		// When only appears inside a string, so nothing is found.
		Assert.Equal(-1, StringTools.IndexOfWord("s = \"a When b\"", "When", 0, true));
		// Scanning from the '(' at index 3, the ')' inside the string at index 5 is skipped and
		// the inner pair at 9 and 15 is matched, leaving 16.
		Assert.Equal(16, Brackets.IndexOfClosingBracket("Foo(\")\", (1 + 2)) ", 3));
		// From the '=' at index 2, the expression on the right runs through member access, call
		// and index, and stops before the + operator.
		Assert.Equal("a.b(1)[2]", Expressions.GetExpressionOnRight("x = a.b(1)[2] + 3", 2, ExpressionOptionsNone));
		// Bounds are dropped and each dimension becomes a rank: two bounds give [,] and the empty
		// parentheses give [].
		Assert.Equal("[,][]", Expressions.ConvertArrayRank("(3, 4)()"));
	}

	private const OperatorPrecedence ExpressionOptionsNone = OperatorPrecedence.None;

	[Fact]
	public void TypeArgumentsCastsAndHandlers()
	{
		string line = "Dim map As Dictionary(Of String, List(Of Integer))";
		Assert.True(DeclarationConverter.ConvertTypeArguments(ref line, out string typeArguments, false, -1, -1));
		Assert.Equal("Dim map As Dictionary<string, List<int>>", line);

		line = "total = CType(value, Integer) + DirectCast(sender, Button).Width";
		DeclarationConverter.ConvertCasts(ref line);
		// Both casts become C# casts wrapped in their own parentheses, so the member access .Width
		// applies to the cast value.
		Assert.Equal("total = ((int)value) + ((Button)sender).Width", line);

		line = "item = TryCast(sender, Control)";
		DeclarationConverter.ConvertTryCasts(ref line);
		Assert.Equal("item = sender as Control", line);

		line = "AddHandler saveButton.Click, AddressOf OnSave";
		DeclarationConverter.ConvertAddRemoveHandlers(ref line);
		Assert.Equal("saveButton.Click += OnSave", line);

		line = "mask = 0xFFFFFFFF";
		DeclarationConverter.ConvertLargeHexLiterals(ref line);
		// 0xFFFFFFFF is above int.MaxValue but fits in 32 bits, so it is cast to int inside
		// unchecked.
		Assert.Equal("mask = unchecked((int)0xFFFFFFFF)", line);

		line = "big = 0x100000000";
		DeclarationConverter.ConvertLargeHexLiterals(ref line);
		// 0x100000000 needs more than 32 bits, so it is left as it stands.
		Assert.Equal("big = 0x100000000", line);
	}

	[Fact]
	public void PreprocessorDirectives()
	{
		// = False becomes negation, #Const with True or Nothing becomes #define or #undef, the
		// region name loses its quotes, and the warning number loses its BC prefix.
		string[][] cases = { new[] { "#If DEBUG Then", "#if DEBUG" }, new[] { "#ElseIf TRACE = False Then", "#elif !TRACE" }, new[] { "#Const LOGGING = True", "#define LOGGING" }, new[] { "#Const LOGGING = Nothing", "#undef LOGGING" }, new[] { "#Region \"Fields\"", "#region Fields" }, new[] { "#Disable Warning BC42024", "#pragma warning disable 42024" } };
		foreach (string[] directive in cases)
		{
			string line = directive[0];
			DeclarationConverter.ConvertPreprocessorDirectives(ref line);
			Assert.Equal(directive[1], line);
		}
	}

	[Fact]
	public void StaticLocalsAreWrittenOnceInTheirDirectives()
	{
		LineConverter.ConversionState state = new LineConverter.ConversionState();
		MemberContext context = new MemberContext();
		// The static local is recorded while #if DEBUG is open, so its field must be written
		// inside the same directive.
		context.OpenDirectives.Add("#if DEBUG");
		state.StaticLocals.Add(new StaticLocal("private static int Tick_count;", context));
		state.StaticLocalsIndex = 1;
		StringBuilder output = new StringBuilder("{}");
		DeclarationConverter.InsertStaticLocals(output, state);
		// The declarations go right after the first '{', under a heading comment, wrapped in the
		// directives that were open when the local was declared and closed with #endif.
		Assert.Equal("{\r\n// Formerly VB static local variables:\r\n#if DEBUG\r\nprivate static int Tick_count;\r\n#endif\r\n}", output.ToString());
		DeclarationConverter.InsertStaticLocals(output, state);
		// The list is empty after the inserts, so the declaration is never written a second time.
		Assert.Empty(state.StaticLocals);
	}
}

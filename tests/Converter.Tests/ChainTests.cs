/*
 * Runs Visual Basic snippets through ConversionRunner.Convert and checks pieces of the C# it
 * returns. Before checking, the C# is compacted to trimmed, non-blank lines, so expected fragments
 * join lines with '\n' and carry no indentation. Each test inherits SilentRunnerTests, which gives
 * it a temporary settings folder per test instance (deleted in Dispose) and keeps App.IsSilent on.
 * Some tests go further: one converts a file while no main window is set. Another converts every
 * sample and compiles the samples listed in CompilingSamples. Others read the declaration tables
 * that the last conversion filled.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Visual Basic snippets through the whole chain (ConversionRunner.Convert, as the main window's Convert calls it), asserting on the C#.</summary>
public class ChainTests : SilentRunnerTests
{
	/// <summary>
	/// The first Replace turns CRLF into LF so that the second Replace does not double the carriage
	/// returns. For example, "a\r\nb\n" becomes "a\nb\n" and then "a\r\nb\r\n", so the runner
	/// always gets CRLF line ends. Compact then drops indentation and blank lines, so the
	/// assertions compare statement text only.
	/// </summary>
	private static string Convert(string vb)
	{
		return Chain.Compact(ConversionRunner.Convert(vb.Replace("\r\n", "\n").Replace("\n", "\r\n"), false, ""));
	}

	[Fact]
	public void UsingDeclaresItsResourcesWithTheirTypes()
	{
		string csharp = Convert("Sub Save(ByVal path As String, ByVal append As Boolean)\n    Using writer As New StreamWriter(path, append)\n        writer.WriteLine(1)\n    End Using\n    Using a As New System.IO.StringWriter(), b As New System.IO.StringWriter()\n    End Using\nEnd Sub\n");
		Assert.Contains("using (StreamWriter writer = new StreamWriter(path, append))", csharp);
		// Two resources of one type in a single Using become one C# using statement, with the type
		// written once and the declarators separated by a comma.
		Assert.Contains("using (System.IO.StringWriter a = new System.IO.StringWriter(), b = new System.IO.StringWriter())", csharp);
	}

	[Fact]
	public void ArrayDeclaredWithoutBoundsKeepsItsInitializer()
	{
		string csharp = Convert("Sub Words(ByVal text As String)\n    Dim parts() As String = Split(text, \" \")\n    Dim values() As Integer = New Integer() {1, 2}\n    Dim names() As String\nEnd Sub\n");
		Assert.Contains("string[] parts = text.Split(' ');", csharp);
		Assert.Contains("int[] values = new int[] {1, 2};", csharp);
		// An array declared with neither bounds nor an initializer gets null, so the C# local is
		// definitely assigned.
		Assert.Contains("string[] names = null;", csharp);
	}

	[Fact]
	public void LibraryPropertiesBecomeDateTimeMembers()
	{
		string csharp = Convert("Sub Stamp()\n    Dim started As Date = Now\n    Console.WriteLine(Today.AddDays(1))\nEnd Sub\n");
		Assert.Contains("DateTime started = System.DateTime.Now;", csharp);
		Assert.Contains("Console.WriteLine(System.DateTime.Today.AddDays(1));", csharp);
	}

	[Fact]
	public void StaticLocalBecomesAFieldOfItsClass()
	{
		string csharp = Convert("Class Counter\n    Sub Click()\n        Static count As Integer\n        count += 1\n    End Sub\nEnd Class\n");
		// The static local is renamed to its method's name, an underscore and its own name (Click
		// + count gives Click_count), because it now lives at class level.
		Assert.Contains("Click_count += 1;", csharp);
		// The field is private and comes just before the class's closing brace.
		Assert.Contains("private int Click_count;\n}", csharp);
	}

	[Fact]
	public void TypeOfTestsBecomeIsTests()
	{
		string csharp = Convert("Function Check(ByVal o As Object) As Boolean\n    If TypeOf o Is Button Then Return True\n    If TypeOf o IsNot TextBox AndAlso o IsNot Nothing Then Return False\n    Dim isNumber As Boolean = TypeOf o Is Integer\n    Return isNumber\nEnd Function\n");
		Assert.Contains("if (o is Button)", csharp);
		// IsNot becomes a negated is test in parentheses, because ! binds tighter than is.
		Assert.Contains("if (!(o is TextBox) && o != null)", csharp);
		Assert.Contains("bool isNumber = o is int;", csharp);
	}

	[Fact]
	public void AndOrOfBooleansFollowTheStoredOption()
	{
		const string vb = "Sub Check(ByVal a As Boolean, ByVal b As Boolean, ByVal n As Integer)\n    If a And b Then n = n Or 4\n    If a Or b Then n = n And 1\n    n = n And 1 Or 2\nEnd Sub\n";
		// This relies on the default of a freshly made settings folder, which the base class gives
		// each test.
		Assert.True(ConversionSettings.ChangeBitwiseToLogicalOperators);
		string csharp = Convert(vb);
		Assert.Contains("if (a && b)", csharp);
		Assert.Contains("if (a || b)", csharp);
		// Or between an Integer and a literal stays bitwise, and the assignment to the same
		// variable becomes the compound |=.
		Assert.Contains("n |= 4;", csharp);
		// Integer operands keep & and |, whatever the option says.
		Assert.Contains("n = n & 1 | 2;", csharp);

		// The snippet options and the Enhancement Options screen share one stored value.
		ConversionSettings.ChangeBitwiseToLogicalOperators = false;
		// Setting the snippet option alone changes what the options screen reads, which is why a
		// single assignment is enough for the second conversion. The change goes to this test's
		// own folder.
		Assert.False(Options.ConversionOptions.ChangeBitwiseOperatorsToLogicalOperators);
		csharp = Convert(vb);
		Assert.Contains("if (a & b)", csharp);
		Assert.Contains("if (a | b)", csharp);
	}

	[Fact]
	public void RewritersSeeTheLocalsAndTypesOfTheCode()
	{
		// A local string needs no conversion before Trim; a declared enum is known as a type.
		string csharp = Convert("Enum Shade\n    Light\nEnd Enum\nSub Tidy(ByVal s As String)\n    Dim t As String = Trim(s)\nEnd Sub\n");
		Assert.Contains("string t = s.Trim(' ');", csharp);
		// The tables still hold what the last conversion declared, so the enum name Shade must be
		// found through _g2478._g1682 and through DeclarationLookup._g971 with kind
		// _g1248.EnumType.
		Assert.True(_g2478._g1682("Shade"));
		Assert.True(DeclarationLookup._g971("Shade", 0, out _g2448 type) && type._g1248 == _g1248.EnumType);
	}

	[Fact]
	public void FieldsAreIndexedAsTheirTypesAre()
	{
		string csharp = Convert("Class Store\n    Private items As New Dictionary(Of Integer, String)\n    Private names() As String = {\"a\"}\n    Private first As String = names(0)\n    Function Find(ByVal id As Integer) As String\n        Return items(id) & names(0)\n    End Function\nEnd Class\n");
		// items is a Dictionary field and names is an array field, so both Visual Basic calls with
		// parentheses become C# indexers. The & between strings becomes +.
		Assert.Contains("return items[id] + names[0];", csharp);
		// A field initializer that reads another field moves to the constructor.
		Assert.Contains("first = names[0];", csharp);
		// So does an auto-property's that reads the instance, under the property's name; outside a type it stays.
		Assert.Contains("P = this.ToString();", Convert("Class Foo\n    Public Property P As String = Me.ToString()\nEnd Class\n"));
		// The same auto-property with no enclosing class keeps its initializer on the property
		// itself.
		Assert.Contains("public string P { get; set; } = this.ToString();", Convert("Public Property P As String = Me.ToString()\n"));
		// A default property is the indexer, by its name too.
		csharp = Convert("Class Bag\n    Default Public ReadOnly Property Item(ByVal i As Integer) As String\n        Get\n            Return \"\"\n        End Get\n    End Property\nEnd Class\nClass User\n    Sub Run()\n        Dim b As New Bag\n        Dim s As String = b.Item(1) & b(2)\n    End Sub\nEnd Class\n");
		// The explicit call to the default property and the bare call on the instance both turn
		// into the indexer.
		Assert.Contains("string s = b[1] + b[2];", csharp);
	}

	[Fact]
	public void KeywordsAreReadInAnyCase()
	{
		// Keywords in lower case are still converted, while "end if" inside the string literal is
		// left alone. Names keep the casing they were written with.
		string csharp = Convert("public class counter\n    private total as integer\n    public function add(byval n as integer) as integer\n        dim text as string = \"end if\"\n        if n > 0 then\n            total += n\n        end if\n        return total\n    end function\nend class\n");
		Assert.Contains("public class counter\n{\nprivate int total;\npublic int add(int n)\n{\nstring text = \"end if\";\nif (n > 0)\n{\ntotal += n;\n}\nreturn total;\n}\n}", csharp);
		// A member named as a local keeps its own casing.
		Assert.Contains("int count = items.Count;", Convert("Sub S(ByVal items As List(Of Integer))\n    Dim count As Integer = items.Count\nEnd Sub\n"));
	}

	[Fact]
	public void InitializersStayInitializersAndArraysStayArrays()
	{
		string csharp = Convert("Sub Build()\n    Dim c = New Customer With {.Name = \"x\", .Age = 3}\n    Dim p = New Person() With {.Home = New Point With {.X = 0}}\n    Dim a = New With {Key .Id = 1}\n    Dim l As New List(Of Integer) From {1, 2}\n    Dim lists = New List(Of Integer)() {New List(Of Integer)}\n    Dim flags = {c.Age = 3}\nEnd Sub\n");
		Assert.Contains("var c = new Customer() {Name = \"x\", Age = 3};", csharp);
		Assert.Contains("var p = new Person() {Home = new Point() {X = 0}};", csharp);
		Assert.Contains("var a = new {Id = 1};", csharp);
		Assert.Contains("List<int> l = new List<int>() {1, 2};", csharp);
		// A type with an argument list followed by braces is an array creation, so the C# is an
		// array of List<int>, not a collection initializer.
		Assert.Contains("var lists = new List<int>[] {new List<int>()};", csharp);
		// Inside the array literal, = is a comparison and becomes ==, and the literal becomes an
		// implicitly typed new[].
		Assert.Contains("var flags = new[] {c.Age == 3};", csharp);
	}

	[Fact]
	public void SingleLineIfsWithElseAndElseIfBecomeBlocks()
	{
		string csharp = Convert("Sub Pick(ByVal a As Boolean, ByVal c As Boolean)\n    If a Then Console.Write(1) Else Console.Write(2)\n    If a Then Console.Write(1) Else If c Then Console.Write(3) Else Console.Write(4)\n    If a Then If c Then Console.Write(5) Else Console.Write(6)\nEnd Sub\n");
		Assert.Contains("if (a)\n{\nConsole.Write(1);\n}\nelse\n{\nConsole.Write(2);\n}", csharp);
		Assert.Contains("if (a)\n{\nConsole.Write(1);\n}\nelse if (c)\n{\nConsole.Write(3);\n}\nelse\n{\nConsole.Write(4);\n}", csharp);
		// An Else after a nested If belongs to the nested one.
		Assert.Contains("if (a)\n{\nif (c)\n{\nConsole.Write(5);\n}\nelse\n{\nConsole.Write(6);\n}\n}", csharp);
	}

	[Fact]
	public void SilentFileJobNeedsNoWindow()
	{
		// The window is saved and nulled so that the runner must convert with no main form, and
		// the finally puts it back even if an assertion fails.
		frmMain window = MainModule.frmMain;
		MainModule.frmMain = null;
		try
		{
			string source = Path.Combine(folder, "Tools.vb");
			File.WriteAllText(source, "Module Tools\r\n    Function Twice(ByVal n As Integer) As Integer\r\n        Return n * 2\r\n    End Function\r\nEnd Module\r\n");
			// The output is written under the target folder, to a file named after the source with
			// a .cs extension.
			Instant_CSharp.ConversionResults job = ConversionRunner.ConvertVbFile(source, Path.Combine(folder, "out"));
			Assert.Null(job.Failure);
			Assert.Contains("return n * 2;", File.ReadAllText(Path.Combine(folder, "out", "Tools.cs")));
		}
		finally
		{
			MainModule.frmMain = window;
		}
	}

	[Fact]
	public void ArraysAndBoundsOfVisualBasicConvert()
	{
		string csharp = Convert("Function Grow(ByVal a As Boolean, ByVal b As Boolean) As Integer\n    Dim x() As Integer = New Integer (2) {}\n    Dim s As String = IIf (a OrElse b, \"y\", \"n\")\n    ReDim Preserve x(UBound(x) + 1)\n    Erase x\nEnd Function\n");
		// A Visual Basic array bound is the last index, so the C# length is the bound plus one: 2
		// + 1 = 3.
		Assert.Contains("int[] x = new int[3];", csharp);
		Assert.Contains("string s = (a || b) ? \"y\" : \"n\";", csharp);
		// ReDim takes a new upper bound, and Array.Resize takes a length, hence the second + 1.
		// For a three-element x, GetUpperBound(0) is 2, the new bound is 3, and the length is 2 +
		// 1 + 1 = 4.
		Assert.Contains("System.Array.Resize(ref x, x.GetUpperBound(0) + 1 + 1);", csharp);
		Assert.Contains("x = null;", csharp);
		// Visual Basic returns the default value of a function that ends without a return.
		Assert.Contains("x = null;\nreturn 0;\n}", csharp);
	}

	[Fact]
	public void ValuesAreFittedToTheDeclaredType()
	{
		string csharp = Convert("Sub Scale(ByVal d As Double, Optional ByVal factor As Single = 3.5, Optional ByVal rate As Decimal = 1.5)\n    Dim s As Single = 1.5\n    Dim i As Integer = d\n    Dim stamp As Date = Nothing\n    s = 2.5\nEnd Sub\n");
		// Literal defaults of float and decimal parameters get the F and M suffixes that C# needs.
		Assert.Contains("public void Scale(double d, float factor = 3.5F, decimal rate = 1.5M)", csharp);
		Assert.Contains("float s = 1.5F;", csharp);
		// Double to int is an explicit conversion in C#, so a cast is added.
		Assert.Contains("int i = (int)d;", csharp);
		Assert.Contains("DateTime stamp = new DateTime();", csharp);
		Assert.Contains("s = 2.5F;", csharp);
		// The enumerations and structures of the code are value types.
		csharp = Convert("Enum Shade\n    Light\nEnd Enum\nStructure Pt\n    Public X As Integer\nEnd Structure\nClass K\n    Function Pick() As Shade\n    End Function\n    Sub Run()\n        Dim s As Shade\n        Dim p As Pt\n    End Sub\nEnd Class\n");
		// Pick returns the enum Shade and has no body, so the added return gives 0.
		Assert.Contains("return 0;", csharp);
		// An enum local defaults to 0 and a structure local to a new instance, rather than null.
		Assert.Contains("Shade s = 0;\nPt p = new Pt();", csharp);
	}

	[Fact]
	public void TypesOfTheVisualBasicLibraryConvert()
	{
		string csharp = Convert("Function Span(ByVal a As Date, ByVal b As Date, Optional ByVal unit As DateInterval = DateInterval.Day) As Type\n    Dim d As Long = DateDiff(DateInterval.Month, a, b) + DateDiff(unit, a, b)\n    Return GetType(Integer())\nEnd Function\n");
		// The library enum type and its default value are written fully qualified.
		Assert.Contains("public Type Span(DateTime a, DateTime b, Microsoft.VisualBasic.DateInterval unit = Microsoft.VisualBasic.DateInterval.Day)", csharp);
		// The date helper takes its own DateInterval: a library member maps to it, any other interval keeps the library call.
		Assert.Contains("long d = DateHelper.DateDiff(DateHelper.DateInterval.Month, a, b) + Microsoft.VisualBasic.DateAndTime.DateDiff(unit, a, b);", csharp);
		Assert.Contains("return typeof(int[]);", csharp);
		// Locals of the library's enumerations: qualified, 0 by default; MsgBoxResult values are DialogResult values on lines without a call too.
		csharp = Convert("Sub Ask()\n    Dim style As MsgBoxStyle\n    Dim answer As MsgBoxResult = MsgBoxResult.Ok\nEnd Sub\n");
		Assert.Contains("Microsoft.VisualBasic.MsgBoxStyle style = 0;", csharp);
		Assert.Contains("DialogResult answer = System.Windows.Forms.DialogResult.OK;", csharp);
	}

	[Fact]
	public void MembersThatEndWithoutAReturnReturnTheDefault()
	{
		string csharp = Convert("Class V\n    Public Shared Operator <<(ByVal x As V, ByVal y As Integer) As V\n    End Operator\nEnd Class\n");
		// An operator with no body returns null, the default of the class V.
		Assert.Contains("public static V operator <<(V x, int y)\n{\nreturn null;\n}", csharp);
	}

	[Fact]
	public void ArgumentsOfByRefParametersAreRef()
	{
		string csharp = Convert("Class K\n    Private Declare Function Fill Lib \"kernel32\" (ByRef text As String, ByVal size As Integer) As Integer\n    Function Test(ByVal s As String) As Integer\n        Return Fill(s, 1)\n    End Function\nEnd Class\n");
		// The Declare gives Fill a ByRef first parameter, so the argument at the call site gets
		// ref.
		Assert.Contains("return Fill(ref s, 1);", csharp);
	}

	[Fact]
	public void TypeCharactersDeclareTypes()
	{
		string csharp = Convert("Class C\n    Private total&, label$\n    Function Count% (ByVal a#, Optional ByVal b$ = \"x\")\n        Dim n%(3), s$\n        Count = n%(0)\n    End Function\nEnd Class\n");
		// & marks Long and $ marks String on field names.
		Assert.Contains("private long total;\nprivate string label;", csharp);
		// % on the function and # and $ on the parameters become int, double and string. The
		// characters are dropped from the names.
		Assert.Contains("public int Count(double a, string b = \"x\")", csharp);
		// n%(3) has upper bound 3, so the array length is 4. The untyped-by-keyword string s gets
		// null.
		Assert.Contains("int[] n = new int[4];\nstring s = null;", csharp);
		// A '&' after a name is its type character, no operator that continues the statement.
		Assert.Contains("long f;\nf = 1;", Convert("Sub S()\n    Dim f&\n    f = 1\nEnd Sub\n"));
	}

	[Fact]
	public void AttributesOfTheResultAreReturnAttributes()
	{
		string csharp = Convert("Class K\n    <Obsolete()> Function F() As <CLSCompliant(False)> Integer\n        Return 1\n    End Function\nEnd Class\n");
		// An attribute written after As on a function applies to its result, so it becomes a
		// return-targeted attribute on its own line.
		Assert.Contains("[Obsolete()]\n[return: CLSCompliant(false)]\npublic int F()", csharp);
	}

	/// <summary>The samples whose C# compiles; the others use names they never declare, or VB forms left for the programmer (On Error Resume Next, Group By queries).</summary>
	private static readonly string[] CompilingSamples = { "ArrayBasic", "ArrayBoundQueries", "ArrayReDim", "AssignmentVsEquality", "ClassLevelDeclarations", "ConditionalCompilation", "DateFunctions", "Enums", "GarbageInput", "IIf", "InheritanceKeywords", "Interfaces", "LineContinuations", "LocalDeclarations", "LogicalExpressions", "ModulePrefixing", "MultiDeclarationLines", "MultiStatementLines", "NamedArguments", "OptionalParameters", "StaticVariables", "StringFunctions", "StringLiterals", "WhileLoops" };

	[Fact]
	public void EverySampleConvertsAndTheCompilingOnesCompile()
	{
		var programs = new System.Collections.Generic.Dictionary<string, string>();
		// Every Sample name except EOF is converted.
		foreach (string sample in Enum.GetNames(typeof(InstantCSharp.Sample)).Where(name => name != "EOF"))
		{
			InstantCSharp.Samples.GetSourceAndTarget(sample, out string source, out string target);
			// As the Samples menu runs it (SampleRunner.ConvertSample).
			Options.ConversionOptions.Reset();
			string csharp = ConversionRunner.Convert(source, true, "");
			// Every sample must give some C#, even those that are not compiled.
			Assert.True(csharp.Length > 0, sample);
			if (!CompilingSamples.Contains(sample))
				continue;
			// Symbol definitions and the usings (of helper classes too) go first; members (written with their access) go in a class, statements in a method of it.
			string[] lines = csharp.Split('\n');
			// #define and #undef must come before any other code in a C# file, and usings must
			// come before the namespace, so both kinds of line are lifted to the top.
			string defines = string.Join("\n", lines.Where(l => Regex.IsMatch(l, @"^\s*#(define|undef)")).Concat(lines.Where(l => Regex.IsMatch(l, @"^\s*using [\w.]+;"))));
			// Every other line goes into SampleHost, inside a namespace named after the sample, so
			// that the same names in two samples do not clash in the joint compilation.
			string code = string.Join("\n", lines.Where(l => !Regex.IsMatch(l, @"^\s*(#(define|undef)|using [\w.]+;)")));
			// The first line that is neither blank, a comment nor a directive decides what the
			// rest is.
			string first = lines.Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0 && !l.StartsWith("//") && !l.StartsWith("#")) ?? "";
			// A line that opens with an attribute or a modifier is read as member declarations.
			// Anything else is statements, wrapped in a SampleBody method.
			if (!Regex.IsMatch(first, @"^(\[|(public|private|protected|internal|static|const)\b)"))
				code = "void SampleBody()\n{\n" + code + "\n}";
			// Each program gets the same common usings, added after the sample's own lifted lines.
			programs.Add(sample, defines + "\nusing System;\nusing System.Collections.Generic;\nusing System.Linq;\nusing System.Text;\nnamespace Converted." + sample + "\n{\npublic class SampleHost\n{\n" + code + "\n}\n}\n");
		}
		// One compilation of all of them; when it fails, each alone names the samples that do.
		if (CompileErrors(programs.Values.ToArray()).Length > 0)
			Assert.Empty(programs.Where(p => CompileErrors(p.Value).Length > 0).Select(p => p.Key + ": " + string.Join("; ", CompileErrors(p.Value))));
	}

	/// <summary>
	/// This overload compiles several sources together, against the listed framework assemblies
	/// plus the Visual Basic runtime, in memory. It returns each non-warning error as its line and
	/// its text.
	/// </summary>
	private static string[] CompileErrors(params string[] sources)
	{
		CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", "System.Core.dll", "System.Data.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Xml.dll", "Microsoft.VisualBasic.dll" }) { GenerateInMemory = true };
		CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters, sources);
		return results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.Line + ": " + e.ErrorText).ToArray();
	}

	[Fact]
	public void QueriesTakeTheirClausesInCSharpForm()
	{
		string csharp = Convert("Sub S()\n    Dim q = From c In categories, p In products\n            Where c.CategoryID = p.CategoryID\n            Group p By c.CategoryName Into g = Group\n            Select New With {Key .Name = CategoryName, Key .Products = g}\n" +
			"    Dim r = From c In customers Join o In orders On c.ID Equals o.CustomerID Let total = o.Amount * 2 Order By c.Name, total Descending Select c.Name, total\n" +
			"    Dim w = From n In numbers Where n > 1\n    Dim t = (From n In numbers Select n Distinct Take 2).ToList()\nEnd Sub\n");
		// Group By ... Into g = Group becomes group ... into g, and a reference to the grouping
		// key name CategoryName becomes g.Key.
		Assert.Contains("var q = from c in categories from p in products where c.CategoryID == p.CategoryID group p by c.CategoryName into g select new {Name = g.Key, Products = g};", csharp);
		// A Select with two items becomes an anonymous type, with the member name taken from each
		// item.
		Assert.Contains("var r = from c in customers join o in orders on c.ID equals o.CustomerID let total = o.Amount * 2 orderby c.Name, total descending select new {Name = c.Name, total = total};", csharp);
		// A query that ends without Select gets select over its range variable, as C# requires.
		Assert.Contains("var w = from n in numbers where n > 1 select n;", csharp);
		// Distinct and Take have no C# query clause, so they become method calls on the
		// parenthesized query.
		Assert.Contains("var t = ((from n in numbers select n).Distinct().Take(2)).ToList();", csharp);
	}

	[Fact]
	public void WithEventsFieldCreatedAsNewIsSetInTheConstructor()
	{
		string csharp = Convert("Public Class Form1\n    Private WithEvents btnAdd As New Button\n    Private Sub btnAdd_Click(ByVal sender As Object, ByVal e As EventArgs) Handles btnAdd.Click\n    End Sub\nEnd Class\n");
		// A WithEvents field is kept in a backing field with an underscore prefix, and its Handles
		// clause becomes a += on that field.
		Assert.Contains("private Button _btnAdd;", csharp);
		Assert.Contains("_btnAdd.Click += btnAdd_Click;", csharp);
		// The As New initializer moves to a constructor added to the class, which assigns through
		// the name without the underscore.
		Assert.Contains("public Form1()\n{\nbtnAdd = new Button();\n}", csharp);
	}
}

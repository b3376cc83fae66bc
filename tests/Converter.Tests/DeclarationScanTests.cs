/*
 * Checks that the declaration scan records delegates, events, Handles clauses, module members and
 * structures, so that the later queries on CodeDetails can answer from what it recorded.
 * CodeDetails keeps static state that every test shares, so each test runs Scan first. Scan clears
 * the cancel flag and the stored details before the passes run. The Shop sample nests a structure,
 * a class holding a delegate, a plain event, a custom event and a WithEvents field, and a module
 * whose members are used from the class.
 */
using System.Collections.Generic;
using Xunit;

public class DeclarationScanTests
{
	private const string Shop =
		"Namespace Shop\n" +
		"    Public Structure Money\n" +
		"        Public Amount As Decimal\n" +
		"    End Structure\n" +
		"    Public Class Product\n" +
		"        Public Delegate Sub PriceChangedHandler(ByVal oldPrice As Decimal, ByVal newPrice As Decimal)\n" +
		"        Public Event Changed As PriceChangedHandler\n" +
		"        Public Custom Event Sold As EventHandler\n" +
		"            AddHandler(ByVal value As EventHandler)\n" +
		"            End AddHandler\n" +
		"            RemoveHandler(ByVal value As EventHandler)\n" +
		"            End RemoveHandler\n" +
		"            RaiseEvent(ByVal sender As Object, ByVal e As EventArgs)\n" +
		"            End RaiseEvent\n" +
		"        End Event\n" +
		"        Private WithEvents timer As Timer\n" +
		"        Private Sub OnTick(ByVal sender As Object, ByVal e As EventArgs) Handles timer.Tick, MyBase.Load\n" +
		"            Total(1)\n" +
		"        End Sub\n" +
		"    End Class\n" +
		"    Public Module Tools\n" +
		"        Public Rate As Decimal = 2\n" +
		"        Public Function Total(ByVal count As Integer) As Integer\n" +
		"            Return count\n" +
		"        End Function\n" +
		"    End Module\n" +
		"End Namespace\n";

	/// <summary>Runs the five passes the way the runners call them.</summary>
	private static void Scan(string code, bool startInsideMember)
	{
		// A cancel left set by another test would stop the passes before they record anything, as
		// the last test shows.
		App.Cancelled = false;
		// Drops details from earlier scans, so a query cannot be answered by a type that another
		// test declared.
		CodeDetails.Reset();
		Chain.ScanPasses(code, startInsideMember, "Shop.vb");
	}

	[Fact]
	public void ScanAnswersTheQueriesForDelegatesEventsHandlesModulesAndStructures()
	{
		// Shop opens with a Namespace, so this query gives false, and the scan below matches that
		// by starting outside any member.
		Assert.False(CodeDetails.Copyright_LorriVik_g3696(Shop));
		Scan(Shop, false);

		string delegateName;
		// Looked up by its fully qualified name with 0, the delegate is found and its short name
		// comes back through the out parameter. The short name alone with 1 is not found.
		Assert.True(CodeDetails.IsDelegate("Shop.Product.PriceChangedHandler", 0, out delegateName));
		Assert.Equal("PriceChangedHandler", delegateName);
		Assert.False(CodeDetails.IsDelegate("PriceChangedHandler", 1));
		Assert.True(CodeDetails.TypeHasDelegates("Shop.Product"));

		// The delegate is declared inside the qualifier's type, so the qualifier goes in front.
		Assert.Equal("Product.PriceChangedHandler", CodeDetails.GetEventDelegateType("Product", 0, "Changed"));
		// Sold has AddHandler, RemoveHandler and RaiseEvent blocks, so it counts as custom.
		// Changed is declared with only a delegate type, so it does not.
		Assert.True(CodeDetails.IsCustomEvent("Product.Sold"));
		Assert.False(CodeDetails.IsCustomEvent("Product.Changed"));

		// Only the handler for another object's event is stored; MyBase.Load is left out.
		HandlesEntry entry = Assert.Single(CodeDetails.HandlesEntries["Shop.Product"]);
		// The event source is the part of timer.Tick before the dot, and the signature keeps the
		// parentheses and ByVal text exactly as the Sub wrote them.
		Assert.Equal("OnTick", entry.MethodName);
		Assert.Equal("timer", entry.EventSource);
		Assert.Equal("timer.Tick", entry.HandledEvent);
		Assert.Equal("(ByVal sender As Object, ByVal e As EventArgs)", entry.HandlerSignature);

		// Only the bare structure name matches: a class name, or an expression that begins with
		// the structure name, gives false.
		Assert.True(CodeDetails.IsStructure("Money"));
		Assert.False(CodeDetails.IsStructure("Product"));
		Assert.False(CodeDetails.IsStructure("Money + 1"));

		// Called from Product with the third argument true, the bare Total and Rate become
		// Tools.Total and Tools.Rate. The call x.Total(2) already has a qualifier, so it is left
		// as is.
		string line = "Dim n As Integer = Total(1) * Rate + x.Total(2)";
		CodeDetails.QualifyModuleMembers(ref line, "Product", true, false);
		Assert.Equal("Dim n As Integer = Tools.Total(1) * Tools.Rate + x.Total(2)", line);
		// Inside the module itself, no qualifier is added.
		line = "Return Total(Rate)";
		CodeDetails.QualifyModuleMembers(ref line, "Tools", true, false);
		Assert.Equal("Return Total(Rate)", line);
	}

	[Fact]
	public void DeclarationsAreNotQualifiedAndNameClashesWithTheTypeAreLeftAlone()
	{
		// Swapping out the WithEvents field gives Product its own Rate field for the second check
		// below.
		Scan(Shop.Replace("Private WithEvents timer As Timer", "Private Rate As Integer"), false);

		// With the fourth argument true, the line is a declaration: the Sub name Total and the
		// parameter Rate both stay unqualified.
		string line = "Private Sub Total(ByVal Rate As Integer)";
		CodeDetails.QualifyModuleMembers(ref line, "Other", false, true);
		Assert.Equal("Private Sub Total(ByVal Rate As Integer)", line);

		// Product declares its own Rate field, which hides the module's.
		line = "x = Rate + Total(1)";
		CodeDetails.QualifyModuleMembers(ref line, "Product", true, false);
		Assert.Equal("x = Rate + Tools.Total(1)", line);
	}

	[Fact]
	public void BackingFieldsOfPlainEventsBecomeTheEventName()
	{
		Scan(Shop, false);
		// ChangedEvent is the backing field of the plain event Changed, so it becomes Changed.
		// Sold is a custom event, so SoldEvent keeps its suffix.
		string line = "If ChangedEvent IsNot Nothing AndAlso SoldEvent IsNot Nothing Then";
		CodeDetails.RemoveEventSuffix(ref line);
		Assert.Equal("If Changed IsNot Nothing AndAlso SoldEvent IsNot Nothing Then", line);
	}

	[Fact]
	public void SnippetOfStatementsStartsInsideAMember()
	{
		// Loose statements count as starting inside a member, so the query gives true. A field
		// declaration or a whole Sub starts at type level and gives false.
		Assert.True(CodeDetails.Copyright_LorriVik_g3696("Dim total As Integer = 0\nFor i = 1 To 3\n  total += i\nNext\n"));
		Assert.False(CodeDetails.Copyright_LorriVik_g3696("Private count As Integer\n"));
		Assert.False(CodeDetails.Copyright_LorriVik_g3696("Sub Main()\nEnd Sub\n"));
	}

	[Fact]
	public void GlobalNamespaceLeavesTheRootNamespaceAndCancelStopsThePass()
	{
		// The root namespace is set only for this scan and is cleared in finally, so other tests
		// see an empty root.
		ProjectInfo.RootNamespace = "Root";
		try
		{
			// Size3 sits outside any Namespace, so it takes the root and becomes Root.Size3.
			// Namespace Global.Other places Point3 in Other, with no root in front.
			Scan("Structure Size3\nEnd Structure\nNamespace Global.Other\n  Structure Point3\n    Dim X As Integer\n  End Structure\nEnd Namespace\n", false);
		}
		finally
		{
			ProjectInfo.RootNamespace = "";
		}

		Assert.Equal("Other.Point3", TypeRegistry.FindType("Point3", 0).FullName);
		Assert.Equal("Root.Size3", TypeRegistry.FindType("Size3", 0).FullName);

		CodeDetails.Reset();
		App.Cancelled = true;
		try
		{
			// The pass runs directly with cancel already set. Afterwards the delegate it would
			// have recorded stays unknown, and the acquiring flag is off.
			CodeDetails._g3715("Delegate Sub Stopped()\n", AnalysisPass.TypesIndexersStaticsAndAssemblyBaseClassMembers, false, "", "");
		}
		finally
		{
			App.Cancelled = false;
		}

		Assert.False(CodeDetails.IsDelegate("Stopped", 0));
		Assert.False(ConversionState.IsAcquiringDetails);
	}
}

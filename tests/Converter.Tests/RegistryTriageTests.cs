using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>The registry-slice classes brought into the build: member rename rules, module member tables and module qualifiers.</summary>
public class RegistryTriageTests
{
	/// <summary>A rule with a qualifier renames the member only after that qualifier; one without renames it everywhere.</summary>
	[Fact]
	public void MemberReplacementsRenameMembersAfterTheirQualifier()
	{
		MemberReplacements.Clear();
		MemberReplacements.Add(new MemberReplacement("Form1", "Caption", "Text"));
		MemberReplacements.Add(new MemberReplacement("Controls(0)", "Tag", "Name"));
		string code = "Form1.Caption = Other.Caption + Controls(0).Tag + Controls.Tag";
		MemberReplacements.ApplyAll(ref code);
		MemberReplacements.Clear();
		Assert.Equal("Form1.Text = Other.Caption + Controls(0).Name + Controls.Tag", code);

		MemberReplacement everywhere = new MemberReplacement("", "Caption", "Text");
		string other = "a.Caption = Caption + Captions";
		everywhere.Apply(ref other);
		Assert.Equal("a.Text = Text + Captions", other);
	}

	/// <summary>A derived module takes over the public members of its base; a library module's members come from the assembly.</summary>
	[Fact]
	public void ModuleMemberRegistryFindsOwnInheritedAndLibraryMembers()
	{
		ModuleMemberRegistry.Reset();
		ModuleMemberRegistry.RegisterModule("Tools", false);
		ModuleMemberRegistry.AddMember("Total", "Tools", false, false, true, 2, 1, false, true);
		ModuleMemberRegistry.AddMember("Secret", "Tools", true, false, false, 0, 0, true, true);
		ModuleMemberRegistry.RegisterModule("MoreTools", false);
		ModuleMemberRegistry.InheritMembers("MoreTools", "Tools");
		List<string> inherited = ModuleMemberRegistry.FindMembers("", 0, "MoreTools").Select(m => m.Name).ToList();
		Assert.Equal(new[] { "Total" }, inherited);

		List<ModuleMember> library = ModuleMemberRegistry.FindMembers("Microsoft.VisualBasic", 0, "Strings");
		ModuleMemberRegistry.Reset();
		Assert.NotNull(library);
		ModuleMember left = library.First(m => m.Name == "Left");
		Assert.False(left.IsVariable);
		Assert.True(left.IsShared);
		Assert.Null(ModuleMemberRegistry.FindMembers("", 0, "NoSuchModule"));
	}

	/// <summary>A module's members and types get the module name before them, and lose it again.</summary>
	[Fact]
	public void ModuleQualifierQualifiesAndUnqualifiesModuleReferences()
	{
		List<ModuleMember> members = new List<ModuleMember> { new ModuleMember("Total", false, false, true, true, 2, 1, false, true), new ModuleMember("Count", true, false, false, false, 0, 0, false, true) };
		ModuleQualifier qualifier = new ModuleQualifier("", "Tools", false, members, new List<string> { "Item" }, "");
		string code = "x = Total(Count); Item z = new Item();";
		qualifier.QualifyReferences(ref code, false);
		Assert.Equal("x = Tools.Total(Tools.Count); Tools.Item z = new Tools.Item();", code);
		qualifier.UnqualifyReferences(ref code);
		Assert.Equal("x = Total(Count); Item z = new Item();", code);
	}

	/// <summary>System qualifiers go where the short name names no type of the code and no conflict was marked; the namespaces they named are returned.</summary>
	[Fact]
	public void QualifiedTypeSimplifierKeepsQualifiersThatAvoidAClash()
	{
		Chain.Scan("Public Class Convert\r\nEnd Class\r\n");
		QualifiedTypeSimplifier.ResetConflicts();
		string code = "x = System.Math.Abs(System.Convert.ToInt32(s)); System.Windows.Forms.MessageBox.Show(\"System.Math\");";
		Assert.True(QualifiedTypeSimplifier.RemoveQualifiers(ref code, out HashSet<string> namespaces));
		Assert.Equal("x = Math.Abs(System.Convert.ToInt32(s)); MessageBox.Show(\"System.Math\");", code);
		Assert.Equal(new[] { "System", "System.Windows.Forms" }, namespaces.OrderBy(n => n).ToArray());

		QualifiedTypeSimplifier.MarkConflict("Math");
		string kept = "y = System.Math.Max(a, b);";
		Assert.False(QualifiedTypeSimplifier.RemoveQualifiers(ref kept, out namespaces));
		QualifiedTypeSimplifier.ResetConflicts();
		Assert.Equal("y = System.Math.Max(a, b);", kept);
		Assert.Null(namespaces);
	}
}

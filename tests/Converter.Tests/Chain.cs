using System;
using System.CodeDom.Compiler;
using System.Linq;

namespace System.Runtime.CompilerServices
{
	/// <summary>Marks the test run's start-up method (net48 lacks the attribute).</summary>
	internal sealed class ModuleInitializerAttribute : Attribute { }
}

/// <summary>The snippet runner's chain step by step, as the tests run it, and what they read its C# with.</summary>
internal static class Chain
{
	/// <summary>The whole run stores its options in a folder of its own, never in the user's settings file.</summary>
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void UseOwnSettingsFolder() => InstantCSharp.UserSettingsV2.SettingsFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ConverterTests-" + System.Guid.NewGuid().ToString("N"));

	/// <summary>The five declaration-scan passes, in the order the runners call them.</summary>
	internal static void ScanPasses(string code, bool startInsideMember, string fileName)
	{
		foreach (AnalysisPass pass in new[] { AnalysisPass.TypesIndexersStaticsAndAssemblyBaseClassMembers, AnalysisPass.BaseClasses, AnalysisPass.Members, AnalysisPass.Fields, AnalysisPass.UserBaseClassMembers })
			CodeDetails._g3715(code, pass, startInsideMember, fileName, "");
	}

	/// <summary>The pre-pass on a fresh conversion state, reading Visual Basic comments.</summary>
	internal static string PrePass(string vb)
	{
		ConversionState.Reset();
		CodeDetails.Reset();
		App.Copyright_LorriVik_g1 = App._g7;
		return ConvertFile.RunCleanupPass(vb, out int errorPos, true, false, "");
	}

	/// <summary>The pre-pass and the declaration scan of the snippet runner: it registers what the code declares.</summary>
	internal static void Scan(string vb)
	{
		string code = PrePass(vb);
		ScanPasses(code, CodeDetails.Copyright_LorriVik_g3696(code), "");
	}

	/// <summary>The chain of ConversionRunner's RunConversion: pre-pass, the five scan passes, main pass, final pass.</summary>
	internal static string Convert(string vb)
	{
		string code = PrePass(vb);
		App.Copyright_LorriVik_g1 = App._g8;
		try
		{
			bool inMember = CodeDetails.Copyright_LorriVik_g3696(code);
			ScanPasses(code, inMember, "");
			code = LineConverter.MainPass(code, false, false, null, inMember, "");
			return LineConverter.FinalPass(code, out int bodyStart, "", false).TrimStart('\n', '\r').TrimEnd();
		}
		finally
		{
			// The other tests read code with the Visual Basic comment marker.
			App.Copyright_LorriVik_g1 = App._g7;
		}
	}

	/// <summary>The non-blank lines of the text, trimmed, joined by '\n'.</summary>
	internal static string Compact(string text) => string.Join("\n", text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));

	/// <summary>The errors (line: text) of compiling the C# source with the assemblies named.</summary>
	internal static string[] CompileErrors(string source, params string[] assemblies)
	{
		CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters(assemblies) { GenerateInMemory = true }, source);
		return results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.Line + ": " + e.ErrorText).ToArray();
	}
}

/// <summary>
/// Tests that convert through the runner on the calling thread, with the options they set stored in
/// a folder of their own that goes with the test.
/// </summary>
public abstract class SilentRunnerTests : IDisposable
{
	private readonly string settingsFolder = InstantCSharp.UserSettingsV2.SettingsFolder;
	protected readonly string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ConverterRunnerTests-" + Guid.NewGuid().ToString("N"));

	protected SilentRunnerTests()
	{
		InstantCSharp.UserSettingsV2.SettingsFolder = System.IO.Directory.CreateDirectory(folder).FullName;
		App.IsSilent = true;
	}

	public void Dispose()
	{
		App.IsSilent = false;
		// The runner leaves the converted code's comment marker current; other tests read Visual Basic.
		App.Copyright_LorriVik_g1 = App._g7;
		InstantCSharp.UserSettingsV2.SettingsFolder = settingsFolder;
		System.IO.Directory.Delete(folder, true);
	}
}

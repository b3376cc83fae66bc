/*
 * Rewrites Visual Basic "My" namespace references in a line of converted code into C# text, mostly
 * by direct replacement with framework members, and requires helper classes or adds conversion
 * notes where no direct equivalent is used. ConvertMyNamespaceReferences covers My.Application,
 * My.Resources, My.Computer, My.User and the web members. ConvertMySettingsReferences maps
 * settings access to Properties.Settings.@Default, or to defaultInstance inside the Settings type.
 * The other three methods work on the shared list of source lines: they comment out
 * settings-support blocks, or wrap the Settings class in a Properties namespace, changing later
 * lines and sometimes the caller's line index.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

/// <summary>
/// Contains helper subroutines called in the converted code.
/// </summary>
internal static class HelperSubsVBToCSharp
{
	/// <summary>
	/// Rewrites the line in place. Each My sub-namespace group is only processed when its prefix
	/// occurs, so lines without it skip those replacement passes.
	/// </summary>
	public static void ConvertMyNamespaceReferences(ref string code)
	{
	
		// A line with no dot cannot contain a qualified My reference, so it is left untouched.
		if (!(code.IndexOf('.') > -1))
			return;

		// avoid unnecessary processing: don't process if doesn't contain My. or My.Application.
		if ((StringHelper.IndexOfWord(code, "My.", 0, false, false) > -1))
		{

			if ((CodeSearch.IndexOf(code, "My.Application.") > -1))
			{
				// CommandLineArgs becomes a property of the ConversionHelper class, which is
				// marked as required so that it is emitted. Each occurrence is then rewritten by
				// IndexerConverter using "Item".
				if ((StringHelper.IndexOfText(code, "My.Application.CommandLineArgs", 0, false) > -1))
				{
					RequiredHelpers.Require(HelperClassType.ConversionHelper);
					string ArgsInvocation = HelperClassesVBToCSharp.ConversionHelperClassName + ".CommandLineArgs";
					code = StringHelper.ReplaceText(code, "My.Application.CommandLineArgs", ArgsInvocation, true, false, false);
				
					// MatchPos starts at -1 so the first search begins at 0. ConvertToIndexer
					// receives MatchPos by ref, and the next search starts one past its updated
					// value.
					int MatchPos = -1;
					while ((MatchPos = StringHelper.IndexOfText(code, ArgsInvocation, MatchPos + 1, true)) > -1)
					{
						// Cancellation is checked on every pass, so a cancelled run can return
						// with only some occurrences converted.
						if (App.Cancel)
							return;
					
						// The indexer insertion point is just past the matched text. For example,
						// a match at 4 with an invocation of length 30 gives 34.
						int InsertItemAt = MatchPos + ArgsInvocation.Length;
						IndexerConverter.ConvertToIndexer(ref code, ArgsInvocation, ref MatchPos, ref InsertItemAt, 1, 1, "Item", false, false, false, false, false);
					}
				}
			
				// ChangeCulture becomes an assignment ending in a constructor call, so the
				// original argument list becomes the CultureInfo argument. For example,
				// My.Application.ChangeCulture("fr-FR") becomes ...CurrentCulture = new
				// System.Globalization.CultureInfo("fr-FR").
				code = StringHelper.ReplaceText(code, "My.Application.ChangeCulture", "System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Application.ChangeUICulture", "System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Application.Culture", "System.Threading.Thread.CurrentThread.CurrentCulture", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Application.Deployment", "System.Deployment.Application.ApplicationDeployment.CurrentDeployment", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Application.DoEvents", "System.Windows.Forms.Application.DoEvents", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Application.Info.StackTrace", "System.Environment.StackTrace", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Application.Info.WorkingSet", "System.Environment.WorkingSet", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Application.IsNetworkDeployed", "System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Application.OpenForms", "System.Windows.Forms.Application.OpenForms", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Application.UICulture", "System.Threading.Thread.CurrentThread.CurrentUICulture", true, false, false);
			
				// Any My.Application member still present after the direct replacements needs a
				// MyApplication helper. It is only required when the My reference is being removed
				// or the project has no MyApplication. The partial variant is chosen when a
				// partial My.MyApplication type is registered.
				if ((StringHelper.IndexOfWord(code, "My.Application.", 0, false, false) > -1))
				{
					// NOTE: My.Application.Startup cannot be supported because there is no event that would fire before Main()
					if ((App.RemoveMyAppRef || !ProjectInfo.Instance.MyApplicationAvailable))
					{
						// check for partial MyApplication class
						if (TypeRegistry.Instance.HasPartialType("My.MyApplication"))
							RequiredHelpers.Require(HelperClassType.MyApplicationPartial);
						else
							RequiredHelpers.Require(HelperClassType.MyApplication);
					}
				}
				
				// Every remaining My.Application member is routed through
				// My.MyApplication.Application.
				code = StringHelper.ReplaceText(code, "My.Application.", "My.MyApplication.Application.", true, false, false);
			}
			if ((CodeSearch.IndexOf(code, "My.Resources.") > -1))
			{
				// The doubled My.Resources.Resources. form is replaced first. Otherwise the
				// general replacement below would produce Properties.Resources.Resources.
				code = StringHelper.ReplaceText(code, "My.Resources.Resources.", "Properties.Resources.", true, false, false);
				TypeRegistry.Instance.ConvertResourceReferences(ref code);
				code = StringHelper.ReplaceText(code, "My.Resources.", "Properties.Resources.", true, false, false);
			}
			if ((CodeSearch.IndexOf(code, "My.Computer.") > -1))
			{
				// The clipboard class depends on the project kind: WPF uses
				// System.Windows.Clipboard, and other projects use the Windows Forms one.
				if (ProjectKind.IsWpf)
					code = StringHelper.ReplaceText(code, "My.Computer.Clipboard.", "System.Windows.Clipboard.", true, false, false);
				else
					code = StringHelper.ReplaceText(code, "My.Computer.Clipboard.", "System.Windows.Forms.Clipboard.", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Computer.Clock.LocalTime", "System.DateTime.Now", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Computer.Clock.GmtTime", "System.DateTime.UtcNow", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Computer.Clock.TickCount", "System.Environment.TickCount", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Computer.Info.OSPlatform", "System.Environment.OSVersion.Platform.ToString()", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Computer.Info.OSVersion", "System.Environment.OSVersion.Version.ToString()", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Computer.Name", "System.Environment.MachineName", true, false, false);
				
				// OpenSerialPort becomes a constructor, so the call's arguments become SerialPort
				// constructor arguments.
				code = StringHelper.ReplaceText(code, "My.Computer.Ports.OpenSerialPort", "new System.IO.Ports.SerialPort", true, false, false);
				code = StringHelper.ReplaceText(code, "My.Computer.Registry.", "Microsoft.Win32.Registry.", true, false, false);

				code = StringHelper.ReplaceText(code, "My.Computer.Screen", "System.Windows.Forms.Screen.PrimaryScreen", true, false, false);

				// PlaySystemSound is only rewritten when the line matches it at position 0. The
				// call is rebuilt below behind the line's leading whitespace.
				if ((StringHelper.MatchesAt(code, 0, "My.Computer.Audio.PlaySystemSound(", true, true, true)))
				{
					// The call begins the line, so the first '(' is the call's own opening
					// parenthesis.
					int OpenPos = code.IndexOf('(');
					int ClosePos = Parentheses.FindClose(code, OpenPos);
					if ((ClosePos > -1))
					{
						string arg = Parentheses.Contents(code, OpenPos, ClosePos);
						// Only a single non-empty top-level argument is handled. Its last
						// qualified part is spliced between System.Media.SystemSounds. and
						// .Play(). Calls with several arguments are left as they are.
						if (arg.Length > 0 && StringHelper.SplitTopLevel(arg, ',', false).Length == 1)
						{
							string Remainder;
							// Remainder keeps whatever follows the closing parenthesis, such as a
							// semicolon or a trailing comment.
							if (ClosePos == code.Length - 1)
								Remainder = "";
							else
								Remainder = code.Substring(ClosePos + 1);

							string SystemSoundName = QualifiedNames.LastPart(arg, -1);
							code = StringHelper.LeadingWhitespace(code) + "System.Media.SystemSounds." + SystemSoundName + ".Play()" + Remainder;
						}
					}
				}
			
				// The MyComputer helper is required only when a My.Computer. reference survives
				// the replacements and the line has no My.Computer.FileSystem reference.
				if ((StringHelper.IndexOfWord(code, "My.Computer.", 0, false, false) > -1 && StringHelper.IndexOfWord(code, "My.Computer.FileSystem", 0, false, false) == -1))
					RequiredHelpers.Require(HelperClassType.MyComputer);
			}
			if ((CodeSearch.IndexOf(code, "My.User.") > -1))
			{
				code = StringHelper.ReplaceText(code, "My.User.CurrentPrincipal", "System.Threading.Thread.CurrentPrincipal", true, false, false);
				code = StringHelper.ReplaceText(code, "My.User.IsAuthenticated", "System.Threading.Thread.CurrentPrincipal.Identity.IsAuthenticated", true, false, false);
				code = StringHelper.ReplaceText(code, "My.User.IsInRole", "System.Threading.Thread.CurrentPrincipal.IsInRole", true, false, false);
				code = StringHelper.ReplaceText(code, "My.User.Name", "System.Threading.Thread.CurrentPrincipal.Identity.Name", true, false, false);
			}

			// These web replacements run for any line that passed the My. check, not just inside
			// one of the groups above.
			code = StringHelper.ReplaceText(code, "My.Request", "System.Web.HttpContext.Current.Request", true, false, false);
			code = StringHelper.ReplaceText(code, "My.Response", "System.Web.HttpContext.Current.Response", true, false, false);

			// My.Forms and My.WebServices are not translated; only a conversion note is recorded.
			if ((StringHelper.IndexOfText(code, "My.Forms", 0, false) > -1))
				ConversionNotes.AddNote(ConversionNoteMessage.ReferenceToVBMyForms);

			if ((StringHelper.IndexOfText(code, "My.WebServices", 0, false) > -1))
				ConversionNotes.AddNote(ConversionNoteMessage.ReferenceToVBMyWebServices);
		}

	}

	/// <summary>
	/// Needs both a dot and "Settings" in the line, because every form handled below contains both.
	/// </summary>
	public static void ConvertMySettingsReferences(ref string code)
	{

		if (!(code.IndexOf('.') > -1))
			return;

		if (!(CodeSearch.IndexOf(code, "Settings") > -1))
			return;

		// Inside the Settings type itself, settings access goes through its defaultInstance member
		// rather than through Properties.Settings.@Default.
		if (ContextTracker.Instance.CurrentTypeName() == "Settings")
		{
		// standard code (CodeMemberMethod, etc) so assume this default instance
			code = StringHelper.ReplaceText(code, "My.MySettingsProperty.Settings.", "defaultInstance.", true, false, false);
			code = StringHelper.ReplaceText(code, "My.Settings.", "defaultInstance.", true, false, false);
			code = StringHelper.ReplaceText(code, "My.MySettings.", "defaultInstance.", true, false, false);
			code = StringHelper.ReplaceWord(code, "MySettings.", "defaultInstance.", true);
			// This runs after the "MySettings." replacement, so only bare occurrences of the type
			// name are left to become Settings.
			code = StringHelper.ReplaceWord(code, "MySettings", "Settings", true); // Settings type name
			return;
		}
		else
		{
			// Default is escaped as @Default in the emitted C#. The longer MySettingsProperty form
			// is replaced before the general My.Settings form.
			code = StringHelper.ReplaceText(code, "My.MySettingsProperty.Settings.", "Properties.Settings.@Default.", true, false, false);
			code = StringHelper.ReplaceText(code, "My.Settings", "Properties.Settings.@Default", true, false, false);
			// Captured before My.MySettings is rewritten, and used below to decide whether a bare
			// MySettings. refers to the default instance.
			bool PartialTypesPresent = TypeRegistry.Instance.IsTypePresent("MySettings");
			code = StringHelper.ReplaceText(code, "My.MySettings", "Properties.Settings", true, false, false);

		// update MySettings.Default and MySettings (not My.MySettings) to Properties.Settings.Default/Properties.Settings when not part of a partial MySettings class or doesn't have a BaseClass.MySettings since must be a reference to My.MySettings since default instance
			int MatchPos = -1;
			// A match is replaced when no MySettings type is registered, or when it is
			// unqualified. MatchPos is then advanced past the inserted text. Unreplaced matches
			// are stepped over by the +1 in the next search.
			while ((MatchPos = StringHelper.IndexOfWord(code, "MySettings.", MatchPos + 1, false, false)) > -1)
			{
				if ((!PartialTypesPresent || QualifiedNames.IsUnqualified(code, MatchPos)))
				{
					code = StringHelper.ReplaceAt(code, MatchPos, "MySettings.".Length, "Properties.Settings.");
					MatchPos = MatchPos + "Properties.Settings.".Length;
				}
			}

			bool SettingsTypePresent = TypeRegistry.Instance.IsTypePresent("Settings");
			MatchPos = -1;
			// An unqualified Settings.@Default gets the Properties. prefix unless that prefix
			// already precedes it. Other matches are prefixed only when no Settings type is
			// registered.
			while ((MatchPos = StringHelper.IndexOfWord(code, "Settings.@Default", MatchPos + 1, false, false)) > -1)
			{
				if (QualifiedNames.IsUnqualified(code, MatchPos))
				{
					if (!StringHelper.EndsAt(code, MatchPos - 1, "Properties.", false, true, true))
					{
						code = StringHelper.ReplaceAt(code, MatchPos, "Settings.@Default".Length, "Properties.Settings.@Default");
						MatchPos = MatchPos + "Properties.Settings.@Default".Length;
					}
				}
				else if (!SettingsTypePresent) // Settings.Default typically always in converted code, unlike MySettings
				{
					code = StringHelper.ReplaceAt(code, MatchPos, "Settings.@Default".Length, "Properties.Settings.@Default");
					MatchPos = MatchPos + "Properties.Settings.@Default".Length;
				}
			}
		
		}
		
	// NOTE: don't need to handle My.MySettings.Save since for auto-saved My.MySettings it isn't allowed, and CS compiler gives error if save as regular app.setting since no setter supported in C#. 

		string SearchString = "Properties.Settings.@Default.PropertyValues";
		int InsertMatchPos = -1;
		// Each PropertyValues access is converted to indexer form using "Item", in the same way as
		// CommandLineArgs above.
		while ((InsertMatchPos = StringHelper.IndexOfText(code, SearchString, InsertMatchPos + 1, false)) > -1)
		{
			if (App.Cancel)
				return;
	
			int InsertPos = InsertMatchPos + SearchString.Length;
			IndexerConverter.ConvertToIndexer(ref code, SearchString, ref InsertMatchPos, ref InsertPos, 1, 1, "Item", false, false, false, false, false);
		}

	// check root-namespace-qualified references
		string BaseClassNameSpace = ProjectInfo.Instance.RootNamespace;
		if (BaseClassNameSpace.Length > 0)
		{
			string SearchStringFullName = BaseClassNameSpace + "." + "Properties.Settings.@Default.PropertyValues";
			InsertMatchPos = -1;
			while ((InsertMatchPos = StringHelper.IndexOfText(code, SearchStringFullName, InsertMatchPos + 1, false)) > -1)
			{
				if (App.Cancel)
					return;
	
				int InsertPos = InsertMatchPos + SearchStringFullName.Length;
				IndexerConverter.ConvertToIndexer(ref code, SearchStringFullName, ref InsertMatchPos, ref InsertPos, 1, 1, "Item", false, false, false, false, false);
			}
		}

	}

	/// <summary>
	/// Handles a "My" namespace declaration line. HandledDummyBlock is true only when a
	/// MySettingsProperty block was consumed.
	/// </summary>
	public static void ConvertMyNamespaceDeclaration(ref string code, ref string ConvertedLine, List<string> ParamArrayContext, ref int i, StringBuilder OptionalComment, out bool HandledDummyBlock)
	{

		HandledDummyBlock = false;
		if (ConvertedLine == "My")
		{ // treatment as class makes sub-class comments handling simpler
			// The decision depends on the next code line after i, which names the class declared
			// inside the namespace.
			int ClassNameLine = LineHelper.NextCodeLineIndex(ParamArrayContext, i + 1);
			if ((StringHelper.IndexOfWord(ParamArrayContext[ClassNameLine], "Class Settings", 0, false, false) > -1 || StringHelper.IndexOfWord(ParamArrayContext[ClassNameLine], "Class MySettings", 0, false, false) > -1))
			{
				// A My namespace holding the Settings or MySettings class is renamed to Properties
				// in both the converted line and the code.
				ConvertedLine = StringHelper.ReplaceText(ConvertedLine, "My", "Properties", false, false, false);
				ConvertedLine = StringHelper.ReplaceText(ConvertedLine, "My", "Properties", false, false, false);
				code = StringHelper.ReplaceText(code, "My", "Properties", false, false, false);
			}
			else
			{
			// NOTE: The block statement is repeated in the MySettingsProperty class with each setting. If first instance of My.Settings and second declaration is IsFilePhysicalSettings, just skip second. If first instance of IsFilePhysicalSettings then throw away and skip following instances.
				int BlockClosePos;
				// The whole block, through its end line, is appended to OptionalComment as
				// commented-out text with ".@" turned back into ".". Each source line is replaced
				// by "ignore", and i moves to the block end so that the caller resumes after it.
				if ((StringHelper.IndexOfWord(ParamArrayContext[ClassNameLine], "MySettingsProperty", 0, false, false) > -1) && BlockFinder.FindLine(ParamArrayContext, CodeLines.BlockEnd, SearchScope.Global, i, true, false, out BlockClosePos))
				{
					ConversionNotes.AppendNote(OptionalComment, ConversionNoteMessage.BlockWasOnlyRequiredToSupportMySettings);
					for (int LineIndex = i; LineIndex <= BlockClosePos; LineIndex++)
					{
						string ConvertedBlockLine = ParamArrayContext[LineIndex].Replace(".@", ".");
						ParamArrayContext[LineIndex] = "ignore";
						OptionalComment.Append("\r\n" + LineHelper.CommentOut(ConvertedBlockLine));
					}
					HandledDummyBlock = true;
					i = BlockClosePos;
				}
			}
		}
		else if (CodeSearch.IndexOf(ConvertedLine, "My.Resources") > -1)
		{ // Type "My" is used as base class for Resources, so can't convert My to another namespace name or the base class lost. 
			// Only the My.Resources prefix is renamed, because My itself serves as a base for
			// Resources.
			ConvertedLine = StringHelper.ReplaceText(ConvertedLine, "My.Resources", "Properties", false, false, false);
			code = StringHelper.ReplaceText(code, "My.Resources", "Properties", false, false, false);
		}

	}

	/// <summary>
	/// Returns false and changes nothing when no namespace end is found from line i.
	/// </summary>
	public static bool SkipMySettingsPropertyBlock(ref string code, List<string> ParamArrayContext, int i, bool NeedsNamespaceIndentation, ref bool IndentPresent, ref bool SkipUndeclaredMyVariables, ref string Prefix)
	{

		if (BlockFinder.FindLine(ParamArrayContext, CodeLines.NamespaceEnd, SearchScope.Global, i, true, false, out int BlockClosePos))
		{
			ConversionNotes.AddNote(ConversionNoteMessage.BlockWasOnlyRequiredToSupportMySettings);
			// The current line becomes the commented-out My namespace reference. When namespace
			// indentation is in use, the indent is removed first.
			code = App.MyNamespaceReference;
			if (NeedsNamespaceIndentation)
				code = StringHelper.ReplaceText(code, Formatting.Indent, "", false, false, true);

			code = LineHelper.CommentOut(code);

			// Unlike ConvertMyNamespaceDeclaration, the lines stay in the list and are commented
			// out in place rather than replaced with "ignore".
			for (int LineIndex = i; LineIndex <= BlockClosePos; LineIndex++)
			{
				string ConvertedBlockLine = ParamArrayContext[LineIndex];
				ConvertedBlockLine = ConvertedBlockLine.Replace(".@", ".");
				ConvertedBlockLine = LineHelper.CommentOut(ConvertedBlockLine);
				ParamArrayContext[LineIndex] = ConvertedBlockLine;
			}

			// Indentation, undeclared-My-variable skipping and the prefix are reset, because the
			// namespace they applied to has been commented out.
			IndentPresent = false;
			SkipUndeclaredMyVariables = false;
			if (Prefix.Length > 0)
				Prefix = "";
		
			return true; // always skip -- handled via backstop
		}
		return false;
	}

	/// <summary>
	/// Acts only for the Settings context when there is no current namespace or the current
	/// namespace is the root namespace. In that case it opens a Properties namespace in
	/// OptionalComment and records it in ContextTracker.
	/// </summary>
	public static void OpenSettingsNamespace(ref string code, string CurrentContext, StringBuilder OptionalComment, bool IndentPresent, List<string> ParamArrayContext, int i)
	{

		if (CurrentContext == "Settings")
		{
			if (ContextTracker.Instance.CurrentNamespace.Length == 0 || ContextTracker.Instance.CurrentNamespace == ProjectInfo.Instance.RootNamespace)
			{
				if (IndentPresent)
					OptionalComment.Append("\r\n" + Formatting.Indent + "namespace Properties\r\n" + Formatting.Indent + "{");
				else
					OptionalComment.Append("\r\nnamespace Properties\r\n{");
			
				ContextTracker.Instance.EnterNamespace("Properties");
				int IsPhysicalLineOnwards;
				// The closing line is inserted after the settings block end. That keeps the
				// indices from i through IsPhysicalLineOnwards unchanged for the indentation loop.
				if (BlockFinder.FindLine(ParamArrayContext, CodeLines.SettingsBlockEnd, SearchScope.Global, i + 1, true, false, out IsPhysicalLineOnwards))
				{
					ParamArrayContext.Insert(IsPhysicalLineOnwards + 1, CodeLines.BlockEnd); // end the namespace below IsFilePhysical, which must be last
					if (IndentPresent)
					{
						code = Formatting.Indent + code;
						// When indentation is present, the current line and every line up to the
						// settings block end get one extra indent level for the new namespace.
						for (int ContextIndex = i; ContextIndex <= IsPhysicalLineOnwards; ContextIndex++)
						{
							ParamArrayContext[ContextIndex] = Formatting.Indent + ParamArrayContext[ContextIndex];
						}
					}
				}
			}
		}

	}

}

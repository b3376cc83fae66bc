/*
 * Rewrites lines of converted code so that references to the My namespace (My.Application,
 * My.Resources, My.Computer, My.User, My.Settings and related names) point at framework types or
 * at generated helper classes. Registering helpers and notes happens as a side effect of these
 * rewrites. ConvertMyReferences and ConvertMySettingsReferences take one line by ref and edit it
 * in place through chains of replacements, with each longer pattern tried before the shorter
 * prefix it contains. The other methods work on the shared list of source lines. They rename My
 * namespace headers, comment out blocks that only supported settings, and wrap a Settings class in
 * a Properties namespace, which can insert lines and move the caller's line index.
 */
using System.Collections.Generic;
using System.Text;

internal class MyNamespaceConversion
{
    /// <summary>
    /// Two cheap checks return early, because a line with no dot or no "My." word cannot hold a
    /// reference. isSnippet only decides whether a My.Application helper class gets registered.
    /// </summary>
    public static void ConvertMyReferences(ref string line, bool isSnippet)
    {
		if (line.IndexOf('.') == -1)
			return;
		if (StringFunctions.IndexOfWord(line, "My.", 0, false, false) == -1)
			return;
		if (StringFunctions.IndexOfWord(line, "My.Application.", 0, false, false) > -1)
		{
			// CommandLineArgs is redirected to a property on the conversion helper class, which is
			// registered first. Each indexed use is then turned into an Item method call.
			if (StringFunctions.IndexOfText(line, "My.Application.CommandLineArgs", 0, false, false) > -1)
			{
				ProgrammerHelpers.AddHelper(ProgrammerHelper.ConversionHelper);
				string collectionName = HelperClasses.ConversionHelperClassName + ".CommandLineArgs";
				StringFunctions.ReplaceWord(ref line, "My.Application.CommandLineArgs", collectionName, true, false, false);
				int pos = -1;
				// pos starts at -1 so the first search begins at index 0. ConvertToMethodCall gets
				// pos and pos2 by ref, so it controls where the next search resumes.
				while ((pos = StringFunctions.IndexOfText(line, collectionName, pos + 1, false, true)) > -1)
				{
					// Cancellation is checked on every pass, and returning here leaves the line
					// partly converted.
					if (App.IsCancelled)
						return;
					int pos2 = pos + collectionName.Length;
					IndexerConversion.ConvertToMethodCall(ref line, collectionName, ref pos, ref pos2, 1, 1, "Item", false, false, false, false, false);
				}
			}
		    // ChangeCulture becomes an assignment prefix, so My.Application.ChangeCulture("fr-FR")
		    // becomes System.Threading.Thread.CurrentThread.CurrentCulture = new
		    // System.Globalization.CultureInfo("fr-FR").
		    StringFunctions.ReplaceWord(ref line, "My.Application.ChangeCulture", "System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Application.ChangeUICulture", "System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Application.Culture", "System.Threading.Thread.CurrentThread.CurrentCulture", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Application.Deployment", "System.Deployment.Application.ApplicationDeployment.CurrentDeployment", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Application.DoEvents", "System.Windows.Forms.Application.DoEvents", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Application.Info.StackTrace", "System.Environment.StackTrace", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Application.Info.WorkingSet", "System.Environment.WorkingSet", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Application.IsNetworkDeployed", "System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Application.OpenForms", "System.Windows.Forms.Application.OpenForms", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Application.UICulture", "System.Threading.Thread.CurrentThread.CurrentUICulture", true, false, false);

			// Any My.Application member not mapped above is still present here. A helper class is
			// registered only for project conversions or non-snippet input, and the partial
			// variant is chosen when the project already has a My.MyApplication type.
			if (StringFunctions.IndexOfWord(line, "My.Application.", 0, false, false) > -1)
			{
				if (ProjectContext.Instance.IsProjectConversion || !isSnippet)
				{
					if (TypeLookup.TypeExists("My.MyApplication"))
						ProgrammerHelpers.AddHelper(ProgrammerHelper.MyApplicationPartial);
					else
						ProgrammerHelpers.AddHelper(ProgrammerHelper.MyApplication);
				}
			}
		    // This replacement runs whether or not a helper was registered, and it redirects every
		    // remaining My.Application reference.
		    StringFunctions.ReplaceWord(ref line, "My.Application.", "My.MyApplication.Application.", true, false, false);
		}
		if (StringFunctions.IndexOfWord(line, "My.Resources.", 0, false, false) > -1)
		{
		    // The order matters: "My.Resources.Resources." goes first, then each known resource
		    // file name, then the bare prefix. For example, My.Resources.Resources.Logo becomes
		    // Properties.Resources.Logo, not Properties.Resources.Resources.Logo.
		    StringFunctions.ReplaceWord(ref line, "My.Resources.Resources.", "Properties.Resources.", true, false, false);
			foreach (string resourceFileName in ResourceFiles.FileNames)
				StringFunctions.ReplaceWord(ref line, "My.Resources." + resourceFileName, "Properties.Resources." + resourceFileName, true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Resources.", "Properties.Resources.", true, false, false);
		}
		if (StringFunctions.IndexOfWord(line, "My.Computer.", 0, false, false) > -1)
		{
			// The clipboard target depends on whether the project is WPF or Windows Forms.
			if (ConversionOptions.IsWpfProject)
				StringFunctions.ReplaceWord(ref line, "My.Computer.Clipboard.", "System.Windows.Clipboard.", true, false, false);
			else
				StringFunctions.ReplaceWord(ref line, "My.Computer.Clipboard.", "System.Windows.Forms.Clipboard.", true, false, false);
			
			StringFunctions.ReplaceWord(ref line, "My.Computer.Clock.LocalTime", "System.DateTime.Now", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Computer.Clock.GmtTime", "System.DateTime.UtcNow", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Computer.Clock.TickCount", "System.Environment.TickCount", true, false, false);
		    // OSPlatform and OSVersion are mapped to ToString() calls, so the result is text.
		    StringFunctions.ReplaceWord(ref line, "My.Computer.Info.OSPlatform", "System.Environment.OSVersion.Platform.ToString()", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Computer.Info.OSVersion", "System.Environment.OSVersion.Version.ToString()", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Computer.Name", "System.Environment.MachineName", true, false, false);
		    // OpenSerialPort becomes a constructor call, so its arguments pass straight to
		    // SerialPort.
		    StringFunctions.ReplaceWord(ref line, "My.Computer.Ports.OpenSerialPort", "new System.IO.Ports.SerialPort", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Computer.Registry.", "Microsoft.Win32.Registry.", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Computer.Screen", "System.Windows.Forms.Screen.PrimaryScreen", true, false, false);
		    
			// The rewrite happens only when the statement begins with the PlaySystemSound call and
			// its parentheses hold exactly one non-empty argument (one piece after splitting on
			// commas outside brackets). Leading whitespace is kept, and text after the closing
			// parenthesis is appended after .Play().
			if (TextSearch.StartsWithText(line.TrimStart(new char[] { }), "My.Computer.Audio.PlaySystemSound("))
			{
				// The first '(' in the line belongs to the call, since the line starts with the
				// call name.
				int openingParenPos = line.IndexOf('(');
				int closingParenPos = Brackets.FindClosingBracket(line, openingParenPos, BracketType.Round);
				if (closingParenPos > -1)
				{
					string soundType = Brackets.GetTextBetween(line, openingParenPos, closingParenPos).Trim();
					if (soundType.Length > 0 && StringFunctions.SplitOutsideBrackets(soundType, ',', false).Length == 1)
					{
						string postParenText;
						if (closingParenPos == line.Length - 1)
							postParenText = "";
						else
							postParenText = line.Substring(closingParenPos + 1);
						string systemSound = MyNamespaceHelpers.GetSystemSoundName(soundType);
						line = StringFunctions.GetLeadingWhitespace(line) + "System.Media.SystemSounds." + systemSound + ".Play()" + postParenText;
					}
				}
			}
			// Leftover My.Computer references need the helper class. No helper is added if the
			// line mentions My.Computer.FileSystem.
			if (StringFunctions.IndexOfWord(line, "My.Computer.", 0, false, false) > -1)
			{
				if (StringFunctions.IndexOfWord(line, "My.Computer.FileSystem", 0, false, false) == -1)
					ProgrammerHelpers.AddHelper(ProgrammerHelper.MyComputer);
			}

		}
		if (StringFunctions.IndexOfWord(line, "My.User.", 0, false, false) > -1)
		{
			StringFunctions.ReplaceWord(ref line, "My.User.CurrentPrincipal", "System.Threading.Thread.CurrentPrincipal", true, false, false);
			StringFunctions.ReplaceWord(ref line, "My.User.IsAuthenticated", "System.Threading.Thread.CurrentPrincipal.Identity.IsAuthenticated", true, false, false);
			StringFunctions.ReplaceWord(ref line, "My.User.IsInRole", "System.Threading.Thread.CurrentPrincipal.IsInRole", true, false, false);
			StringFunctions.ReplaceWord(ref line, "My.User.Name", "System.Threading.Thread.CurrentPrincipal.Identity.Name", true, false, false);
		}
		// My.Request and My.Response are replaced on every line, without a guard like the groups
		// above.
		StringFunctions.ReplaceWord(ref line, "My.Request", "System.Web.HttpContext.Current.Request", true, false, false);
		StringFunctions.ReplaceWord(ref line, "My.Response", "System.Web.HttpContext.Current.Response", true, false, false);
		
		// My.Forms and My.WebServices are not rewritten; only a conversion note is recorded.
		if (StringFunctions.IndexOfText(line, "My.Forms", 0, false, false) > -1)
			NoteWriter.AddNote(ConversionNote.ReferenceToVBMyForms);
		if (StringFunctions.IndexOfText(line, "My.WebServices", 0, false, false) > -1)
			NoteWriter.AddNote(ConversionNote.ReferenceToVBMyWebServices);
	}
	
	/// <summary>
	/// Inside the Settings class itself, settings references become defaultInstance and the
	/// MySettings name becomes Settings. Everywhere else they are routed to
	/// Properties.Settings.@Default.
	/// </summary>
	public static void ConvertMySettingsReferences(ref string line, string currentClassName, string rootNamespace)
	{
		if (line.IndexOf('.') == -1)
			return;
		
		// Both capitalisations are checked, and a line with neither one is left untouched.
		if (TextSearch.Find(line, "Settings") == -1 && TextSearch.Find(line, "settings") == -1)
			return;
			
		if (currentClassName == "Settings")
		{
		    StringFunctions.ReplaceWord(ref line, "My.MySettingsProperty.Settings.", "defaultInstance.", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.Settings.", "defaultInstance.", true, false, false);
		    StringFunctions.ReplaceWord(ref line, "My.MySettings.", "defaultInstance.", true, false, false);
		    // "MySettings." is replaced before the bare "MySettings", so member access becomes
		    // defaultInstance rather than Settings.
		    StringFunctions.ReplaceText(ref line, "MySettings.", "defaultInstance.", true, false, false);
		    StringFunctions.ReplaceText(ref line, "MySettings", "Settings", true, false, false);
		    return;
		}

	    StringFunctions.ReplaceWord(ref line, "My.MySettingsProperty.Settings.", "Properties.Settings.@Default.", true, false, false);
	    StringFunctions.ReplaceWord(ref line, "My.Settings", "Properties.Settings.@Default", true, false, false);
	    StringFunctions.ReplaceWord(ref line, "My.MySettings.@Default", "Properties.Settings.@Default", true, false, false);
		    
		// If the project defines its own MySettings, only unqualified uses are rewritten;
		// otherwise every use is. After each replacement, pos moves past the inserted text so the
		// search does not match it again.
		bool isSettingsDifferent = UserTypes.IsDefined("MySettings");
		int pos = -1;
		while ((pos = StringFunctions.IndexOfWord(line, "MySettings.@Default", pos + 1, false, false)) > -1)
		{
			if (!isSettingsDifferent || MyNamespaceHelpers.IsUnqualifiedReference(line, pos))
			{
				StringFunctions.ReplaceAt(ref line, pos, "MySettings.@Default".Length, "Properties.Settings.@Default");
				pos = pos + "Properties.Settings.@Default".Length;
			}
		}
		// Unqualified Settings.@Default is rewritten unless "Properties." already comes just
		// before it. Qualified uses are rewritten only when the project defines no Settings type.
		bool isMySettingsDifferent = UserTypes.IsDefined("Settings");
		pos = -1;
		while ((pos = StringFunctions.IndexOfWord(line, "Settings.@Default", pos + 1, false, false)) > -1)
		{
			if (MyNamespaceHelpers.IsUnqualifiedReference(line, pos))
			{
				if ( ! TextSearch.EndsWithText(line.Substring(0, pos), "Properties."))
				{
					StringFunctions.ReplaceAt(ref line, pos, "Settings.@Default".Length, "Properties.Settings.@Default");
					pos = pos + "Properties.Settings.@Default".Length;
				}
			}
			else
			{
				if ( ! isMySettingsDifferent)
				{
					StringFunctions.ReplaceAt(ref line, pos, "Settings.@Default".Length, "Properties.Settings.@Default");
					pos = pos + "Properties.Settings.@Default".Length;
				}
			}
		}

		// After the renames, each PropertyValues indexer on the settings object becomes an Item
		// method call. This is done first for the bare form, then for the form prefixed with the
		// root namespace.
		pos = -1;
		while ((pos = StringFunctions.IndexOfText(line, "Properties.Settings.@Default.PropertyValues", pos + 1, false, false)) > -1)
		{
			if (App.IsCancelled)
				return;
			int pos2 = pos + "Properties.Settings.@Default.PropertyValues".Length;
			IndexerConversion.ConvertToMethodCall(ref line, "Properties.Settings.@Default.PropertyValues", ref pos, ref pos2, 1, 1, "Item", false, false, false, false, false);
		}
		// This is skipped for an empty root namespace, since the pattern would then start with a
		// dot.
		if (rootNamespace.Length > 0)
		{
			pos = -1;
			while ((pos = StringFunctions.IndexOfText(line, rootNamespace + ".Properties.Settings.@Default.PropertyValues", pos + 1, false, false)) > -1)
			{
				if (App.IsCancelled)
					return;
				int pos2 = pos + (rootNamespace + ".Properties.Settings.@Default.PropertyValues").Length;
				IndexerConversion.ConvertToMethodCall(ref line, rootNamespace + ".Properties.Settings.@Default.PropertyValues", ref pos, ref pos2, 1, 1, "Item", false, false, false, false, false);
			}
		}
	}
	
	/// <summary>
	/// Only a namespace named My, or one containing My.Resources, is changed. For My, the next code
	/// line decides the outcome. A Settings or MySettings class renames the namespace to
	/// Properties. A MySettingsProperty block with a matching End Namespace is copied to the output
	/// as commented text after a note, and then the method returns with blockCommentedOut set.
	/// </summary>
	public static void ConvertMyNamespaceHeader(ref string line, ref string namespaceName, List<string> lines, ref int lineIndex, StringBuilder output, out bool blockCommentedOut)
	{
	    blockCommentedOut = false;
		if (namespaceName == "My")
		{
		    int nPos = LineFunctions.GetNextCodeLineIndex(lines, lineIndex + 1);
			    
			if (StringFunctions.IndexOfWord(lines[nPos], "Class Settings", 0, false, false) > -1 ||
				StringFunctions.IndexOfWord(lines[nPos], "Class MySettings", 0, false, false) > -1)
			{
				StringFunctions.ReplaceWord(ref namespaceName, "My", "Properties", false, false, false);
				StringFunctions.ReplaceWord(ref namespaceName, "My", "Properties", false, false, false);
				StringFunctions.ReplaceWord(ref line, "My", "Properties", false, false, false);
				return;
			}
			
			int nEnd;
			if (StringFunctions.IndexOfWord(lines[nPos], "MySettingsProperty", 0, false, false) > -1 && BlockSearch.FindBlockEnd(lines, "End Namespace", Scope.Global, lineIndex, true, false, out nEnd, ""))
			{
				NoteWriter.AppendNote(output, ConversionNote.BlockWasOnlyRequiredToSupportMySettings);
				for (int i = lineIndex; i <= nEnd; i++)
				{
					// ".@" is collapsed to ".", so Settings.@Default reads Settings.Default in the
					// commented copy. The source line is then overwritten with the "ignore"
					// marker.
					string currentLine = lines[i].Replace(".@", ".");
					lines[i] = "ignore";
					output.Append(StringFunctions.NewLine + LineFunctions.CommentOut(currentLine));
				}

			    blockCommentedOut = true;

				// lineIndex is moved to the block's last line, handing the caller the position
				// where the consumed block ends.
				lineIndex = nEnd;
			    return;
			}
		}
		else if (StringFunctions.IndexOfWord(namespaceName, "My.Resources", 0, false, false) > -1)
		{
			// For example, the namespace name My.Resources becomes Properties.
			StringFunctions.ReplaceWord(ref namespaceName, "My.Resources", "Properties", false, false, false);
			StringFunctions.ReplaceWord(ref line, "My.Resources", "Properties", false, false, false);
		}
	}
	
	/// <summary>
	/// Returns false and changes nothing if no End Module is found. Otherwise the current line is
	/// replaced by the note text, with one indent removed when namespaces are indented, and
	/// commented out. Every line from lineIndex through End Module is commented out in place with
	/// ".@" collapsed to ".". The caller's module state is reset, and the method returns true.
	/// </summary>
	public static bool CommentOutMySettingsModule(ref string line, List<string> lines, int lineIndex, bool indentNamespace, ref bool inModule, ref bool inSettingsBlock, ref string moduleName)
	{
		int nEnd;
		
	    if (BlockSearch.FindBlockEnd(lines, "End Module", Scope.Global, lineIndex, true, false, out nEnd, ""))
		{
			NoteWriter.AddNote(ConversionNote.BlockWasOnlyRequiredToSupportMySettings);
			line = NoteWriter.LastNote;
			if (indentNamespace)
				StringFunctions.ReplaceWord(ref line, Indentation.Indent, "", false, false, false);
			line = LineFunctions.CommentOut(line);
			for (int pos = lineIndex; pos <= nEnd; pos++)
			{
				string sLine = lines[pos];
				sLine = sLine.Replace(".@", ".");
				sLine = LineFunctions.CommentOut(sLine);
				lines[pos] = sLine;
			}
			
			inModule = false;
			inSettingsBlock = false;
			if (moduleName.Length > 0)
				moduleName = "";
			
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// This acts only on a class named Settings that sits in no namespace or in the root namespace.
	/// It writes the opening of namespace Properties to the output right away and registers that
	/// namespace. It then inserts "End Namespace" just after the class's End Class line.
	/// </summary>
	public static void WrapSettingsClassInNamespace(ref string line, string className, string currentNamespace, string rootNamespace, StringBuilder output, bool indentNamespace, List<string> lines, int lineIndex)
	{
		if (className == "Settings")
		{
			if (currentNamespace.Length == 0 || currentNamespace == rootNamespace)
			{
				if (indentNamespace)
					output.Append(StringFunctions.NewLine + Indentation.Indent + "namespace Properties" + StringFunctions.NewLine + Indentation.Indent + "{");
				else
					output.Append(StringFunctions.NewLine + "namespace Properties" + StringFunctions.NewLine + "{");
				
				ProjectContext.Instance.AddNamespace("Properties");
				
				int nEnd;
				if (BlockSearch.FindBlockEnd(lines, VBKeywords.EndClass, Scope.Global, lineIndex + 1, true, false, out nEnd, ""))
				{
					// Inserting after nEnd keeps the indices lineIndex through nEnd valid for the
					// indent loop below.
					lines.Insert(nEnd + 1, "End Namespace");
					
					if (indentNamespace)
					{
						// When namespaces are indented, the current line and every line through
						// End Class gain one extra indent level.
						line = Indentation.Indent + line;
						for (int pos = lineIndex; pos <= nEnd; pos++)
							lines[pos] = Indentation.Indent + lines[pos];
					}
				}
			}
		}
	}
}

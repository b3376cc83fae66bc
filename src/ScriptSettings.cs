using System;
using System.Collections.Generic;

/// <summary>
/// The script references that ScriptReferences lists and ReferenceEditor changes, kept in the
/// settings store one path a line. This program runs no scripts, so nothing else reads them.
/// </summary>
internal static class ScriptSettings
{
	private const string ReferencesKey = "Script References";

	public static List<string> References
	{
		get { return new List<string>(OptionStore.GetOptionValue(ReferencesKey, "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)); }
		set { OptionStore.SetOptionValue(ReferencesKey, string.Join("\n", value)); }
	}
}

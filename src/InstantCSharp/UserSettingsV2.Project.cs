using System;
using System.IO;

namespace InstantCSharp
{
	/// <summary>
	/// What the project conversion keeps in the settings: the history of converted projects and
	/// the assemblies resolved for a project (or "lastused").
	/// </summary>
	public static partial class UserSettingsV2
	{
		/// <summary>The history category of project conversions.</summary>
		public const string ProjectConversionHistory = "Project conversions";

		private static DateTime projectConversionStart;

		/// <summary>Notes the time a project conversion starts; its history entry carries it.</summary>
		public static void _g2430()
		{
			projectConversionStart = DateTime.Now;
		}

		/// <summary>
		/// Adds the project conversion that started at the last _g2430 to the history: the source
		/// and destination projects with the C# code lines written and the WARNING and TODO
		/// comments among them.
		/// </summary>
		public static void _g2474(string projectFilename, string destinationProjectFilename, int codeLines, int warnings, int toDos)
		{
			AddHistoryItem(ProjectConversionHistory, projectFilename + " -> " + destinationProjectFilename + " (" + codeLines + " lines, " + warnings + " warnings, " + toDos + " to-dos)", projectConversionStart.Hour, projectConversionStart.Minute, projectConversionStart.Second);
			Save();
		}

		/// <summary>Where the assembly of the given name was resolved for the project (or "lastused"), or "".</summary>
		public static string GetResolvedAssembly(string file, string name)
		{
			if (settings.AssemblyEntries.TryGetValue(file, out var entries))
				foreach (AssemblyEntry entry in entries)
					if (string.Equals(entry.Name, name, StringComparison.OrdinalIgnoreCase) && File.Exists(entry.Location))
						return entry.Location;
			return "";
		}
	}
}

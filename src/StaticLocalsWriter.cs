using System.Collections.Generic;
using System.Text;

/// <summary>Writes the fields that stand for Visual Basic Static locals.</summary>
internal static class StaticLocalsWriter
{
	/// <summary>One line per field, each wrapped in the directives its local stood in.</summary>
	public static string Write(List<StaticLocal> staticLocals)
	{
		StringBuilder text = new StringBuilder();
		foreach (StaticLocal local in staticLocals)
		{
			List<string> directives = local.Context == null ? new List<string>() : local.Context.OpenDirectives;
			foreach (string directive in directives)
			{
				text.Append("\r\n" + directive.Trim());
			}
			text.Append("\r\n" + local.Line);
			for (int i = 0; i < directives.Count; i++)
			{
				text.Append("\r\n#endif");
			}
		}
		return text.ToString();
	}
}

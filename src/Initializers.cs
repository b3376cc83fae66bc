using System.Collections.Generic;
using System.Text;

/// <summary>
/// What the conversion writes into constructors and at the end of types: the event wireups of
/// Handles clauses (through the wireup rewriter _g2086) and the initializations of instance
/// fields that C# cannot write as field initializers. Flags in comments mark the places; the final
/// pass replaces them.
/// </summary>
internal static class Initializers
{
	/// <summary>The types whose constructors call the initialization method.</summary>
	private static readonly HashSet<string> initializationCallers = new HashSet<string>();

	private static int eventNumber;

	/// <summary>The flag of a constructor the conversion wrote.</summary>
	public static string ConstructorFlag => _g2086._g2088;

	/// <summary>The flag of a static constructor.</summary>
	public static string StaticConstructorFlag => _g2086._g2089;

	/// <summary>The flag of a page's OnInit override.</summary>
	public static string OnInitFlag => _g2086._g2091;

	/// <summary>The flag of the closing brace of a type.</summary>
	public static string TypeFlag => _g2086._g2092;

	/// <summary>The method that runs the instance field initializations.</summary>
	public static string InitMethodName => Format.InitializeInstanceDataName;

	/// <summary>A new conversion starts.</summary>
	public static void Reset()
	{
		initializationCallers.Clear();
		eventNumber = 0;
	}

	/// <summary>Records the wireups of a method's Handles clause (handledEvents, "this.Load, Button1.Click") for its type, but for the events of WithEvents fields wired by the fields' properties.</summary>
	public static void RegisterHandler(string line, LineConverter.ConversionState state, string handledEvents, DirectiveTracker directives)
	{
		// Events of a WithEvents field whose handlers its property wires are not wired again.
		List<string> events = new List<string>();
		foreach (string handledEvent in StringTools.Split(handledEvents, ',', true))
		{
			int lastDot = handledEvent.LastIndexOf('.');
			string source = lastDot > -1 ? handledEvent.Substring(0, lastDot) : "";
			bool ownEvent = source.Length == 0 || source == "this" || source == "base";
			if (handledEvent.Length > 0 && (ownEvent || !Options.Conversion.HandlesWithEvents(source)))
				events.Add(handledEvent);
		}
		if (events.Count == 0)
			return;
		handledEvents = string.Join(", ", events.ToArray());
		string firstEvent = events[0];
		int dot = firstEvent.LastIndexOf('.');
		string objectName = dot > -1 ? firstEvent.Substring(0, dot) : "";
		_g914 location = new _g914();
		if (directives != null && directives.OpenDirectives.Count > 0)
			location.Condition = directives.OpenDirectives[directives.OpenDirectives.Count - 1].Substring("#if".Length).Trim();
		_g2086._g2087(objectName, state.Method.Name, false, handledEvents, new List<string>(), ref eventNumber, state.Method.Name, TypeContext.Instance.TypeKey, "", location);
	}

	/// <summary>The "field = value" initializations of instance fields of the type (full name key) that run in its constructors.</summary>
	public static List<string> InstanceInitializations(string typeKey)
	{
		return typeKey.Length == 0 ? new List<string>() : SymbolTable.Current.ConstructorInitializationsOf(Tokenizer.LastSegment(typeKey, -1));
	}

	/// <summary>Shared fields keep their initializers (C# runs them as Visual Basic does), so none moves to a static constructor.</summary>
	public static List<string> StaticInitializations(string typeKey)
	{
		return new List<string>();
	}

	/// <summary>
	/// The initialization method the type gets: its initializations, when its own constructors
	/// call the method (a constructor the conversion writes takes them inline).
	/// </summary>
	public static List<string> InstanceMembers(string typeKey)
	{
		TypeDetail type = TypeRegistry.FindType(typeKey, 0);
		bool called = initializationCallers.Contains(typeKey) || type != null && type.ConstructorCount > 0;
		return called ? InstanceInitializations(typeKey) : new List<string>();
	}

	/// <summary>The constructors of the type call the initialization method.</summary>
	public static void CallInitializationMethod(string typeKey)
	{
		initializationCallers.Add(typeKey);
	}

	/// <summary>
	/// A line of the final pass with a comment: a flag in the comment places what belongs there.
	/// Before the closing brace of a constructor the conversion wrote, the instance
	/// initializations; before the closing brace of a type, its initialization method; then the
	/// event wireups.
	/// </summary>
	public static void HandleComment(string line, StringBuilder output, ref string comment)
	{
		string indent = StringTools.GetLeadingWhiteSpace(line);
		int flag = comment.IndexOf("DorbevoTempFlag_" + ConstructorFlag, System.StringComparison.Ordinal);
		if (flag > -1)
		{
			string typeKey = comment.Substring(flag + "DorbevoTempFlag_".Length + ConstructorFlag.Length);
			foreach (string initialization in InstanceInitializations(typeKey))
				output.Append("\r\n" + indent + Format.Indent + initialization.TrimEnd(';') + ";");
		}
		flag = comment.IndexOf("DorbevoTempFlag_" + TypeFlag, System.StringComparison.Ordinal);
		if (flag > -1)
			AppendInstance(comment.Substring(flag + "DorbevoTempFlag_".Length + TypeFlag.Length), output, indent);
		_g2086.Copyright_LorriVik_g2095(line, output, ref comment);
	}

	/// <summary>Writes the initialization method of the type and its flag field, when its constructors call it.</summary>
	public static void AppendInstance(string typeKey, StringBuilder output, string indent)
	{
		List<string> initializations = InstanceMembers(typeKey);
		if (initializations.Count == 0)
			return;
		output.Append("\r\n\r\n" + indent + Format.Indent + "private bool " + LineConverter.InstanceDataFlagName + " = false;");
		output.Append("\r\n" + indent + Format.Indent + "private void " + InitMethodName + "()");
		output.Append("\r\n" + indent + Format.Indent + "{");
		foreach (string initialization in initializations)
			output.Append("\r\n" + indent + Format.Indent + Format.Indent + initialization.TrimEnd(';') + ";");
		output.Append("\r\n" + indent + Format.Indent + "}");
		initializationCallers.Remove(typeKey);
	}

	/// <summary>Writes the static initializations of the type into its static constructor.</summary>
	public static void AppendStatic(string typeKey, StringBuilder output, string indent)
	{
		foreach (string initialization in StaticInitializations(typeKey))
			output.Append("\r\n" + indent + initialization.TrimEnd(';') + ";");
	}
}

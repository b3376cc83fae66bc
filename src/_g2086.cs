using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Holds no state of its own; the wireup collections and option flags it reads live in _g2478,
/// _g2051, _g2448 and _g854.
/// </summary>
internal static class _g2086
{
	/// <summary>
	/// Records the event wireups for the handler method <paramref name="handlerMethod"/> for each event named in <paramref name="eventList"/>,
	/// either as a strict delegate subscription or as a plain subscription that is written later.
	/// </summary>
	public static void _g2087(string objectName, string handlerMethod, bool isInitializeComponentEvent, string eventList, List<string> args, ref int eventNumber, string methodName, string className, string extensionGroup, _g914 line)
	{
		foreach (string part in _g1454._g1489(eventList, ',', false))
		{
			// Parts are trimmed and empty ones skipped, so a list such as "a, ,b" or one with a
			// trailing comma never yields an empty wireup.
			string eventName = part.Trim();
			if (eventName.Length > 0)
			{
				// A PAGE_LOAD handler bound to BASE.LOAD, as matched by the helper, is subscribed
				// to this.Load instead.
				if (_g1454.Copyright_LorriVik_g1465(handlerMethod, "PAGE_LOAD") && _g1454.Copyright_LorriVik_g1465(eventName, "BASE.LOAD"))
					eventName = "this.Load";
				var wireup = eventName + " += " + handlerMethod + ";";
				if (_g1851._g1858(wireup))
				{
					_g2478.Copyright_LorriVik_g2495(wireup, line);
					continue;
				}
				// An own event has exactly one '.' and starts with this. or base.; for example,
				// "this.Load" gives true, while "this.Button1.Click" has two dots and gives false.
				var isOwnEvent = _g1454._g1504(eventName, '.', false) == 1 && (_g1444._g1448(eventName, Keywords.This + ".") || _g1444._g1448(eventName, Keywords.Base + "."));
				string fieldName;
				// For "this.Button1.Click", fieldName is _g653 applied to "Button1.Click"; an own
				// event has no field, so it gets "".
				if (isOwnEvent)
					fieldName = "";
				else if (_g1444._g1448(eventName, Keywords.This + "."))
					fieldName = Copyright_LorriVik_g645._g653(eventName.Substring(Keywords.This.Length + 1));
				else if (_g1444._g1448(eventName, Keywords.Base + "."))
					fieldName = Copyright_LorriVik_g645._g653(eventName.Substring(Keywords.Base.Length + 1));
				else
					fieldName = Copyright_LorriVik_g645._g653(eventName);
				bool useStyle;
				// The typed-delegate route needs _g2506 on and _g2051._g2054 off; own events
				// always take it, and other events take it only when _g2507 accepts their field.
				if (_g2478._g2506)
					if (_g2051._g2054)
						useStyle = false;
					else if (isOwnEvent)
						useStyle = true;
					else
						useStyle = _g2478._g2507(fieldName);
				else
					useStyle = false;
				if (useStyle)
				{
					// --- A control/component being defined/declared in the class.
					var delegateType = _g1851._g1908(true, objectName, handlerMethod, eventName);
					// If no delegate type is found, nothing is recorded, yet the continue below
					// still skips the later routes.
					if (delegateType.Length > 0)
					{
						// --- Strict conversion.
						var statement = eventName + " += " + Keywords.New + " " + delegateType + "(" + handlerMethod + ");";
						_g2478._g2494(statement, line);
					}
					continue;
				}
				if (_g2051._g2053)
				{
					// --- Delegate Style conversion.
					if (isOwnEvent)
						useStyle = false;
					else if ((!_g2051.Copyright_LorriVik_g2055) && _g2478._g2504(fieldName))
						useStyle = false;
					else
						useStyle = true;
				}
				else
					useStyle = false;
				if (useStyle)
				{
					// A field accepted by _g2505 is not recorded here; any other field gets a
					// conversion note and is recorded as the plain statement.
					if (!_g2478.Copyright_LorriVik_g2505(fieldName))
					{
						_g716._g732(ConversionNote.StrictHandlesConversionOnlyAppliesToFieldsDeclaredInSameClass);
						_g2478._g2493(wireup, isInitializeComponentEvent, line);
					}
					continue;
				}
				// This is the fallback when neither option route applies;
				// isInitializeComponentEvent is passed on with the statement.
				_g2478._g2493(wireup, isInitializeComponentEvent, line);
			}
		}
	}
	/// <summary>
	/// ":InstanceConstructor:"
	/// </summary>
	public static string _g2088
	{
		// Each marker follows the flag prefix, and the text after prefix plus marker is read back
		// as the key. For that reason no marker may be a prefix of another.
		get
		{
			return ":InstanceConstructor:";
		}
	}
	/// <summary>
	/// ":StaticConstructor:"
	/// </summary>
	public static string _g2089
	{
		get
		{
			return ":StaticConstructor:";
		}
	}
	/// <summary>
	/// ":InitializeComponent:"
	/// </summary>
	public static string Copyright_LorriVik_g2090
	{
		get
		{
			return ":InitializeComponent:";
		}
	}
	/// <summary>
	/// ":Page_Init:"
	/// </summary>
	public static string _g2091
	{
		get
		{
			return ":Page_Init:";
		}
	}
	/// <summary>
	/// ":EndClass:"
	/// </summary>
	public static string _g2092
	{
		get
		{
			return ":EndClass:";
		}
	}
	/// <summary>
	/// "SubscribeToEvents"
	/// </summary>
	public static string _g2093
	{
		get
		{
			// The same name is used both for the generated method in _g2096 and for its call in
			// the constructor, so the two always match.
			return "SubscribeToEvents";
		}
	}
	/// <summary>
	/// "SubscribeToPageInitEvent"
	/// </summary>
	private static string SubscribeToPageInitEventName
	{
		get
		{
			return "SubscribeToPageInitEvent";
		}
	}
	/// <summary>
	/// Inserts a flag into a constructor, the InitializeComponent method or the Page_Init method so that the
	/// collected event wireups can later be written at that position.
	/// </summary>
	public static void _g2094(StringBuilder output, _g2133 method)
	{
		// When _g1979 is set, only the static-constructor flag can be added, and only if the name
		// equals _g854._g897().
		if (method._g2134._g1979)
		{
			if (method._g2134._g1823 == _g854._g897())
			{
				// _g854._g904 is appended after the marker and is later read back as the class
				// key.
				var flag = "DorbevoTempFlag_" + _g2089 + _g854._g904;
				output.Append(" " + App._g16 + flag);
			}
			return;
		}
		// The InitializeComponent and Page_Init/OnInit flags exclude each other; _g2506 decides
		// which one is considered.
		if (_g2478._g2506)
		{
			if (_g1454.Copyright_LorriVik_g1465(method._g2134._g1823, "InitializeComponent"))
			{
				var flag = "DorbevoTempFlag_" + Copyright_LorriVik_g2090 + _g854._g904;
				output.Append(" " + App._g16 + flag);
			}
		}
		else if (_g2448._g2467)
		{
			if (_g1454.Copyright_LorriVik_g1465(method._g2134._g1823, "Page_Init") || _g1454.Copyright_LorriVik_g1465(method._g2134._g1823, "OnInit"))
			{
				string flag = "DorbevoTempFlag_" + _g2091 + _g854._g904;
				output.Append(" " + App._g16 + flag);
			}
		}
		// The instance-constructor flag may follow one added above, so a single method can carry
		// two flags.
		if (method._g2134._g1823 == _g854._g897())
		{
			var flag = "DorbevoTempFlag_" + _g2088 + _g854._g904;
			output.Append(" " + App._g16 + flag);
		}
	}
	/// <summary>
	/// Replaces the flags inserted into the code by the event wireups or method calls collected for them.
	/// </summary>
	public static void Copyright_LorriVik_g2095(string currentLine, StringBuilder output, ref string code)
	{
		// --- Find first flag in code.
		int endClassIndex = _g1444._g1451(code, "DorbevoTempFlag_" + _g2092);
		string endClassKey;
		// The end-class flag is checked first and returns at once, so no other flag on that line
		// is handled.
		if (endClassIndex > -1)
		{
			// --- End Class found.
			endClassKey = code.Substring(endClassIndex + "DorbevoTempFlag_".Length + _g2092.Length);
			_g2096(endClassKey, output, _g1454._g1461(currentLine));
			// Everything from the flag on is cut, then a trailing App._g16 token and whitespace; a
			// line left holding only that token becomes empty, and a flag at position 0 empties
			// the line.
			if (endClassIndex > 0)
			{
				code = code.Substring(0, endClassIndex).TrimEnd();
				if (_g1444._g1449(code, App._g16))
					code = code.Substring(0, code.Length - App._g16.Length).TrimEnd();
				if (code.Trim().Length == 0 || code.Trim() == App._g16)
					code = "";
			}
			else
				code = "";
			return;
		}
		// --- Designer InitializeComponent.
		int initializeIndex = _g1444._g1451(code, "DorbevoTempFlag_" + Copyright_LorriVik_g2090);
		string classKey;
		List<_g1666> wireups;
		// This branch does not return, and the later searches run on the shortened code, so only
		// flags placed before this one can still be found.
		if (initializeIndex > -1)
		{
			classKey = code.Substring(initializeIndex + "DorbevoTempFlag_".Length + Copyright_LorriVik_g2090.Length);
			// --- Write handlers.
			wireups = _g2478._g2497(classKey);
			if(wireups.Count > 0)
			{
				_g716._g733(output, ConversionNote.ConvertedDesignTimeEventHandlerWireups);
				var indent = _g1454._g1518(_g1454._g1461(currentLine) + "\t");
				var text = "";
				var condition = "";
				// Consecutive entries that share a condition go in one #if block. For example,
				// conditions "", "DEBUG", "DEBUG", "" give w1, #if DEBUG, w2, w3, #endif, w4.
				for (int index = 0; index < wireups.Count; index++)
				{
					if (wireups[index]._g1668 != condition)
					{
						if (condition.Length > 0)
							text = text + _g1454._g1459 + "#endif";
						if (wireups[index]._g1668.Length > 0)
							text = text + _g1454._g1459 + "#if " + wireups[index]._g1668;
					}
					condition = wireups[index]._g1668;
					text = text + _g1454._g1459 + indent + wireups[index]._g1667;
					// Each entry is removed once written, and index-- keeps index at 0, so the
					// loop drains the list.
					wireups.RemoveAt(index);
					index--;
				}
				if (condition.Length > 0)
					text = text + _g1454._g1459 + "#endif";
				output.Append(text);
			}
			// --- Remove Code.
			if (initializeIndex > 0)
			{
				code = code.Substring(0, initializeIndex).TrimEnd();
				if (_g1444._g1449(code, App._g16))
					code = code.Substring(0, code.Length - App._g16.Length).TrimEnd();
				if (code.Trim().Length == 0 || code.Trim() == App._g16)
					code = "";
			}
			else
				code = "";
		}
		// --- Page_Init method.
		int pageInitIndex = _g1444._g1451(code, "DorbevoTempFlag_" + _g2091);
		if (pageInitIndex > -1)
		{
			var pageInitKey = code.Substring(pageInitIndex + "DorbevoTempFlag_".Length + _g2091.Length);
			// Page_Init wireups are written only when _g2506 is off, but the flag is removed
			// either way.
			if (!_g2478._g2506)
			{
				wireups = _g2478._g2496(pageInitKey);
				if(wireups.Count > 0)
				{
					// --- Write handlers.
					_g716._g733(output, ConversionNote.ConvertedEventHandlerWireups);
					var indent = _g1454._g1518(_g1454._g1461(currentLine) + "\t");
					var text = "";
					var condition = "";
					for (int index = 0; index < wireups.Count; index++)
					{
						if (wireups[index]._g1668 != condition)
						{
							if (condition.Length > 0)
								text = text + _g1454._g1459 + "#endif";
							if (wireups[index]._g1668.Length > 0)
								text = text + _g1454._g1459 + "#if " + wireups[index]._g1668;
						}
						condition = wireups[index]._g1668;
						text = text + _g1454._g1459 + indent + wireups[index]._g1667;
						wireups.RemoveAt(index);
						index--;
					}
					if (condition.Length > 0)
						text = text + _g1454._g1459 + "#endif";
					output.Append(text);
				}
			}
			// --- Remove Code.
			if (pageInitIndex > 0)
			{
				code = code.Substring(0, pageInitIndex).TrimEnd();
				if (_g1444._g1449(code, App._g16))
					code = code.Substring(0, code.Length - App._g16.Length).TrimEnd();
				if (code.Trim().Length == 0 || code.Trim() == App._g16)
					code = "";
			}
			else
				code = "";
			return;
		}
		int instanceIndex = _g1444._g1451(code, "DorbevoTempFlag_" + _g2088);
		if (instanceIndex > -1)
		{
			// --- Instance Constructor.
			// --- Check if needed, then write Page_Init Subscribe
			classKey = code.Substring(instanceIndex + "DorbevoTempFlag_".Length + _g2088.Length);
			// The constructor gets calls to the generated methods rather than the statements
			// themselves; each call is written only when its list is non-empty.
			wireups = _g2478._g2498(classKey);
			if (wireups.Count > 0)
			{
				var indent = _g1454._g1518(_g1454._g1461(currentLine) + "\t");
				output.Append(_g1454._g1459 + indent + SubscribeToPageInitEventName + "();");
			}
			// --- Check if needed, then subscribe to events.
			if (!_g2448._g2468(classKey))
			{
				wireups = _g2478._g2496(classKey);
				if(wireups.Count > 0)
				{
					var indent = _g1454._g1518(_g1454._g1461(currentLine) + "\t");
					output.Append(_g1454._g1459 + indent + _g2093 + "();");
				}
			}
			// --- Remove Code.
			if (instanceIndex > 0)
			{
				code = code.Substring(0, instanceIndex).TrimEnd();
				if (_g1444._g1449(code, App._g16))
					code = code.Substring(0, code.Length - App._g16.Length).TrimEnd();
				if (code.Trim().Length == 0 || code.Trim() == App._g16)
					code = "";
			}
			else
				code = "";
			return;
		}
		var staticIndex = _g1444._g1451(code, "DorbevoTempFlag_" + _g2089);
		if (staticIndex > -1)
		{
			// --- Static Constructor.
			classKey = code.Substring(staticIndex + "DorbevoTempFlag_".Length + _g2089.Length);
			// Static wireups are written by _g2097 with one extra tab of indent.
			_g2097(classKey, output, _g1454._g1518(_g1454._g1461(currentLine) + "\t"));
			// --- Remove Code.
			if (staticIndex > 0)
			{
				code = code.Substring(0, staticIndex).TrimEnd();
				if (_g1444._g1449(code, App._g16))
					code = code.Substring(0, code.Length - App._g16.Length).TrimEnd();
				if (code.Trim().Length == 0 || code.Trim() == App._g16)
					code = "";
			}
			else
				code = "";
		}
	}
	/// <summary>
	/// Writes the methods at the end of the class that subscribe the collected Page_Init wireups and the remaining event wireups.
	/// </summary>
	public static void _g2096(string classKey, StringBuilder output, string baseIndent)
	{
		// _g2453 is called before anything is written, so a later call that _g2452 reports for the
		// same key writes nothing.
		if (!_g2478._g2452(classKey))
		{
			_g2478._g2453(classKey);
			var memberIndent = _g1454._g1518(baseIndent + "\t");
			var bodyIndent = _g1454._g1518(baseIndent + "\t\t");
			// --- Write Page_Init conversions.
			var pageInitWireups = _g2478._g2498(classKey);
			// The generated method sets a bool guard on its first call, so repeated calls from
			// several constructors subscribe only once. These lists are read but not drained.
			if(pageInitWireups.Count > 0)
			{
				var text = "";
				var condition = "";
				for(int index = 0; index < pageInitWireups.Count; index++)
				{
					if (pageInitWireups[index]._g1668 != condition)
					{
						if (condition.Length > 0)
							text = text + _g1454._g1459 + "#endif";
						if (pageInitWireups[index]._g1668.Length > 0)
							text = text + _g1454._g1459 + "#if " + pageInitWireups[index]._g1668;
					}
					condition = pageInitWireups[index]._g1668;
					text = text + _g1454._g1459 + bodyIndent + pageInitWireups[index]._g1667;
				}
				if (condition.Length > 0)
					text = text + _g1454._g1459 + "#endif";
				output.Append(_g1454._g1459);
				output.Append(
					_g1454._g1459 + memberIndent + "private bool PageInitEventSubscribed = false;" +
					_g1454._g1459 + memberIndent + "private void " + SubscribeToPageInitEventName + "()" +
					_g1454._g1459 + memberIndent + "{" +
					_g1454._g1459 + bodyIndent + "if (PageInitEventSubscribed)" +
					_g1454._g1459 + bodyIndent + "\t" + "return;" +
					_g1454._g1459 + bodyIndent + "else" +
					_g1454._g1459 + bodyIndent + "\t" + "PageInitEventSubscribed = true;" +
					_g1454._g1459 + text +
					_g1454._g1459 + memberIndent + "}" +
					_g1454._g1459);
			}
			if (!_g2448._g2468(classKey))
			{
				// --- Write Handle conversions.
				var wireups = _g2478._g2496(classKey);
				if(wireups.Count > 0)
				{
					var text = "";
					var condition = "";
					for (int index = 0; index < wireups.Count; index++)
					{
						if (wireups[index]._g1668 != condition)
						{
							if (condition.Length > 0)
								text = text + _g1454._g1459 + "#endif";
							if (wireups[index]._g1668.Length > 0)
								text = text + _g1454._g1459 + "#if " + wireups[index]._g1668;
						}
						condition = wireups[index]._g1668;
						// Unlike the Page_Init text, a newline goes only between entries here,
						// because two newlines are added before the text below.
						if(text.Length > 0)
							text += _g1454._g1459;
						text = text + bodyIndent + wireups[index]._g1667;
					}
					if (condition.Length > 0)
						text = text + _g1454._g1459 + "#endif";
					output.Append(_g1454._g1459);
					_g716._g733(output, ConversionNote.ConvertedEventHandlerWireups);
					output.Append(
						_g1454._g1459 + memberIndent + "private bool EventsSubscribed = false;" +
						_g1454._g1459 + memberIndent + "private void " + _g2093 + "()" +
						_g1454._g1459 + memberIndent + "{" +
						_g1454._g1459 + bodyIndent + "if (EventsSubscribed)" +
						_g1454._g1459 + bodyIndent + "\t" + "return;" +
						_g1454._g1459 + bodyIndent + "else" +
						_g1454._g1459 + bodyIndent + "\t" + "EventsSubscribed = true;" +
						_g1454._g1459 + _g1454._g1459 + text +
						_g1454._g1459 + memberIndent + "}" +
						_g1454._g1459);
				}
			}
		}
	}
	/// <summary>
	/// Writes the collected static event wireups into the static constructor.
	/// </summary>
	public static void _g2097(string classKey, StringBuilder output, string indent)
	{
		// Works like the constructor branches: entries are grouped into #if blocks by condition
		// and drained as they are written.
		var wireups = _g2478._g2499(classKey);
		if(wireups.Count > 0)
		{
			_g716._g733(output, ConversionNote.ConvertedStaticEventHandlerWireups);
			var text = "";
			var condition = "";
			for (int index = 0; index < wireups.Count; index++)
			{
				if (wireups[index]._g1668 != condition)
				{
					if (condition.Length > 0)
						text = text + _g1454._g1459 + "#endif";
					if (wireups[index]._g1668.Length > 0)
						text = text + _g1454._g1459 + "#if " + wireups[index]._g1668;
				}
				condition = wireups[index]._g1668;
				text = text + _g1454._g1459 + indent + wireups[index]._g1667;
				wireups.RemoveAt(index);
				index--;
			}
			if (condition.Length > 0)
				text = text + _g1454._g1459 + "#endif";
			output.Append(text);
		}
	}
}

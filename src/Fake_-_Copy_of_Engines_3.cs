/// <summary>
/// Turns comma-separated lists of handled events into C# "+=" subscription statements, passing each
/// to one of _g4734, _g4733 or _g4732 on the shared _g4707._g3818 object, then writes the collected
/// statements into converted output wherever a line carries a "DorbevoTempFlag_" marker.
/// ConvertHandlesClause decides which call receives a statement. InsertEventWireups is called per
/// output line; it finds a marker, emits statements, generated methods or calls to them, and cuts
/// the marker from the line, with AppendSubscriptionMethods and AppendStaticWireups building that
/// output. ConditionalStatement pairs each statement with its block's condition so runs of
/// statements sharing a condition are wrapped in one #if/#endif pair. EventHandlerInfo reads the
/// shared handler list _g4779 to hand out per-object ControlEventWireup entries, each only once,
/// and to look up delegate names.
/// </summary>
internal class EventHandlerInfo {
    private readonly string handlerName;
    private readonly string handlerText;
    private readonly string delegateName;
    private readonly string objectName;
    private readonly string eventName;
    /// <summary>
    /// Set by GetWireups once this handler has been handed out; later calls skip entries with it
    /// set, so a handler yields at most one ControlEventWireup across all calls.
    /// </summary>
    private bool wiredUp;
    public EventHandlerInfo(string handlerName, string handlerText, string delegateName, string objectName, string eventName) {
        this.handlerName = handlerName;
        this.handlerText = handlerText;
        this.delegateName = delegateName;
        this.objectName = objectName;
        this.eventName = eventName;
        wiredUp = false;
    }
    /// <summary>
    /// Leaves wireups null only when the shared list _g4779 is null; otherwise returns a list,
    /// empty when no unwired handler's objectName matches under _g3035._g3058.
    /// </summary>
    public static void GetWireups(string objectName, out System.Collections.Generic.List<ControlEventWireup> wireups) {
        wireups = null;
        System.Collections.Generic.List<EventHandlerInfo> handlers = _g4707._g3818._g4779;
        if (handlers != null) {
            wireups = new System.Collections.Generic.List<ControlEventWireup>();
            for (int index = 0; index < handlers.Count; index++) {
                if (!handlers[index].wiredUp && _g3035._g3058(handlers[index].objectName, objectName)) {
                    string shortEventName;
                    // The event name is cut to the text after its last dot, so "Button1.Click"
                    // gives "Click" while a name with no dot such as "Click" is kept whole.
                    int dotPosition = handlers[index].eventName.LastIndexOf('.');
                    if (dotPosition > -1) {
                        shortEventName = handlers[index].eventName.Substring(dotPosition + 1);
                    } else {
                        shortEventName = handlers[index].eventName;
                    }
                    wireups.Add(new ControlEventWireup(shortEventName, handlers[index].handlerName));
                    handlers[index].wiredUp = true;
                }
            }
        }
    }
    /// <summary>
    /// Returns "" for an empty handlerName, a null shared list, or no match; otherwise it returns
    /// the delegate name of the first entry that matches. _g1907(handlerName, -1) is applied to the
    /// argument only, and the stored handler names are compared as they are.
    /// </summary>
    public static string GetDelegateName(string handlerName) {
        if (handlerName.Length > 0) {
            System.Collections.Generic.List<EventHandlerInfo> handlers = _g4707._g3818._g4779;
            if (handlers != null) {
                handlerName = Copyright_LorriVik_g1901._g1907(handlerName, -1);
                for (int index = 0; index < handlers.Count; index++) {
                    if (_g3035._g3058(handlers[index].handlerName, handlerName)) {
                        return handlers[index].delegateName;
                    }
                }
            }
        }
        return "";
    }
}
internal class ConditionalStatement {
    /// <summary>
    /// Statement text exactly as it will be emitted, without indent or line break.
    /// </summary>
    private readonly string statement;
    private readonly string condition;
    public ConditionalStatement(string statement, Copyright_LorriVik_g2191 block) {
        this.statement = statement;
        condition = block.Copyright_LorriVik_g2201;
    }
    /// <summary>
    /// Appends one statement to text, opening or closing #if regions only when the condition
    /// changes, and carries the current condition between calls through currentCondition. Example
    /// with indent "  ": A (""), B ("DEBUG"), C ("DEBUG"), D ("") gives "  A", "#if DEBUG", "  B",
    /// "  C", "#endif", "  D" on separate lines. The caller must add the last "#endif" itself when
    /// currentCondition is still non-empty after the final call.
    /// </summary>
    public void AppendTo(ref string text, ref string currentCondition, string indent) {
        if (condition != currentCondition) {
            if (currentCondition.Length > 0) {
                text = text + "\r\n#endif";
            }
            if (condition.Length > 0) {
                text = text + "\r\n#if " + condition;
            }
        }
        // Updated on every call so the next statement is compared against this one's condition.
        currentCondition = condition;
        // A line break is added only between entries, so the first plain statement starts without
        // one; a leading #if line still begins with a break.
        if (text.Length > 0) {
            text = text + "\r\n";
        }
        text = text + indent + statement;
    }
}
internal static class EventWireupConverter {
    public static void ConvertHandlesClause(string methodHeader, string handlerName, bool isStatic, string handlesClause, Copyright_LorriVik_g2191 block) {
        foreach (string handledEvent in _g3035._g3080(handlesClause, ',', false)) {
            string eventName = handledEvent.Trim();
            if (eventName.Length > 0) {
                // A handler named PAGE_LOAD handling BASE.LOAD (as compared by _g3058) is
                // rewritten to subscribe to "this.Load".
                if (_g3035._g3058(handlerName, "PAGE_LOAD") && _g3035._g3058(eventName, "BASE.LOAD")) {
                    eventName = "this.Load";
                }
                string subscription = eventName + " += " + handlerName + ";";
                if (Copyright_LorriVik_g3616.Copyright_LorriVik_g3656(subscription)) {
                    _g4707._g3818._g4734(subscription, block);
                } else {
                    // An event counts as the class's own when it has exactly one dot after a
                    // "this." or "base." prefix: "this.Load" is own, while "this.Button1.Click"
                    // has two dots and takes its field name from offset 5.
                    bool isOwnEvent = _g3035._g3095(eventName, '.') == 1 && (_g659._g663(eventName, "this.") || _g659._g663(eventName, "base."));
                    string fieldName;
                    if (isOwnEvent) {
                        fieldName = "";
                    } else if (_g659._g663(eventName, "this.")) {
                        // "this".Length + 1 is 5, the length of "this.", so the field name is read
                        // from just after the prefix; the "base." branch uses the same offset.
                        fieldName = Copyright_LorriVik_g1901._g1910(eventName, "this".Length + 1);
                    } else if (_g659._g663(eventName, "base.")) {
                        fieldName = Copyright_LorriVik_g1901._g1910(eventName, "base".Length + 1);
                    } else {
                        fieldName = Copyright_LorriVik_g1901._g1910(eventName, 0);
                    }
                    bool useDesignerWireup;
                    if (_g4707._g3818.Copyright_LorriVik_g4746) {
                        if (Options.Copyright_LorriVik_g3986._g3999) {
                            useDesignerWireup = false;
                        } else if (isOwnEvent) {
                            useDesignerWireup = true;
                        } else {
                            useDesignerWireup = _g4707._g3818._g4747(fieldName);
                        }
                    } else {
                        useDesignerWireup = false;
                    }
                    if (useDesignerWireup) {
                        // An empty delegate name leaves this event without any queued statement.
                        string delegateName = _g4780.Copyright_LorriVik_g4791(true, methodHeader, handlerName, eventName);
                        if (delegateName.Length > 0) {
                            string designerSubscription = eventName + " += new " + delegateName + "(" + handlerName + ");";
                            _g4707._g3818._g4733(designerSubscription, block);
                        }
                    } else {
                        bool useStrictConversion;
                        if (Options.Copyright_LorriVik_g3986._g3997) {
                            if (isOwnEvent) {
                                useStrictConversion = false;
                            } else if (!Options.Copyright_LorriVik_g3986.Copyright_LorriVik_g4001 && _g4707._g3818._g4744(fieldName)) {
                                useStrictConversion = false;
                            } else {
                                useStrictConversion = true;
                            }
                        } else {
                            useStrictConversion = false;
                        }
                        if (useStrictConversion) {
                            // When strict conversion applies and _g4745 holds for the field,
                            // nothing is queued here; otherwise a message is written and the plain
                            // subscription is queued.
                            if (!_g4707._g3818._g4745(fieldName)) {
                                _g1980._g2002(_g367.StrictHandlesConversionOnlyAppliesToFieldsDeclaredInSameClass);
                                _g4707._g3818._g4732(subscription, isStatic, block);
                            }
                        } else {
                            _g4707._g3818._g4732(subscription, isStatic, block);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Each marker is searched for as "DorbevoTempFlag_" followed by the flag, and the text after
    /// that pair is read as the class name.
    /// </summary>
    public static string InstanceConstructorFlag {
        get {
            return ":InstanceConstructor:";
        }
    }
    public static string StaticConstructorFlag {
        get {
            return ":StaticConstructor:";
        }
    }
    public static string InitializeComponentFlag {
        get {
            return ":InitializeComponent:";
        }
    }
    public static string PageInitFlag {
        get {
            return ":Page_Init:";
        }
    }
    public static string EndClassFlag {
        get {
            return ":EndClass:";
        }
    }
    /// <summary>
    /// InsertEventWireups emits calls by these names and AppendSubscriptionMethods emits the
    /// definitions, so both must use the same property.
    /// </summary>
    public static string SubscribeToEventsMethodName {
        get {
            return "SubscribeToEvents";
        }
    }
    private static string SubscribeToPageInitEventMethodName {
        get {
            return "SubscribeToPageInitEvent";
        }
    }
    /// <summary>
    /// Scans one output line for a marker, in this order: EndClass, InitializeComponent, PageInit,
    /// InstanceConstructor, StaticConstructor. The text after "DorbevoTempFlag_" plus the flag is
    /// the class name or argument. The text before the marker is kept, and the marker itself is cut
    /// away.
    /// </summary>
    public static void InsertEventWireups(string referenceLine, System.Text.StringBuilder output, ref string text) {
        // An EndClass marker returns from this branch whether or not text remains, so no other
        // marker on the same line is handled.
        int endClassPosition = _g659._g668(text, "DorbevoTempFlag_" + EndClassFlag);
        if (endClassPosition > -1) {
            // Unlike the other branches, the indent passed here is _g3054(referenceLine) with no
            // extra tab; AppendSubscriptionMethods adds its own tabs.
            AppendSubscriptionMethods(text.Substring(endClassPosition + "DorbevoTempFlag_".Length + EndClassFlag.Length), output, _g3035._g3054(referenceLine));
            if (endClassPosition > 0) {
                // The text before the marker is kept, trimmed, and stripped of one trailing
                // App._g8; if only whitespace or App._g8 remains, the line becomes "". The other
                // branches trim the same way.
                text = text.Substring(0, endClassPosition).TrimEnd(System.Array.Empty<char>());
                if (_g659._g665(text, App._g8)) {
                    text = text.Substring(0, text.Length - App._g8.Length).TrimEnd(System.Array.Empty<char>());
                }
                if (text.Trim().Length == 0 || text.Trim() == App._g8) {
                    text = "";
                    return;
                }
            } else {
                text = "";
            }
            return;
        }
        // This branch does not return, so PageInit, InstanceConstructor and StaticConstructor
        // markers are still searched for in the text left after it.
        int initializeComponentPosition = _g659._g668(text, "DorbevoTempFlag_" + InitializeComponentFlag);
        int pageInitPosition, instanceConstructorPosition, staticConstructorPosition;
        if (initializeComponentPosition > -1) {
            string className = text.Substring(initializeComponentPosition + "DorbevoTempFlag_".Length + InitializeComponentFlag.Length);
            System.Collections.Generic.List<ConditionalStatement> designerStatements = _g4707._g3818.Copyright_LorriVik_g4736(className);
            if (designerStatements.Count > 0) {
                _g1980._g2003(output, _g367.ConvertedDesignTimeEventHandlerWireups);
                string indent = _g3035._g3108(_g3035._g3054(referenceLine) + "\t");
                string wireupText = "";
                string currentCondition = "";
                for (int index = 0; index < designerStatements.Count; index--, index++) {
                    designerStatements[index].AppendTo(ref wireupText, ref currentCondition, indent);
                    designerStatements.RemoveAt(index);
                }
                // Closes a region that the last statement left open; AppendTo only closes regions
                // when the condition changes.
                if (currentCondition.Length > 0) {
                    wireupText += "\r\n#endif";
                }
                output.Append("\r\n" + wireupText);
            }
            if (initializeComponentPosition > 0) {
                text = text.Substring(0, initializeComponentPosition).TrimEnd(System.Array.Empty<char>());
                if (_g659._g665(text, App._g8)) {
                    text = text.Substring(0, text.Length - App._g8.Length).TrimEnd(System.Array.Empty<char>());
                }
                if (text.Trim().Length == 0 || text.Trim() == App._g8) {
                    text = "";
                }
            } else {
                text = "";
            }
        }
        pageInitPosition = _g659._g668(text, "DorbevoTempFlag_" + PageInitFlag);
        if (pageInitPosition > -1) {
            string className = text.Substring(pageInitPosition + "DorbevoTempFlag_".Length + PageInitFlag.Length);
            if (!_g4707._g3818.Copyright_LorriVik_g4746) {
                System.Collections.Generic.List<ConditionalStatement> statements = _g4707._g3818._g4735(className);
                if (statements.Count > 0) {
                    _g1980._g2003(output, _g367.ConvertedEventHandlerWireups);
                    string indent = _g3035._g3108(_g3035._g3054(referenceLine) + "\t");
                    string wireupText = "";
                    string currentCondition = "";
                    // Like the designer loop, this emits entries in order and empties the returned
                    // list.
                    for (int index = 0; index < statements.Count; index--, index++) {
                        statements[index].AppendTo(ref wireupText, ref currentCondition, indent);
                        statements.RemoveAt(index);
                    }
                    if (currentCondition.Length > 0) {
                        wireupText += "\r\n#endif";
                    }
                    output.Append("\r\n" + wireupText);
                }
            }
            if (pageInitPosition > 0) {
                text = text.Substring(0, pageInitPosition).TrimEnd(System.Array.Empty<char>());
                if (_g659._g665(text, App._g8)) {
                    text = text.Substring(0, text.Length - App._g8.Length).TrimEnd(System.Array.Empty<char>());
                }
                if (text.Trim().Length == 0 || text.Trim() == App._g8) {
                    text = "";
                    return;
                }
            } else {
                text = "";
            }
            return;
        }
        instanceConstructorPosition = _g659._g668(text, "DorbevoTempFlag_" + InstanceConstructorFlag);
        if (instanceConstructorPosition > -1) {
            string className = text.Substring(instanceConstructorPosition + "DorbevoTempFlag_".Length + InstanceConstructorFlag.Length);
            Copyright_LorriVik_g4261 classInfo;
            // A call is emitted only when _g4737 has statements, which is the same test
            // AppendSubscriptionMethods uses before defining SubscribeToPageInitEvent.
            if (_g4707._g3818._g4737(className).Count > 0) {
                string indent = _g3035._g3108(_g3035._g3054(referenceLine) + "\t");
                output.Append("\r\n" + indent + SubscribeToPageInitEventMethodName + "();");
            }
            classInfo = _g4707._g3818._g2239(className);
            if (classInfo == null || !classInfo.Copyright_LorriVik_g4266) {
                if (_g4707._g3818._g4735(className).Count > 0) {
                    string indent = _g3035._g3108(_g3035._g3054(referenceLine) + "\t");
                    output.Append("\r\n" + indent + SubscribeToEventsMethodName + "();");
                }
            }
            if (instanceConstructorPosition > 0) {
                text = text.Substring(0, instanceConstructorPosition).TrimEnd(System.Array.Empty<char>());
                if (_g659._g665(text, App._g8)) {
                    text = text.Substring(0, text.Length - App._g8.Length).TrimEnd(System.Array.Empty<char>());
                }
                if (text.Trim().Length == 0 || text.Trim() == App._g8) {
                    text = "";
                    return;
                }
            } else {
                text = "";
            }
            return;
        }
        staticConstructorPosition = _g659._g668(text, "DorbevoTempFlag_" + StaticConstructorFlag);
        if (staticConstructorPosition > -1) {
            // Static wireups are indented one tab deeper than the reference line, and the marker's
            // trailing text is read as the class name.
            AppendStaticWireups(text.Substring(staticConstructorPosition + "DorbevoTempFlag_".Length + StaticConstructorFlag.Length), output, _g3035._g3108(_g3035._g3054(referenceLine) + "\t"));
            if (staticConstructorPosition > 0) {
                text = text.Substring(0, staticConstructorPosition).TrimEnd(System.Array.Empty<char>());
                if (_g659._g665(text, App._g8)) {
                    text = text.Substring(0, text.Length - App._g8.Length).TrimEnd(System.Array.Empty<char>());
                }
                if (text.Trim().Length == 0 || text.Trim() == App._g8) {
                    text = "";
                    return;
                }
            } else {
                text = "";
            }
            return;
        }
    }
    /// <summary>
    /// Emits members only when _g4748 is false for the class, calling _g4275 with the class name
    /// first. Unlike the draining loops above, these loops leave the statement lists intact.
    /// </summary>
    public static void AppendSubscriptionMethods(string className, System.Text.StringBuilder output, string indent) {
        if (!_g4707._g3818._g4748(className)) {
            _g4707._g3818._g4275(className);
            string memberIndent = _g3035._g3108(indent + "\t");
            string bodyIndent = _g3035._g3108(indent + "\t\t");
            System.Collections.Generic.List<ConditionalStatement> pageInitStatements = _g4707._g3818._g4737(className);
            Copyright_LorriVik_g4261 classInfo;
            if (pageInitStatements.Count > 0) {
                string wireupText = "";
                string currentCondition = "";
                for (int index = 0; index < pageInitStatements.Count; index++) {
                    pageInitStatements[index].AppendTo(ref wireupText, ref currentCondition, bodyIndent);
                }
                if (currentCondition.Length > 0) {
                    wireupText += "\r\n#endif";
                }
                output.Append("\r\n");
                // The generated method checks a bool field so repeated calls subscribe only once.
                // For example, it emits "private bool PageInitEventSubscribed = false;" and then
                // "private void SubscribeToPageInitEvent()" whose body returns early once the
                // field is set.
                string method = "\r\n" + memberIndent + "private bool PageInitEventSubscribed = false;\r\n" + memberIndent + "private void " + SubscribeToPageInitEventMethodName + "()\r\n" + memberIndent + "{\r\n" + bodyIndent + "if (PageInitEventSubscribed)\r\n" + bodyIndent + "\treturn;\r\n" + bodyIndent + "else\r\n" + bodyIndent + "\tPageInitEventSubscribed = true;\r\n\r\n" + wireupText + "\r\n" + memberIndent + "}";
                output.Append(method + "\r\n");
            }
            classInfo = _g4707._g3818._g2239(className);
            // The same class-info test as in InsertEventWireups decides whether SubscribeToEvents
            // and its EventsSubscribed guard field are generated.
            if (classInfo == null || !classInfo.Copyright_LorriVik_g4266) {
                System.Collections.Generic.List<ConditionalStatement> statements = _g4707._g3818._g4735(className);
                if (statements.Count > 0) {
                    string wireupText = "";
                    string currentCondition = "";
                    for (int index = 0; index < statements.Count; index++) {
                        statements[index].AppendTo(ref wireupText, ref currentCondition, bodyIndent);
                    }
                    if (currentCondition.Length > 0) {
                        wireupText += "\r\n#endif";
                    }
                    output.Append("\r\n");
                    _g1980._g2003(output, _g367.ConvertedEventHandlerWireups);
                    string method = "\r\n" + memberIndent + "private bool EventsSubscribed = false;\r\n" + memberIndent + "private void " + SubscribeToEventsMethodName + "()\r\n" + memberIndent + "{\r\n" + bodyIndent + "if (EventsSubscribed)\r\n" + bodyIndent + "\treturn;\r\n" + bodyIndent + "else\r\n" + bodyIndent + "\tEventsSubscribed = true;\r\n\r\n" + wireupText + "\r\n" + memberIndent + "}";
                    output.Append(method + "\r\n");
                }
            }
        }
    }
    /// <summary>
    /// Writes the static statements from _g4738 with the given indent, after a message, and nothing
    /// at all when the list is empty.
    /// </summary>
    public static void AppendStaticWireups(string className, System.Text.StringBuilder output, string indent) {
        System.Collections.Generic.List<ConditionalStatement> statements = _g4707._g3818._g4738(className);
        if (statements.Count > 0) {
            _g1980._g2003(output, _g367.ConvertedStaticEventHandlerWireups);
            string wireupText = "";
            string currentCondition = "";
            // Index stays 0 because the decrement and increment cancel, so each pass removes the
            // entry it just emitted until the returned list is empty.
            for (int index = 0; index < statements.Count; index--, index++) {
                statements[index].AppendTo(ref wireupText, ref currentCondition, indent);
                statements.RemoveAt(index);
            }
            if (currentCondition.Length > 0) {
                wireupText += "\r\n#endif";
            }
            output.Append("\r\n" + wireupText);
        }
    }
}
/// <summary>
/// One event subscription for a named object, built by EventHandlerInfo.GetWireups with the event
/// name already shortened to its last segment.
/// </summary>
internal class ControlEventWireup {
    private string eventName;
    private string handlerName;
    public ControlEventWireup(string eventName, string handlerName) {
        this.eventName = eventName;
        this.handlerName = handlerName;
    }
    public void AppendSubscribe(System.Text.StringBuilder output, string indent, string objectName) {
        // Writes "object.event += handler;" on a new line, indented by indent plus three copies of
        // _g3117._g3125; AppendUnsubscribe writes the same line with "-=".
        output.Append("\r\n" + indent + _g3117._g3125 + _g3117._g3125 + _g3117._g3125 + objectName + "." + eventName + " += " + handlerName + ";");
    }
    public void AppendUnsubscribe(System.Text.StringBuilder output, string indent, string objectName) {
        output.Append("\r\n" + indent + _g3117._g3125 + _g3117._g3125 + _g3117._g3125 + objectName + "." + eventName + " -= " + handlerName + ";");
    }
}

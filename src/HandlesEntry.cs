/// <summary>
/// A method that handles an event of another object: "Sub B_Click(...) Handles B.Click" in Form1
/// gives method B_Click, type Form1, source B and event B.Click.
/// </summary>
internal sealed class HandlesEntry
{
    public HandlesEntry(string methodName, string typeName, string handlerSignature, string eventSource, string handledEvent)
    {
        MethodName = methodName;
        TypeName = typeName;
        HandlerSignature = handlerSignature;
        EventSource = eventSource;
        HandledEvent = handledEvent;
    }

    public string MethodName { get; private set; }
    /// <summary>The short name of the type that declares the handler.</summary>
    public string TypeName { get; private set; }
    /// <summary>The handler's parameter list, e.g. "(sender As Object, e As EventArgs)".</summary>
    public string HandlerSignature { get; private set; }
    /// <summary>The object whose event is handled, "" for a handler with no Handles clause.</summary>
    public string EventSource { get; private set; }
    public string HandledEvent { get; private set; }
}

public abstract partial class ConverterBase {
    /// <summary>
    /// Public readonly field: the set reference cannot be replaced, but its contents can change.
    /// </summary>
    public readonly System.Collections.Generic.HashSet<string> KnownNames;
    private string currentName;
    public bool OptionA { get; private set; }
    public bool OptionB { get; private set; }
    public bool OptionC { get; private set; }
    public bool OptionD { get; private set; }
    public bool OptionE { get; private set; }
    public string OutputText { get; protected set; }
    public bool IsDefaultMode { get; private set; }

    /// <summary>
    /// Sets IsDefaultMode from whether Module1.it is nonzero.
    /// </summary>
    public void ResetDefaultMode() {
        IsDefaultMode = Module1.it is not 0;
    }

    /// <summary>
    /// Runs _g524 on the source and its name. Messages and the five item lists are fresh empty
    /// lists on each call, so nothing carries over between runs, and success comes straight from
    /// _g524.
    /// </summary>
    public void Process(string source, string sourceName, out System.Collections.Generic.List<string> messages, out bool success) {
        messages = [];

        System.Collections.Generic.List<string> firstItems = [];
        System.Collections.Generic.List<string> secondItems = [];
        System.Collections.Generic.List<string> thirdItems = [];
        System.Collections.Generic.List<string> fourthItems = [];
        System.Collections.Generic.List<string> fifthItems = [];

        _g524(source, sourceName, out var outputText, out var headerText, out var encoding, messages, firstItems, secondItems,
               thirdItems, fourthItems, fifthItems, out success);
    }
}

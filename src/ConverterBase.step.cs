using System.Collections.Generic;
using System.Text;

public abstract partial class ConverterBase {
    /// <summary>
    /// The step Process runs: from the source and its name, the output text, header text and
    /// encoding, the messages and five item lists, and whether it succeeded. Each derived converter
    /// supplies it; nothing derives from ConverterBase here.
    /// </summary>
    protected abstract void _g524(string source, string sourceName, out string outputText, out string headerText, out Encoding encoding, List<string> messages, List<string> firstItems, List<string> secondItems, List<string> thirdItems, List<string> fourthItems, List<string> fifthItems, out bool success);
}

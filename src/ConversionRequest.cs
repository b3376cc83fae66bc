/// <summary>
/// Bundles seven readonly flags and two readonly integers as settings, plus two fields, ResultFlag
/// and ResultText, that stay assignable after construction.
/// </summary>
internal sealed class ConversionRequest
{
    public readonly bool OptionA;
    public readonly bool OptionB;
    public readonly bool OptionC;
    public readonly bool OptionD;
    public readonly bool OptionE;
    public readonly int FirstNumber;
    public readonly int SecondNumber;
    public readonly bool OptionF;
    public readonly bool OptionG;
    public bool ResultFlag;
    public string ResultText;
}

/// <summary>
/// Helper classes that conversion can register, such as the My.Computer and My.Application helpers
/// used in the My namespace conversion.
/// </summary>
internal enum ProgrammerHelper
{
    None,
    Collection,
    MyComputer,
    MyApplication,
    MyApplicationPartial,
    ThreadSafeObjectProvider,
    ConversionHelper,
    NumericHelper,
    DateHelper,
    VBStrings,
    VBCasting
}

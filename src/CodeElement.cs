/// <summary>
/// An element of the converted code that other versions keep per file (FileResult's items) and
/// derive their records from (APIs.cs's MethodCallInfo); none of its members is used here.
/// </summary>
internal abstract class CodeElement
{
}

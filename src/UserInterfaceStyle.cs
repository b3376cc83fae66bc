/// <summary>
/// The user interface a command line asks for (ArgumentList.UserInterfaceStyle, Module1.g.A-C.cs);
/// no parser derives from ArgumentList, so no value is named anywhere.
/// </summary>
internal enum UserInterfaceStyle
{
}

/// <summary>
/// Public two-value enum, so DotNetFramework is value 0 and is also the default.
/// </summary>
public enum AssemblySource : int
{
    DotNetFramework,
    DotNetCore
}

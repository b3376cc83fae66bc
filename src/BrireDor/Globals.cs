using System.Runtime.CompilerServices;


namespace BrireDor
{
// This class stores all commonly used global variables, properties, and methods.
public partial class Globals
    {
/// <summary>
/// Where the code being handled comes from.
/// </summary>
internal enum LocationType
{
    SampleLocation,
    TestLocation,
    FileLocation
}

/// <summary>
/// Tells apart the code before conversion from the code it produced.
/// </summary>
internal enum OutputType
{
    OriginalCode,
    ConvertedCode
}

public enum Framework
{
    DotNetFramework,
    DotNetCore
}

}
}

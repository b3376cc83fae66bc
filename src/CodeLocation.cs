/// <summary>
/// Three places code can come from; SampleLocation is value 0.
/// </summary>
internal enum CodeLocation : int
{
    SampleLocation,
    TestLocation,
    FileLocation
}

public static partial class ConversionMarkers
{
    /// <summary>
    /// With no access modifier this const is private, so only code in this class, across its
    /// partial parts, can read it.
    /// </summary>
    const string CopyWithoutConversion = "DorbevoCopyWithoutConversion";
}

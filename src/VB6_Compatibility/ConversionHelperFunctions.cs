namespace VB6_Compatibility
{
public partial class ConversionHelperFunctions
{
}
}

/// <summary>
/// Whether code comes from user source, custom assemblies or system assemblies.
/// </summary>
internal enum CodeOrigin
{
    UserCode,
    CustomAssemblyCode,
    SystemAssemblyCode
}

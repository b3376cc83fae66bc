internal sealed partial class TypeRegistry : RegistryBase
{
    /// <summary>
    /// Private, so the static Instance field is the only instance.
    /// </summary>
    private TypeRegistry()
    {
    }
}

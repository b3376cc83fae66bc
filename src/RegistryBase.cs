/// <summary>
/// The base of the instance half of TypeRegistry in another version (TypeRegistry.cs); the members
/// that half uses from it belong to TypeRegistry.2.cs, which stays out, so none is used here.
/// </summary>
internal abstract class RegistryBase
{
}

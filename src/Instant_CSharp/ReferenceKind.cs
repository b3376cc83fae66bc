namespace Instant_CSharp
{
    /// <summary>
    /// The kind of a reference that ReferenceDescriptor exposes; nothing derives from
    /// ReferenceDescriptor to set one, so no kind is named anywhere.
    /// </summary>
    internal enum ReferenceKind
    {
    }
}

/// <summary>
/// Statement categories for classifying a source line, such as method headers, type headers,
/// declarations, imports and namespace statements, with Other as the fallback.
/// </summary>
internal enum StatementKind
{
    Other,
    AbstractMethodHeader,
    DelegateDeclaration,
    OlderStyleAPIDeclaration,
    MethodHeader,
    ShorthandProperty,
    ClassHeader,
    StructureHeader,
    ModuleHeader,
    InterfaceHeader,
    EnumHeader,
    CustomEvent,
    EventDeclaration,
    FieldDeclaration,
    ImportsStatement,
    NamespaceStatement,
    PreservedMultilineStringFieldInitializer
}

/// <summary>
/// The base of TemplateCodeWriter in another version's numbering; none of its members is used.
/// </summary>
internal abstract class _g317
{
}

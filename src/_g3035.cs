/// <summary>
/// Text operations of the project conversion over the statement converters' StringTools (which
/// skips string literals): line splitting, indentation, comparisons, matches at a position,
/// replacements and splitting at a separator. The flags come in StringTools' order:
/// skipWhiteSpace, partialWord, matchCase.
/// </summary>
internal static partial class _g3035
{
}

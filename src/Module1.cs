/// <summary>
/// Named constants that the code uses in place of literal numbers and characters: not-found
/// sentinels, start indexes, 0/1 flags compared with != 0, and character codes.
/// </summary>
internal static partial class Module1
{
	/// <summary>1: the snippet converter's pre-pass converts a snippet (compared with != 0).</summary>
	public const int bod = 1;
}

/// <summary>The method being converted (LineConverter names it MethodContext).</summary>
internal partial class MethodContext
{
	/// <summary>The block nesting level in the method of the line being converted (0: the method body).</summary>
	public int Level;
}

/// <summary>
/// Holds conversion flags and loop counters, set through one constructor, and gives out copies
/// through ShallowCopy whose changes don't reach the original.
/// </summary>
internal class ConversionSettings
{
	public bool BlockTextInFuncAction;
	public bool redimLineFound;
	public bool csFileScopedNamespace;
	public bool BlockTextInLambda;
	public bool csFileScopedNamespaceFound;
	public int loopsConverted;
	public int LoopsFound;
	public bool csRemoveRedundantEnd;
	/// <summary>
	/// The constructor never sets this field, so every instance starts with an empty end-of-line
	/// comment.
	/// </summary>
	public string EOLComment = "";
    public ConversionSettings(bool _BlockTextInFuncAction, bool _redimLineFound, bool _csFileScopedNamespace, bool _csFileScopedNamespaceFound, int _loopsConverted, int _LoopsFound, bool _csRemoveRedundantEnd, bool _BlockTextInLambda)
    {
        BlockTextInFuncAction = _BlockTextInFuncAction;
        redimLineFound = _redimLineFound;
        csFileScopedNamespace = _csFileScopedNamespace;
        csFileScopedNamespaceFound = _csFileScopedNamespaceFound;
        loopsConverted = _loopsConverted;
        LoopsFound = _LoopsFound;
        csRemoveRedundantEnd = _csRemoveRedundantEnd;
        BlockTextInLambda = _BlockTextInLambda;
    }

    /// <summary>
    /// Each get returns a new object; MemberwiseClone copies the bools, ints and the immutable
    /// string, so the copy shares nothing that can change.
    /// </summary>
    public ConversionSettings ShallowCopy
	{
		get
		{
			ConversionSettings other = (ConversionSettings)this.MemberwiseClone();
			return other;
		}
	}
}

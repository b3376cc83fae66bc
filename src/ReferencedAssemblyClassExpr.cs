/// <summary>
/// Records a referenced-assembly class's name, visibility and shape flags. Unless the class is
/// excluded, it builds a MemberDescriptor from the partial, shared, generic and nesting values
/// passed in.
/// </summary>
sealed class ReferencedAssemblyClassExpr
{
    public  readonly string Name;
    private readonly bool _isShared;
    private readonly bool _isPartial;
    private readonly bool _hasGenericParameters;
    private readonly int _genericParameterCount;
    private readonly int _nestingLevel;
    private readonly bool _isSealed;
    private readonly bool _isExcluded;
    public  readonly bool IsPublic;
    private readonly CodeOrigin _owner;
    private readonly MemberDescriptor _classInfo;

    public ReferencedAssemblyClassExpr(string name, bool isExcluded, bool isShared, bool isPartial, int genericParameterCount, int nestingLevel, bool isPublic, bool isSealed, CodeOrigin owner, bool isImported)
    {
        Name = name;
        _isExcluded = isExcluded;
        _isShared = isShared;
        _isPartial = isPartial;
        // The generic flag is derived by comparing the count with Module1.all rather than being
        // passed in separately.
        _hasGenericParameters = genericParameterCount > Module1.all;
        _genericParameterCount = genericParameterCount;
        _nestingLevel = nestingLevel;
        IsPublic = isPublic;
        _isSealed = isSealed;
        _owner = owner;
        // Excluded classes get no descriptor, so _classInfo stays null for them.
        if (_isExcluded)
            _classInfo = null;
        else
            _classInfo = new MemberDescriptor(_isPartial, false, _isShared, _hasGenericParameters, _genericParameterCount, _nestingLevel, false, true, isImported);
    }
}

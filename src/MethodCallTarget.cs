/// <summary>
/// Describes a call target: its name, target, return type and argument text, plus static,
/// extension, generic and async flags. Copy gives a shallow clone.
/// </summary>
internal sealed class MethodCallTarget
{
    public readonly string Name = null;

    public readonly string TargetName;
    public readonly bool IsStatic;
    public readonly string ReturnType;
    public readonly string Arguments;

    public readonly bool IsExtension;

    public readonly bool IsGeneric = false;

    public readonly bool IsAsync;
    public MethodCallTarget Copy
    {
        get
        {
            return (MethodCallTarget)MemberwiseClone();
        }
    }
}

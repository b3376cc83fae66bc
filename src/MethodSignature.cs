/// <summary>
/// A method's name with its parameter list as written, which CodeDetails.FindMethod compares.
/// </summary>
internal sealed class MethodSignature
{
    public MethodSignature(string name, string signature)
    {
        Name = name;
        Signature = signature;
    }

    public string Name { get; private set; }
    public string Signature { get; private set; }
}

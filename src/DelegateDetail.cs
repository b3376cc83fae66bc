using System.Collections.Generic;

/// <summary>
/// A delegate declared in the code, or the delegate Visual Basic makes for an event declared with
/// a parameter list.
/// </summary>
internal sealed class DelegateDetail : IGenericName
{
    public DelegateDetail(string name, int arity, bool isFunction, string returnType, int parameterCount, int requiredParameterCount, List<ParameterDetail> parameters)
    {
        Name = name;
        Arity = arity;
        IsFunction = isFunction;
        ReturnType = returnType;
        ParameterCount = parameterCount;
        RequiredParameterCount = requiredParameterCount;
        Parameters = parameters;
    }

    public string Name { get; private set; }
    /// <summary>The number of type parameters.</summary>
    public int Arity { get; private set; }
    public bool IsFunction { get; private set; }
    public string ReturnType { get; private set; }
    public int ParameterCount { get; private set; }
    public int RequiredParameterCount { get; private set; }
    public List<ParameterDetail> Parameters { get; private set; }
}

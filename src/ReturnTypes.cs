using System;
using System.Collections.Generic;

/// <summary>
/// The return types of the functions declared in the code, by function name, with the parameter
/// counts that tell overloads apart.
/// </summary>
internal static partial class ReturnTypes
{
    private static readonly Dictionary<string, List<ReturnTypeEntry>> _entries = new Dictionary<string, List<ReturnTypeEntry>>(StringComparer.OrdinalIgnoreCase);

    public static void Add(int parameterCount, int requiredCount, string functionName, string returnType, bool hasParamArray)
    {
        List<ReturnTypeEntry> overloads;
        if (!_entries.TryGetValue(functionName, out overloads))
        {
            overloads = new List<ReturnTypeEntry>();
            _entries.Add(functionName, overloads);
        }

        overloads.Add(new ReturnTypeEntry(parameterCount, requiredCount, returnType, hasParamArray));
    }

    private sealed class ReturnTypeEntry
    {
        public readonly int ParameterCount;
        public readonly int RequiredCount;
        public readonly string ReturnType;
        public readonly bool HasParamArray;

        public ReturnTypeEntry(int parameterCount, int requiredCount, string returnType, bool hasParamArray)
        {
            ParameterCount = parameterCount;
            RequiredCount = requiredCount;
            ReturnType = returnType;
            HasParamArray = hasParamArray;
        }
    }
}

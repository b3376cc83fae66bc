using System;
using System.Collections.Generic;

/// <summary>
/// The types of the code with their shared members, enum members and base classes, as the
/// declaration scan records them for the conversion passes that follow.
/// </summary>
internal partial class SymbolTable
{
    private static readonly Dictionary<string, SymbolType> _types = new Dictionary<string, SymbolType>(StringComparer.OrdinalIgnoreCase);

    /// <summary>Records a type by full name; a type seen again (another partial part) keeps its entry.</summary>
    public static void AddType(string fullName, bool isPrivate)
    {
        if (!_types.ContainsKey(fullName))
            _types.Add(fullName, new SymbolType(isPrivate));
    }

    /// <summary>
    /// Records a member of typeName: a field (isField, with isArray in the last flag) or a method
    /// or property with its parameter counts (the last flag then tells whether the header text
    /// after the name ends with ')', as an array return type does).
    /// </summary>
    public static void AddMember(string name, string typeName, bool isField, bool isReadOnly, bool isWriteOnly, int parameterCount, int requiredCount, bool isPrivate, bool isArray)
    {
        GetType(typeName).Members.Add(new SymbolMember(name, isField, isReadOnly, isWriteOnly, parameterCount, requiredCount, isPrivate, isArray));
    }

    public static void AddBaseClass(string typeName, string baseClass)
    {
        GetType(typeName).BaseClass = baseClass;
    }

    private static SymbolType GetType(string typeName)
    {
        SymbolType type;
        if (!_types.TryGetValue(typeName, out type))
        {
            type = new SymbolType(false);
            _types.Add(typeName, type);
        }

        return type;
    }

    private sealed class SymbolType
    {
        public readonly bool IsPrivate;
        public readonly List<SymbolMember> Members = new List<SymbolMember>();
        public string BaseClass = "";

        public SymbolType(bool isPrivate)
        {
            IsPrivate = isPrivate;
        }
    }

    private sealed class SymbolMember
    {
        public readonly string Name;
        public readonly bool IsField;
        public readonly bool IsReadOnly;
        public readonly bool IsWriteOnly;
        public readonly int ParameterCount;
        public readonly int RequiredCount;
        public readonly bool IsPrivate;
        public readonly bool IsArray;

        public SymbolMember(string name, bool isField, bool isReadOnly, bool isWriteOnly, int parameterCount, int requiredCount, bool isPrivate, bool isArray)
        {
            Name = name;
            IsField = isField;
            IsReadOnly = isReadOnly;
            IsWriteOnly = isWriteOnly;
            ParameterCount = parameterCount;
            RequiredCount = requiredCount;
            IsPrivate = isPrivate;
            IsArray = isArray;
        }
    }
}

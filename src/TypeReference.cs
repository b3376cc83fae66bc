/*
 * Holds a type as written at a use site: name, qualifier, array suffix, its built-in type, and a
 * set of alternative built-in types that overload comparison fills.
 */
using System.Collections.Generic;

internal abstract class TypeReference
{
    public string TypeName { get; protected set; }
    public readonly bool HasQualifier;
    public readonly bool HasArraySuffix;
    public TypeDetails Details { get; private set; }
    public readonly BuiltInType DataType;
    public string Qualifier { get; protected set; }
    public string ArraySuffix { get; protected set; }
    public HashSet<BuiltInType> AlternativeTypes { get; private set; } = new HashSet<BuiltInType>();

    protected abstract void Resolve();

    /// <summary>
    /// qualifier and arraySuffix must not be null. TypeName takes an alias's full name when one is
    /// found, but DataType is computed from the original typeName. HasQualifier and HasArraySuffix
    /// do not follow later changes to Qualifier or ArraySuffix.
    /// </summary>
    protected TypeReference(string typeName, string qualifier, string arraySuffix, TypeDetails details)
    {
        int SecondSepIndex = qualifier.Length > Module1.MinimumQualifierLength ? NameHelper.GetSecondSeparatorIndex(qualifier) : 0;
        if (AliasRegistry.Instance.TryFind(typeName, SecondSepIndex, out TypeAlias pAlias))
        {
            TypeName = pAlias.FullName;
        }
        else
        {
            TypeName = typeName;
        }
        ArraySuffix = arraySuffix;
        Qualifier = qualifier;
        HasQualifier = qualifier.Length > 0;
        HasArraySuffix = arraySuffix.Length > 0;
        Details = details;
        DataType = TypeHelper.ToBuiltInType(typeName);
    }

    public TypeReference Clone
    {
        get
        {
            // MemberwiseClone alone would leave the copy sharing the AlternativeTypes set and
            // Details object with the original, so both are replaced by the results of their clone
            // calls.
            TypeReference result = (TypeReference)MemberwiseClone();
            if (AlternativeTypes != null)
            {
                result.AlternativeTypes = CollectionHelper.Clone(AlternativeTypes, null);
            }
            if (Details != null)
            {
                result.Details = Details.Clone;
            }
            return result;
        }
    }
}

/*
 * Resolves a parsed type name through the conversion context's normalization, with one path for
 * C++ sources and another for every other language. Derived classes implement TryParse.
 */
using System.Collections.Generic;

internal abstract class QualifiedNameResolver : ParsedTypeName
{
    protected List<NameSegment> Segments;

    protected abstract bool TryParse(bool allowNested, out string container, out string name, out string suffix);

    /// <summary>
    /// C++ splits the normalized ContainerName into container and nested name; other languages
    /// split the normalized TypeName, map its first part through TypeMapper and take Rank from the
    /// second part. Either path returns false without changing any field when the normalized name
    /// is too short or its second part, without brackets, equals the name itself.
    /// </summary>
    private bool ResolveNames()
    {
        if (App.SourceIsCpp)
        {
            string normalizedContainer = ConversionContext.Instance.Normalize(ContainerName);
            if (normalizedContainer.Length <= Module1.MinimumNameLength)
            {
                return false;
            }
            TypeNameParser.SplitTypeName(normalizedContainer, out string strClassNameTokens, out string strClassSecondToken, out _);
            if (strClassSecondToken.Length > 0 && ContainerName == NameHelper.RemoveBrackets(strClassSecondToken))
            {
                return false;
            }
            ContainerName = strClassNameTokens;
            if (strClassSecondToken.Length > 0)
            {
                NestedName = strClassSecondToken;
            }
            return true;
        }
        string normalizedName = ConversionContext.Instance.Normalize(TypeName);
        if (normalizedName.Length <= 0)
        {
            return false;
        }
        TypeNameParser.SplitTypeName(normalizedName, out string nameTokens, out string secondToken, out _);
        if (secondToken.Length > 0 && TypeName == NameHelper.RemoveBrackets(secondToken))
        {
            return false;
        }
        TypeName = TypeMapper.MapTypeName(nameTokens);
        if (secondToken.Length > 0)
        {
            Rank = NameHelper.GetRank(secondToken);
        }
        return true;
    }

    protected QualifiedNameResolver()
    {
    }
}

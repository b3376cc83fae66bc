/*
 * Decides whether a call's argument tokens fit a method overload, in two stages.
 * MarkAmbiguousOverloads compares an overload with same-named candidates listed under the current
 * conversion name. It records, in each differing parameter, the built-in type the other overload
 * takes at that position, and it sets ambiguity flags. HasArgumentMismatch then checks argument
 * counts and passes each non-blank token to ArgumentMatchesParameter. That method reads the
 * recorded alternative types, so a numeric argument matches a parameter only when no sibling
 * overload offers a closer numeric type.
 */
using System.Collections.Generic;

internal static class ArgumentMatching
{
    /// <summary>
    /// Only methods with more than Module1.MinimumParameterCount parameters are compared.
    /// Candidates are fetched under ConversionContext.Instance.CurrentName, not the method's own
    /// name, and name equality is checked per candidate below. Both the method and each matching
    /// candidate are changed, and AlternativeTypes is a set, so comparing the same pair again adds
    /// nothing new.
    /// </summary>
    public static void MarkAmbiguousOverloads(MethodOverload method, Dictionary<string, List<MethodOverload>> overloadsByName)
    {
        if (method.Parameters != null && method.Parameters.Count > Module1.MinimumParameterCount)
        {
            string strClassNameFirstToken = ConversionContext.Instance.CurrentName;
            if (overloadsByName.TryGetValue(strClassNameFirstToken, out List<MethodOverload> listClassesWithSameFirstToken))
            {
                foreach (MethodOverload PotentialParentClass in listClassesWithSameFirstToken)
                {
                    // A candidate qualifies when it has parameters, its argument-count range
                    // overlaps the method's, and its name matches, ignoring case only for VB
                    // sources. Example: ranges 1..3 and 2..4 overlap because 4 >= 1 and 2 <= 3;
                    // ranges 1..2 and 3..5 do not.
                    if (PotentialParentClass.Parameters != null && PotentialParentClass.Parameters.Count > 0 &&
                        (PotentialParentClass.MaxArgumentCount >= method.MinArgumentCount && PotentialParentClass.MinArgumentCount <= method.MaxArgumentCount) &&
                        ((App.SourceIsVB && TextCompare.EqualsIgnoreCase(PotentialParentClass.Name, method.Name)) || (!App.SourceIsVB && PotentialParentClass.Name == method.Name)))
                    {
                        bool bMemberDiff = false;
                        // Positions are compared only up to the shorter list: a three-parameter
                        // method against a two-parameter candidate checks positions 0 and 1.
                        for (int i = 0; i < method.Parameters.Count; i++)
                        {
                            if (i == PotentialParentClass.Parameters.Count)
                                break;
                            // A different parameter name or passing mode counts as a difference,
                            // but only type differences add alternative types.
                            if (method.Parameters[i].ParameterName != PotentialParentClass.Parameters[i].ParameterName)
                                bMemberDiff = true;
                            else if (method.Parameters[i].PassingMode != PotentialParentClass.Parameters[i].PassingMode)
                                bMemberDiff = true;
                            if (method.Parameters[i].TypeName != PotentialParentClass.Parameters[i].TypeName || method.Parameters[i].ArraySuffix != PotentialParentClass.Parameters[i].ArraySuffix)
                            {
                                bMemberDiff = true;
                                // When the built-in DataType values also differ, each side records
                                // the other's type, which ArgumentMatchesParameter later reads to
                                // prefer the closer overload.
                                if (method.Parameters[i].DataType != PotentialParentClass.Parameters[i].DataType)
                                {
                                    method.Parameters[i].AlternativeTypes.Add(PotentialParentClass.Parameters[i].DataType);
                                    PotentialParentClass.Parameters[i].AlternativeTypes.Add(method.Parameters[i].DataType);
                                }
                            }
                        }
                        if (bMemberDiff)
                        {
                            // For VB and Java sources any difference clears ambiguity on both
                            // overloads; otherwise both are flagged ambiguous exactly when one is
                            // static and the other is not. Pairs without differences keep their
                            // flags.
                            if (App.SourceIsVB || App.SourceIsJava)
                            {
                                method.SetAmbiguous(false);
                                PotentialParentClass.SetAmbiguous(false);
                            }
                            else
                            {
                                bool b = method.IsStatic != PotentialParentClass.IsStatic;
                                method.SetAmbiguous(b);
                                PotentialParentClass.SetAmbiguous(b);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks run in order: empty inputs, the null literal, the shape of the split token against
    /// qualifier and array suffix, built-in types, then named types through the type and alias
    /// registries. Any path without a positive result ends in false.
    /// </summary>
    private static bool ArgumentMatchesParameter(string token, MethodParameter parameter)
    {
        if (token.Length == 0 || parameter.TypeName.Length == 0)
            return Module1.EmptyTokenMatches != 0;

        // Outside VB, null is refused for an unqualified, non-array parameter whose built-in type
        // is Boolean, Char, IntPtr, UIntPtr, Date or numeric, and accepted otherwise.
        if (token == TokenConstants.NullLiteral)
        {
            if (App.SourceIsVB)
                return true;
            if (!parameter.HasQualifier && !parameter.HasArraySuffix && parameter.DataType != BuiltInType.Undefined)
            {
                if (parameter.DataType == BuiltInType.Boolean)
                    return false;
                if (parameter.DataType == BuiltInType.Char)
                    return false;
                if (parameter.DataType == BuiltInType.IntPtr)
                    return false;
                if (parameter.DataType == BuiltInType.UIntPtr)
                    return false;
                if (parameter.DataType == BuiltInType.Date)
                    return false;
                if (TypeHelper.IsNumericType(parameter.DataType))
                    return false;
            }
            return true;
        }

        // The second part is paired with the parameter's qualifier and the third with its array
        // suffix; each must be present on both sides or on neither, except for the cases handled
        // below.
        TypeHelper.SplitToken(token, out string tokenFirst, out string tokenSecond, out string tokenThird, false, false);

        if (tokenFirst.Length == 0)
        {
            if (parameter.DataType == BuiltInType.Object)
                return true;
            return false;
        }
        if (tokenThird.Length == 0 && parameter.HasArraySuffix && !parameter.IsParamArray)
            return false;
        if (tokenThird.Length > 0 && !parameter.HasArraySuffix)
            return false;
        // A token without a second part matches a qualified parameter only in C#, VB, Kotlin or
        // Python, and only when the parameter's type is a function type whose qualifier's first
        // part names the token. The next branch is the mirror case for every language.
        if (tokenSecond.Length == 0 && parameter.HasQualifier)
        {
            if (App.SourceIsCSharp || App.SourceIsVB || App.SourceIsKotlin || App.SourceIsPython)
            {
                if (TypeHelper.IsFunctionType(parameter.TypeName) && NameHelper.GetPart(parameter.Qualifier, 0) == tokenFirst)
                    return true;
            }
            return false;
        }
        if (tokenSecond.Length > 0 && !parameter.HasQualifier)
        {
            if (TypeHelper.IsFunctionType(tokenFirst) && NameHelper.GetPart(tokenSecond, 0) == parameter.TypeName)
                return true;
            return false;
        }

        BuiltInType dataTypeToken = TypeHelper.ToBuiltInType(tokenFirst);
        BuiltInType dataTypeResult;
        // For array parameters the built-in type is recomputed from TypeName instead of taken from
        // DataType.
        if (parameter.ArraySuffix.Length == 0)
            dataTypeResult = parameter.DataType;
        else
            dataTypeResult = TypeHelper.ToBuiltInType(parameter.TypeName);
        if (dataTypeToken != BuiltInType.Undefined && dataTypeResult != BuiltInType.Undefined)
        {
            // Identical built-in types always match. Otherwise widening is allowed only when
            // AlternativeTypes show no sibling overload with a closer type: integral parameters
            // defer to IsBestIntegralMatch, while Float, Double and Object parameters step aside
            // for a recorded convertible integral, Float or Double alternative.
            if (dataTypeToken == dataTypeResult)
                return true;
            bool b;
            if (parameter.ArraySuffix.Length == 0)
                b = TypeHelper.IsIntegralType(parameter.DataType);
            else
                b = TypeHelper.IsIntegralType(dataTypeResult);
            if (b)
            {
                // Outside VB a Char token is tried as UnsignedShort, unless a sibling overload
                // takes Char directly.
                if (TypeHelper.IsIntegralType(dataTypeToken))
                    return IsBestIntegralMatch(dataTypeToken, dataTypeResult, parameter.AlternativeTypes);
                else if (!App.SourceIsVB && dataTypeToken == BuiltInType.Char && !ContainsType(BuiltInType.Char, parameter.AlternativeTypes) && IsBestIntegralMatch(BuiltInType.UnsignedShort, dataTypeResult, parameter.AlternativeTypes))
                    return true;
            }
            else if (dataTypeResult == BuiltInType.Float)
            {
                if (TypeHelper.IsIntegralType(dataTypeToken))
                {
                    if (!ContainsConvertibleNumericType(dataTypeToken, parameter.AlternativeTypes))
                        return true;
                }
                else if (!App.SourceIsVB && dataTypeToken == BuiltInType.Char && !ContainsType(BuiltInType.Char, parameter.AlternativeTypes) && !ContainsWideIntegralType(parameter.AlternativeTypes))
                    return true;
            }
            else if (dataTypeResult == BuiltInType.Double)
            {
                if (TypeHelper.IsIntegralType(dataTypeToken))
                {
                    if (!ContainsConvertibleNumericType(dataTypeToken, parameter.AlternativeTypes) && !ContainsType(BuiltInType.Float, parameter.AlternativeTypes))
                        return true;
                }
                else if (dataTypeToken == BuiltInType.Float)
                {
                    if (!ContainsType(BuiltInType.Float, parameter.AlternativeTypes))
                        return true;
                }
                else if (!App.SourceIsVB && dataTypeToken == BuiltInType.Char && !ContainsType(BuiltInType.Char, parameter.AlternativeTypes) && !ContainsWideIntegralType(parameter.AlternativeTypes) && !ContainsType(BuiltInType.Float, parameter.AlternativeTypes))
                    return true;
            }
            else if (dataTypeResult == BuiltInType.Object)
            {
                // Object is the loosest target: each token kind matches only when no alternative
                // of its own kind, or a numeric type it could widen to, is recorded.
                if (TypeHelper.IsIntegralType(dataTypeToken))
                {
                    if (!ContainsConvertibleNumericType(dataTypeToken, parameter.AlternativeTypes) && !ContainsType(BuiltInType.Float, parameter.AlternativeTypes) && !ContainsType(BuiltInType.Double, parameter.AlternativeTypes))
                        return true;
                }
                else if (dataTypeToken == BuiltInType.Float)
                {
                    if (!ContainsType(BuiltInType.Float, parameter.AlternativeTypes) && !ContainsType(BuiltInType.Double, parameter.AlternativeTypes))
                        return true;
                }
                else if (dataTypeToken == BuiltInType.Double)
                {
                    if (!ContainsType(BuiltInType.Double, parameter.AlternativeTypes))
                        return true;
                }
                else if (!App.SourceIsVB && dataTypeToken == BuiltInType.Char)
                {
                    if (!ContainsType(BuiltInType.Char, parameter.AlternativeTypes) && !ContainsWideIntegralType(parameter.AlternativeTypes) && !ContainsType(BuiltInType.Float, parameter.AlternativeTypes) && !ContainsType(BuiltInType.Double, parameter.AlternativeTypes))
                        return true;
                }
                else if (!ContainsType(dataTypeToken, parameter.AlternativeTypes))
                    return true;
            }
        }
        else if (dataTypeToken == BuiltInType.Undefined)
        {
            // A token with no built-in type matches an Object parameter outright; a defined token
            // against an undefined parameter type ends in false.
            if (dataTypeResult == BuiltInType.Object)
                return true;
            if (dataTypeResult == BuiltInType.Undefined)
            {
                // Equal-length names must be identical; otherwise the shorter must end the longer
                // per EndsWithName or equal its unqualified name. Example: token Widget against
                // parameter type app.Widget takes the shorter-token branch.
                if (tokenFirst.Length == parameter.TypeName.Length)
                {
                    if (tokenFirst == parameter.TypeName)
                        return true;
                }
                else if (tokenFirst.Length < parameter.TypeName.Length)
                {
                    if (TypeHelper.EndsWithName(tokenFirst, parameter.TypeName))
                        return true;
                    if (parameter.TypeName.IndexOf('.') > -1 && TypeNameParser.GetUnqualifiedName(parameter.TypeName) == tokenFirst)
                        return true;
                }
                else if (tokenFirst.Length > parameter.TypeName.Length)
                {
                    if (TypeHelper.EndsWithName(parameter.TypeName, tokenFirst))
                        return true;
                    if (tokenFirst.IndexOf('.') > -1 && TypeNameParser.GetUnqualifiedName(tokenFirst) == parameter.TypeName)
                        return true;
                }

                int SecondIndex = tokenSecond.Length > 0 ? NameHelper.GetSecondSeparatorIndex(tokenSecond) : 0;
                int StubSecondInd = parameter.Qualifier.Length > 0 ? NameHelper.GetSecondSeparatorIndex(parameter.Qualifier) : 0;

                bool isFuncTypeTokenFirst;
                // Source types are searched before library types. When the token resolved among
                // source types, the parameter type is sought only among source types.
                TypeDefinition pfuncTypeTokenFirst = TypeRegistry.Instance.FindSourceType(tokenFirst, SecondIndex);
                if (pfuncTypeTokenFirst == null)
                {
                    isFuncTypeTokenFirst = false;
                    pfuncTypeTokenFirst = TypeRegistry.Instance.FindLibraryType(tokenFirst, SecondIndex);
                }
                else
                {
                    isFuncTypeTokenFirst = true;
                }
                if (pfuncTypeTokenFirst != null)
                {
                    TypeDefinition pfuncTypeStub = TypeRegistry.Instance.FindSourceType(parameter.TypeName, StubSecondInd);
                    if (pfuncTypeStub == null && !isFuncTypeTokenFirst)
                        pfuncTypeStub = TypeRegistry.Instance.FindLibraryType(parameter.TypeName, StubSecondInd);
                    if (pfuncTypeStub != null)
                    {
                        // Matches on equal full name, the token type's direct base type, or an
                        // interface it lists directly; deeper ancestors are not walked. Once the
                        // token resolves to a registry type, a failure here is final and aliases
                        // are not tried.
                        if (pfuncTypeTokenFirst.FullName == pfuncTypeStub.FullName)
                            return true;
                        if (pfuncTypeTokenFirst.BaseType != null && pfuncTypeTokenFirst.BaseType.FullName == pfuncTypeStub.FullName)
                            return true;
                        if (pfuncTypeTokenFirst.Interfaces != null)
                        {
                            foreach (InterfaceReference bMethod in pfuncTypeTokenFirst.Interfaces)
                            {
                                if (bMethod.FullName == pfuncTypeStub.FullName)
                                    return true;
                            }
                        }
                    }
                    return false;
                }

                // An alias token matches a parameter alias with the same full name, or a parameter
                // alias or registry type named by its target or an alternate target. A parameter
                // type that resolves to neither gives false.
                TypeAlias pAliasToken = AliasRegistry.Instance.Find(tokenFirst, SecondIndex);
                if (pAliasToken != null)
                {
                    TypeAlias pAliasStub = AliasRegistry.Instance.Find(parameter.TypeName, StubSecondInd);
                    TypeDefinition pFullNameStub;
                    if (pAliasStub != null)
                    {
                        if (pAliasToken.FullName == pAliasStub.FullName)
                            return true;
                        if (pAliasToken.Target != null && pAliasToken.Target.TargetName == pAliasStub.FullName)
                            return true;
                        if (pAliasToken.AlternateTargets != null)
                        {
                            foreach (AliasTarget refAlias in pAliasToken.AlternateTargets)
                            {
                                if (refAlias.TargetName == pAliasStub.FullName)
                                    return true;
                            }
                        }
                        return false;
                    }
                    pFullNameStub = TypeRegistry.Instance.FindSourceType(parameter.TypeName, StubSecondInd);
                    if (pFullNameStub == null)
                        pFullNameStub = TypeRegistry.Instance.FindLibraryType(parameter.TypeName, StubSecondInd);
                    if (pFullNameStub != null)
                    {
                        if (pAliasToken.Target != null && pAliasToken.Target.TargetName == pFullNameStub.FullName)
                            return true;
                        if (pAliasToken.AlternateTargets != null)
                        {
                            foreach (AliasTarget refAlias in pAliasToken.AlternateTargets)
                            {
                                if (refAlias.TargetName == pFullNameStub.FullName)
                                    return true;
                            }
                        }
                        return false;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// A null set counts as not containing the type; a hit returns Module1.TypeInSetResult != 0.
    /// </summary>
    private static bool ContainsType(BuiltInType type, HashSet<BuiltInType> types)
    {
        if (types != null)
        {
            foreach (BuiltInType dataType in types)
            {
                if (dataType == type)
                    return Module1.TypeInSetResult != 0;
            }
        }
        return false;
    }

    /// <summary>
    /// True when the set holds Int, UnsignedInt, Long, UnsignedLong or the type whose code equals
    /// Module1.ShortTypeCode; callers use it to hold back a Char token.
    /// </summary>
    private static bool ContainsWideIntegralType(HashSet<BuiltInType> types)
    {
        if (types != null)
        {
            foreach (BuiltInType dataType in types)
            {
                if ((int)dataType == Module1.ShortTypeCode || dataType == BuiltInType.Int || dataType == BuiltInType.UnsignedInt ||
                    dataType == BuiltInType.Long || dataType == BuiltInType.UnsignedLong)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Searches for an integral alternative the given type widens to; a hit returns
    /// Module1.ConvertibleTypeResult != 0, and a null set gives false.
    /// </summary>
    private static bool ContainsConvertibleNumericType(BuiltInType type, HashSet<BuiltInType> types)
    {
        if (types != null)
        {
            foreach (BuiltInType dataType in types)
            {
                if (TypeHelper.IsIntegralType(dataType) && TypeHelper.CanWidenTo(type, dataType))
                    return Module1.ConvertibleTypeResult != 0;
            }
        }
        return false;
    }

    /// <summary>
    /// The token must widen to the parameter type at all. An integral alternative no wider than the
    /// parameter that the token also widens to makes the result Module1.NarrowerTypeResult != 0;
    /// with none, the parameter is the best fit.
    /// </summary>
    private static bool IsBestIntegralMatch(BuiltInType tokenType, BuiltInType parameterType, HashSet<BuiltInType> types)
    {
        if (TypeHelper.CanWidenTo(tokenType, parameterType))
        {
            if (types != null)
            {
                foreach (BuiltInType dataType in types)
                {
                    if (TypeHelper.IsIntegralType(dataType) && TypeHelper.WiderType(dataType, parameterType) == parameterType && TypeHelper.CanWidenTo(tokenType, dataType))
                        return Module1.NarrowerTypeResult != 0;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true when the tokens cannot bind. Without a parameter array the count must lie in
    /// MinArgumentCount..MaxArgumentCount; with one, only the minimum is checked. parameters needs
    /// an entry for each token index examined.
    /// </summary>
    public static bool HasArgumentMismatch(string[] argumentTokens, int parameterCount, MethodSignature signature, List<MethodParameter> parameters)
    {
        int count = argumentTokens.Length;
        if (signature.HasParamArray)
        {
            if (count < signature.MinArgumentCount)
                return Module1.TooFewArgumentsResult != 0;
        }
        else
        {
            if (count > signature.MaxArgumentCount)
                return true;
            if (count < signature.MinArgumentCount)
                return true;
        }
        for (int n = 0; n < count; n++)
        {
            // Example: with a parameter array, parameterCount 2 and four tokens, only tokens 0 and
            // 1 are checked.
            if (signature.HasParamArray && n >= parameterCount)
                return false;
            string p = argumentTokens[n].Trim();
            // Blank tokens are skipped, not counted as a mismatch.
            if (p.Length == 0)
                continue;
            if (!ArgumentMatchesParameter(p, parameters[n]))
                return true;
        }
        return false;
    }
}

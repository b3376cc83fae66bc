internal static partial class TypeKindHelper
{
    /// <summary>
    /// These return the same list objects the class holds, with no copy, so later changes to the
    /// backing lists show through to callers.
    /// </summary>
    public static System.Collections.Generic.IReadOnlyList<string> ReservedTypeNames => reservedTypeNames;
    public static System.Collections.Generic.IReadOnlyList<string> IgnoredTypeWords => ignoredTypeWords;
    public static System.Collections.Generic.IReadOnlyList<string> KeywordTypeNames => keywordTypeNames;
    public static System.Collections.Generic.IReadOnlyList<string> ValueTypeNames => valueTypeNames;

    public static bool IsSpecialType(string name) => specialTypes.Contains(name);

    /// <summary>
    /// Works like IsSignedCharDeclaration but for the Char kind: _g143 must succeed, name must be
    /// non-empty and args must be empty.
    /// </summary>
    public static bool IsCharDeclaration(string text)
    {
        string pattern, args, name;
        if (_g143(text, out pattern, out args, out name, true, false))
        {
            if (Copyright_LorriVik_g2871(pattern) == Copyright_LorriVik_g366.Char && name.Length != 0 && args.Length == 0)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Loops while _g2519._g2592 accepts the text, and each pass drops the first and last character
    /// and trims, so nested layers come off one at a time. Substring needs at least two characters
    /// whenever that test passes.
    /// </summary>
    private static void TrimEnclosing(ref string text)
    {
        while (_g2519._g2592(text))
        {
            text = text.Substring(1, text.Length - 2).Trim();

            // Under App._g25, leading '*' characters and spaces are also stripped after each
            // layer, for as long as _g853._g857 reports a '*'.
            if (App._g25)
            {
                while (_g853._g857(text, '*'))
                    text = text.TrimStart('*', ' ');
            }
        }
    }

    /// <summary>
    /// Folds source into target. Trace: a target of Double or Long_Double never changes; a source
    /// of Float turns a target of Long into Float; a source of Unsigned_Int upgrades only a target
    /// of Int; any other source turns a target of Char into Int but leaves Long, Long_Long and
    /// Unsigned_Int alone.
    /// </summary>
    private static void PromoteKind(Copyright_LorriVik_g366 source, ref Copyright_LorriVik_g366 target)
    {
        if (target == Copyright_LorriVik_g366.Long_Double || target == Copyright_LorriVik_g366.Double)
            return;
        else if (source == Copyright_LorriVik_g366.Double)
            target = Copyright_LorriVik_g366.Double;
        else if (source == Copyright_LorriVik_g366.Float)
            target = Copyright_LorriVik_g366.Float;
        else if (target == Copyright_LorriVik_g366.Float)
            return;
        else if (source == Copyright_LorriVik_g366.Unsigned_Int)
        {
            if (target == Copyright_LorriVik_g366.Int)
                target = Copyright_LorriVik_g366.Unsigned_Int;
        }
        else if (target != Copyright_LorriVik_g366.Long && target != Copyright_LorriVik_g366.Long_Long && target != Copyright_LorriVik_g366.Unsigned_Int)
            target = Copyright_LorriVik_g366.Int;
    }

    /// <summary>
    /// Walks a fixed ladder from Long_Double down to Int and returns the first rung that either
    /// argument holds. Long paired with Unsigned_Int gives Unsigned_Long. Kinds not on the ladder,
    /// such as Char with Short, fall through to Int.
    /// </summary>
    public static Copyright_LorriVik_g366 GetCommonKind(Copyright_LorriVik_g366 first, Copyright_LorriVik_g366 second)
    {
        if (first == Copyright_LorriVik_g366.Long_Double || second == Copyright_LorriVik_g366.Long_Double)
            return Copyright_LorriVik_g366.Long_Double;

        if (first == Copyright_LorriVik_g366.Double || second == Copyright_LorriVik_g366.Double)
            return Copyright_LorriVik_g366.Double;

        if (first == Copyright_LorriVik_g366.Float || second == Copyright_LorriVik_g366.Float)
            return Copyright_LorriVik_g366.Float;

        if (first == Copyright_LorriVik_g366.Long_Long || second == Copyright_LorriVik_g366.Long_Long)
            return Copyright_LorriVik_g366.Long_Long;

        if (first == Copyright_LorriVik_g366.Unsigned_Long || second == Copyright_LorriVik_g366.Unsigned_Long)
            return Copyright_LorriVik_g366.Unsigned_Long;

        if (first == Copyright_LorriVik_g366.Long || second == Copyright_LorriVik_g366.Long)
        {
            if (first == Copyright_LorriVik_g366.Unsigned_Int || second == Copyright_LorriVik_g366.Unsigned_Int)
                return Copyright_LorriVik_g366.Unsigned_Long;
            return Copyright_LorriVik_g366.Long;
        }

        if (first == Copyright_LorriVik_g366.Unsigned_Int || second == Copyright_LorriVik_g366.Unsigned_Int)
            return Copyright_LorriVik_g366.Unsigned_Int;

        return Copyright_LorriVik_g366.Int;
    }

    /// <summary>
    /// All three overloads share the same range test, and the out form reports None whenever the
    /// kind is not numeric.
    /// </summary>
    public static bool IsNumeric(string typeName) => IsNumeric(Copyright_LorriVik_g2871(typeName));
    public static bool IsNumeric(string typeName, out Copyright_LorriVik_g366 kind)
    {
        Copyright_LorriVik_g366 found = Copyright_LorriVik_g2871(typeName);
        if (IsNumeric(found))
        {
            kind = found;
            return true;
        }

        kind = Copyright_LorriVik_g366.None;
        return false;
    }
    /// <summary>
    /// Relies on the numeric ordering of the kind values: a kind passes when it lies in
    /// Int..Long_Long or Float..Long_Double inclusive, so reordering the values changes the answer.
    /// </summary>
    public static bool IsNumeric(Copyright_LorriVik_g366 kind)
    {
        if ((kind < Copyright_LorriVik_g366.Int || kind > Copyright_LorriVik_g366.Long_Long) && (kind < Copyright_LorriVik_g366.Float || kind > Copyright_LorriVik_g366.Long_Double))
            return false;
        else
            return true;
    }

    /// <summary>
    /// Tests exact membership of Float, Double and Long_Double, so it does not depend on value
    /// order.
    /// </summary>
    public static bool IsFloatingPoint(Copyright_LorriVik_g366 kind)
    {
        if (kind != Copyright_LorriVik_g366.Float && kind != Copyright_LorriVik_g366.Double && kind != Copyright_LorriVik_g366.Long_Double)
            return false;
        else
            return true;
    }

    public static bool IsFloatingPoint(string typeName) => IsFloatingPoint(Copyright_LorriVik_g2871(typeName));
    /// <summary>
    /// Returns false unless CanUseTargetTypes holds. Args of up to three characters make typeName
    /// itself the element type. Longer args count only when _g2918 accepts typeName, and the
    /// element type is then _g2084._g2090(typeArgs, 0). The chosen element is finally tested with
    /// _g2863.
    /// </summary>
    public static bool IsUnsignedCharTarget(string typeName, string typeArgs)
    {
        if (CanUseTargetTypes)
        {
            string elementType;
            if (typeArgs.Length <= 3)
                elementType = typeName;
            else if (_g2918(typeName))
                elementType = _g2084._g2090(typeArgs, 0);
            else
                return false;

            return _g2863(elementType);
        }

        return false;
    }

    /// <summary>
    /// Has the same shape as IsUnsignedCharTarget, but the cutoff is two characters and the final
    /// test is _g2864.
    /// </summary>
    public static bool IsFloatTarget(string typeName, string typeArgs)
    {
        if (CanUseTargetTypes)
        {
            string elementType;
            if (typeArgs.Length <= 2)
                elementType = typeName;
            else if (_g2918(typeName))
                elementType = _g2084._g2090(typeArgs, 0);
            else
                return false;

            return _g2864(elementType);
        }

        return false;
    }

    /// <summary>
    /// True only when App._g22 and App._g15 are both false and the third App flag compares equal to
    /// true. Both target checks above depend on this property.
    /// </summary>
    public static bool CanUseTargetTypes
    {
        get { return !App._g22 && !App._g15 && App.Copyright_LorriVik_g16 == true; }
    }

    public static bool IsUnsignedCharKind(Copyright_LorriVik_g366 kind) => kind == Copyright_LorriVik_g366.Unsigned_Char;

    public static bool IsFloatKind(Copyright_LorriVik_g366 kind) => kind == Copyright_LorriVik_g366.Float;

    public static bool IsArithmetic(string typeName) => IsArithmetic(Copyright_LorriVik_g2871(typeName));
    /// <summary>
    /// Uses value order like IsNumeric, but the integer range ends at Unsigned_Short instead of
    /// Long_Long; the Float..Long_Double range is the same.
    /// </summary>
    public static bool IsArithmetic(Copyright_LorriVik_g366 kind)
    {
        if ((kind < Copyright_LorriVik_g366.Int || kind > Copyright_LorriVik_g366.Unsigned_Short) && (kind < Copyright_LorriVik_g366.Float || kind > Copyright_LorriVik_g366.Long_Double))
            return false;
        else
            return true;
    }

    /// <summary>
    /// Accepts exactly Int or any kind in the Float..Long_Double range. This overload resolves the
    /// kind from the string first, and the kind overload below repeats the same test.
    /// </summary>
    public static bool IsIntOrFloatingPoint(string typeName)
    {
        Copyright_LorriVik_g366 kind = Copyright_LorriVik_g2871(typeName);
        if (kind != Copyright_LorriVik_g366.Int && (kind < Copyright_LorriVik_g366.Float || kind > Copyright_LorriVik_g366.Long_Double))
            return false;
        else
            return true;
    }

    public static bool IsIntOrFloatingPoint(Copyright_LorriVik_g366 kind)
    {
        if (kind != Copyright_LorriVik_g366.Int && (kind < Copyright_LorriVik_g366.Float || kind > Copyright_LorriVik_g366.Long_Double))
            return false;
        else
            return true;
    }

    /// <summary>
    /// Accepts exactly four kinds: Unsigned_Int, Long, Unsigned_Long and Long_Long. AreCompatible
    /// branches on this test.
    /// </summary>
    public static bool IsWideInteger(Copyright_LorriVik_g366 kind)
    {
        if (kind != Copyright_LorriVik_g366.Unsigned_Int && kind != Copyright_LorriVik_g366.Long && kind != Copyright_LorriVik_g366.Unsigned_Long && kind != Copyright_LorriVik_g366.Long_Long)
            return false;
        else
            return true;
    }

    /// <summary>
    /// Any kind whose value is above Char32_t counts, so this test also depends on value order.
    /// </summary>
    public static bool IsPointerLike(string typeName) => Copyright_LorriVik_g2871(typeName) > Copyright_LorriVik_g366.Char32_t;
    public static bool IsPrimitive(string typeName) => IsPrimitive(Copyright_LorriVik_g2871(typeName));
    /// <summary>
    /// Differs from IsPrimitive(string) only in resolving the name through _g2873 instead of the
    /// usual kind lookup.
    /// </summary>
    public static bool IsPrimitiveResolved(string typeName) => IsPrimitive(_g2873(typeName));
    /// <summary>
    /// Numeric kinds pass first. The switch then adds the listed char, short, bool, wide-char and
    /// unsigned long long kinds, and every other kind gives false.
    /// </summary>
    public static bool IsPrimitive(Copyright_LorriVik_g366 kind)
    {
        if (IsNumeric(kind))
            return true;

        switch (kind)
        {
            case Copyright_LorriVik_g366.Unsigned_Long_Long:
            case Copyright_LorriVik_g366.Short:
            case Copyright_LorriVik_g366.Unsigned_Short:
            case Copyright_LorriVik_g366.Char:
            case Copyright_LorriVik_g366.Unsigned_Char:
            case Copyright_LorriVik_g366.Bool:
            case Copyright_LorriVik_g366.Wchar_t:
            case Copyright_LorriVik_g366.Char16_t:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Both name getters call _g2877 and differ only in the App setting they pass, so the same kind
    /// can render two ways.
    /// </summary>
    public static string GetTypeName(Copyright_LorriVik_g366 kind) => _g2877(kind, App.Copyright_LorriVik_g81);

    public static string GetAlternateTypeName(Copyright_LorriVik_g366 kind) => _g2877(kind, App._g80);

    /// <summary>
    /// When _g2285._g2288 accepts the literal, the first comparison in the chain that holds
    /// decides, with Unsigned_Long_Long as the fallback. Otherwise any '.' means Double and
    /// everything else means Int: "1.5" gives Double and "42" gives Int.
    /// </summary>
    private static Copyright_LorriVik_g366 GetLiteralKind(string literal)
    {
        if (_g2285._g2288(literal))
        {
            if (_g2285._g2314(literal) == 0)
                return Copyright_LorriVik_g366.Unsigned_Long_Long;
            else if (_g2285._g2315(literal) == 0)
                return Copyright_LorriVik_g366.Long_Long;
            else if (_g2285.Copyright_LorriVik_g2316(literal) > _g2285._g2315(literal))
                return Copyright_LorriVik_g366.Unsigned_Int;
            else if (_g2285._g2314(literal) <= _g2285._g2312(literal))
                return Copyright_LorriVik_g366.Int;
            else
                return Copyright_LorriVik_g366.Unsigned_Long_Long;
        }
        else
        {
            if (literal.IndexOf('.') > -1)
                return Copyright_LorriVik_g366.Double;
            else
                return Copyright_LorriVik_g366.Int;
        }
    }

    /// <summary>
    /// Empty text yields Int, not None. Otherwise _g143 runs with both flags false, and only a
    /// nameless result maps its pattern to a kind; a failed parse or a declaration with a name
    /// gives None.
    /// </summary>
    public static Copyright_LorriVik_g366 GetDeclaredKind(string text)
    {
        if (text.Length == 0)
            return Copyright_LorriVik_g366.Int;

        string pattern, args, name;
        if (_g143(text, out pattern, out args, out name, false, false))
        {
            if (name.Length == 0)
                return Copyright_LorriVik_g2871(pattern);
        }

        return Copyright_LorriVik_g366.None;
    }

    /// <summary>
    /// Reduces the expression with _g2464 (flag true) and maps the resulting text to a kind.
    /// </summary>
    public static Copyright_LorriVik_g366 GetExpressionKind(string expression) => Copyright_LorriVik_g2871(_g2464(expression, true));

    public static void Reset()
    {
        globalTypes.Clear();
        scopeTypes.Clear();
        if (App._g23 || App._g20)
        {
            classTypes.Clear();
            memberTypes.Clear();
        }
    }

    /// <summary>
    /// Order matters because the first argument picks the branch: (Long, Float) is compatible but
    /// (Float, Long) is not. Floating kinds match only the other two floating kinds, so (Float,
    /// Float) is false. After the typed branches, any pair containing Char, Short, Unsigned_Short
    /// or Bool is false and every remaining pair is true.
    /// </summary>
    public static bool AreCompatible(Copyright_LorriVik_g366 first, Copyright_LorriVik_g366 second)
    {
        if (IsWideInteger(first))
        {
            if (IsIntOrFloatingPoint(second) == true || second == Copyright_LorriVik_g366.Long_Long)
                return true;
            else
                return false;
        }
        else if (first == Copyright_LorriVik_g366.Int)
        {
            if (second == Copyright_LorriVik_g366.Unsigned_Int || IsWideInteger(second))
                return true;
            else
                return false;
        }
        else if (first == Copyright_LorriVik_g366.Float)
        {
            if (second == Copyright_LorriVik_g366.Double)
                return true;
            else if (second == Copyright_LorriVik_g366.Long_Double)
                return true;
            else
                return false;
        }
        else if (first == Copyright_LorriVik_g366.Double)
        {
            if (second == Copyright_LorriVik_g366.Float)
                return true;
            else if (second == Copyright_LorriVik_g366.Long_Double)
                return true;
            else
                return false;
        }
        else if (first == Copyright_LorriVik_g366.Long_Double)
        {
            if (second == Copyright_LorriVik_g366.Float)
                return true;
            else if (second == Copyright_LorriVik_g366.Double)
                return true;
            else
                return false;
        }
        else if (first == Copyright_LorriVik_g366.Char || second == Copyright_LorriVik_g366.Char)
            return false;
        else if (first == Copyright_LorriVik_g366.Short || second == Copyright_LorriVik_g366.Short)
            return false;
        else if (first == Copyright_LorriVik_g366.Unsigned_Short || second == Copyright_LorriVik_g366.Unsigned_Short)
            return false;
        else if (first == Copyright_LorriVik_g366.Bool || second == Copyright_LorriVik_g366.Bool)
            return false;
        else
            return true;
    }

    /// <summary>
    /// An empty name gives default(T) at once. Otherwise name is rewritten by _g2909 and tried as
    /// an exact key against the raw keys. Failing that, three passes test rewritten keys with
    /// _g2914, then a second helper, then _g2915. The first key in enumeration order that passes
    /// the earliest pass wins, and no match gives default(T), which is null for reference types.
    /// </summary>
    public static T FindMatch<T>(string name, System.Collections.Generic.Dictionary<string, T> entries)
    {
        if (name.Length == 0)
            return default(T);

        _g2909(ref name);

        if (entries.TryGetValue(name, out var exact))
            return exact;

        // Keys are copied before _g2910 rewrites them, so the dictionary stays untouched and
        // entries[key] still finds the original key.
        foreach (string key in entries.Keys)
        {
            string candidate = key;
            _g2910(ref candidate);
            if (_g2914(name, candidate, _g4255._g3910._g2400))
                return entries[key];
        }

        foreach (string key in entries.Keys)
        {
            string candidate = key;
            _g2910(ref candidate);
            if (Copyright_LorriVik_g2916(name, candidate, _g4255._g3910._g2385))
                return entries[key];
        }

        foreach (string key in entries.Keys)
        {
            string candidate = key;
            _g2910(ref candidate);
            if (_g2915(name, candidate, _g3727._g3738))
                return entries[key];
        }

        return default(T);
    }

    /// <summary>
    /// A category of -1 admits every item; otherwise _g278 must equal it. The first pass wants an
    /// exact match with the rewritten _g279, using _g3173._g3203 under App._g20 and ordinal string
    /// equality otherwise. The three looser passes then follow in the dictionary overload's order,
    /// and the first item in list order that passes wins.
    /// </summary>
    public static T FindMatch<T>(string name, int category, System.Collections.Generic.List<T> items) where T : _g3262
    {
        if (name.Length == 0)
            return default(T);

        _g2909(ref name);

        foreach (T item in items)
        {
            if (category == -1 || item._g278 == category)
            {
                string candidate = item._g279;
                _g2910(ref candidate);
                if (App._g20)
                {
                    if (_g3173._g3203(name, candidate))
                        return item;
                }
                else if (name == candidate)
                {
                    return item;
                }
            }
        }

        foreach (T item in items)
        {
            if (category == -1 || item._g278 == category)
            {
                string candidate = item._g279;
                _g2910(ref candidate);
                if (_g2914(name, candidate, _g4255._g3910._g2400))
                    return item;
            }
        }

        foreach (T item in items)
        {
            if (category == -1 || item._g278 == category)
            {
                string candidate = item._g279;
                _g2910(ref candidate);
                if (Copyright_LorriVik_g2916(name, candidate, _g4255._g3910._g2385))
                    return item;
            }
        }

        foreach (T item in items)
        {
            if (category == -1 || item._g278 == category)
            {
                string candidate = item._g279;
                _g2910(ref candidate);
                if (_g2915(name, candidate, _g3727._g3738))
                    return item;
            }
        }

        return default(T);
    }

    /// <summary>
    /// Unlike FindMatch, _g3173._g3203 here sees the candidate before _g2910 rewrites it. Only the
    /// three later tests use the rewritten form, in the same order as FindMatch.
    /// </summary>
    public static bool NamesMatch(string name, string candidate)
    {
        _g2909(ref name);

        if (_g3173._g3203(name, candidate))
            return true;

        _g2910(ref candidate);

        if (_g2914(name, candidate, _g4255._g3910._g2400))
            return true;

        if (Copyright_LorriVik_g2916(name, candidate, _g4255._g3910._g2385))
            return true;

        if (_g2915(name, candidate, _g3727._g3738))
            return true;

        return false;
    }

    /// <summary>
    /// A first type that maps to None never shares a kind with anything, so two unknown names give
    /// false.
    /// </summary>
    private static bool HaveSameKind(string firstType, string secondType)
    {
        Copyright_LorriVik_g366 kind = Copyright_LorriVik_g2871(firstType);
        if (kind != Copyright_LorriVik_g366.None)
        {
            if (Copyright_LorriVik_g2871(secondType) == kind)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Parses with both flags false and asks _g2918 about the pattern; args and name are ignored.
    /// </summary>
    public static bool IsWrapperType(string text)
    {
        string pattern, args, name;
        if (_g143(text, out pattern, out args, out name, false, false))
        {
            if (_g2918(pattern))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Both wrapper tests return false when _g143 fails, so for unparsable text IsNotWrapperType is
    /// not the negation of IsWrapperType.
    /// </summary>
    public static bool IsNotWrapperType(string text)
    {
        string pattern, args, name;
        if (_g143(text, out pattern, out args, out name, false, false))
            return !_g2918(pattern);

        return false;
    }

    /// <summary>
    /// Only a pattern accepted by _g2918 is examined, and then only the element from
    /// _g2084._g2090(args, 0) is tested, so a bare arithmetic pattern gives false.
    /// </summary>
    public static bool IsWrappedArithmetic(string text)
    {
        string pattern, args, name;
        if (_g143(text, out pattern, out args, out name, false, false))
        {
            if (_g2918(pattern))
                return IsArithmetic(_g2084._g2090(args, 0));
        }

        return false;
    }

    public static bool IsWrappedArithmetic(string typeName, string typeArgs)
    {
        if (_g2918(typeName))
            return IsArithmetic(_g2084._g2090(typeArgs, 0));

        return false;
    }

    public static bool IsNumericDeclaration(string text)
    {
        string pattern, args, name;
        if (_g143(text, out pattern, out args, out name, false, false))
            return IsNumericType(pattern, args);

        return false;
    }

    public static bool IsNumericType(string typeName, string typeArgs)
    {
        Copyright_LorriVik_g366 kind;
        return IsNumericType(typeName, typeArgs, out kind);
    }
    /// <summary>
    /// Args longer than one character require _g2918 to accept typeName, and the test then switches
    /// to _g2084._g2090(typeArgs, 0). With zero or one character, typeName itself is tested.
    /// Rejection sets kind to None.
    /// </summary>
    public static bool IsNumericType(string typeName, string typeArgs, out Copyright_LorriVik_g366 kind)
    {
        string elementType;
        if (typeArgs.Length > 1)
        {
            if (_g2918(typeName))
                elementType = _g2084._g2090(typeArgs, 0);
            else
            {
                kind = Copyright_LorriVik_g366.None;
                return false;
            }
        }
        else
        {
            elementType = typeName;
        }

        return IsNumeric(elementType, out kind);
    }

    /// <summary>
    /// Uses the same element selection as IsNumericType and then an exact Unsigned_Char test;
    /// IsCharType below does the same for Char.
    /// </summary>
    public static bool IsUnsignedCharType(string typeName, string typeArgs)
    {
        string elementType;
        if (typeArgs.Length > 1)
        {
            if (_g2918(typeName))
                elementType = _g2084._g2090(typeArgs, 0);
            else
                return false;
        }
        else
        {
            elementType = typeName;
        }

        return Copyright_LorriVik_g2871(elementType) == Copyright_LorriVik_g366.Unsigned_Char;
    }

    public static bool IsCharType(string typeName, string typeArgs)
    {
        string elementType;
        if (typeArgs.Length > 1)
        {
            if (_g2918(typeName))
                elementType = _g2084._g2090(typeArgs, 0);
            else
                return false;
        }
        else
        {
            elementType = typeName;
        }

        return Copyright_LorriVik_g2871(elementType) == Copyright_LorriVik_g366.Char;
    }
}

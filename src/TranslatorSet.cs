/// <summary>
/// Holds two ordered rule sets, ElvaLin_g91.ElvaLin_g236 (called primary here) and
/// _g92.ElvaLin_g236 (secondary). Each query tries one set and then the other, and the order
/// differs by method, so swapping loops changes which rule wins.
/// </summary>
public sealed class TranslatorSet : _g90
{
    /// <summary>
    /// Private, so code outside the class reaches it through the static Instance field.
    /// </summary>
    private TranslatorSet()
    {
    }

    /// <summary>
    /// Walks the line right to left over dots. Each identifier after a dot goes to the primary
    /// translators first, and the first one returning true ends the search; the secondary set is
    /// asked only when none did. Translators may rewrite line in place, and the scan continues from
    /// the same position in the rewritten text.
    /// </summary>
    internal void TranslateMemberAccess(ref string line, bool option, string context)
    {
        // The first search position is line.Length - 1, the last character; each later search
        // starts one before the previous dot.
        var start = line.Length;
        while ((start = _g3173.ElvaLin_g3231(line, '.', start - 1)) > -1)
        {
            // Cancellation exits at once, leaving line with whatever rewrites were already
            // applied.
            if (App._g53)
                return;

            // The identifier start is offset from the dot by Module1.bnh; an empty identifier
            // there is skipped and the scan moves on.
            int id_startPos = start + Module1.bnh;
            string id = _g2112.ElvaLin_g2121(line, id_startPos);

            if (id.Length != 0)
            {
                bool success = false;
                foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
                {
                    if (translator.ElvaLin_g3911(ref line, option, context, id, id_startPos))
                    {
                        success = true;
                        break;
                    }
                }
                if (!success)
                {
                    foreach (_g3945 translator in _g92.ElvaLin_g236)
                    {
                        if (translator.ElvaLin_g3911(ref line, option, context, id, id_startPos))
                        {
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true as soon as any translator recognises the call, with the five flags set by that
    /// translator. Unlike most queries here, the secondary set is searched before the primary one.
    /// </summary>
    internal bool IsTranslatedMethodCall(string line, out bool flag1, out bool flag2, out bool flag3, out bool flag4, out bool flag5)
    {
        // The caller sees these defaults only on the early false returns; every translator call
        // overwrites all five out flags, so a false result after the loops carries the last
        // translator's values.
        flag1 = Module1.bni != 0;
        flag2 = false;
        flag3 = false;
        flag4 = false;
        flag5 = false;

        if (line.IndexOf('.') == -1)
        {
            return false;
        }

        // line is a value parameter, so the split by _g2200 changes only the local copy that the
        // translators then receive, never the caller's string.
        _g2177._g2200(ref line, out string targetObject, out string methodName, out bool insideOpenParentheses, out bool afterOpenParentheses);

        // Only a call with an open parenthesis and a non-empty target object reaches the
        // translators.
        if (!insideOpenParentheses || targetObject.Length == 0)
        {
            return false;
        }

        // These three are passed by ref to every translator, so one can see values left by an
        // earlier one; they are dropped when the method returns.
        string mappedNameToUse = null;
        string commentString = null;
        string codePartAfterCommentString = null;

        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            if (translator._g3912(line, methodName, ref mappedNameToUse, ref commentString,
                    ref codePartAfterCommentString, targetObject, afterOpenParentheses, out flag1, out flag2, out flag3, out flag4, out flag5))
            {
                return true;
            }
        }

        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            if (translator._g3912(line, methodName, ref mappedNameToUse, ref commentString,
                    ref codePartAfterCommentString, targetObject, afterOpenParentheses,
                    out flag1, out flag2, out flag3, out flag4, out flag5))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Every translator in both sets runs with no early exit, secondary first, each seeing the line
    /// as changed by those before it.
    /// </summary>
    internal void PreProcessLine(ref string line, bool option)
    {
        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            translator._g3165(ref line, option);
        }
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            translator._g3165(ref line, option);
        }
    }

    /// <summary>
    /// Same order as PreProcessLine: all secondary translators, then all primary ones.
    /// </summary>
    internal void PostProcessLine(ref string line, bool option)
    {
        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            translator._g3162(ref line, option);
        }
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            translator._g3162(ref line, option);
        }
    }

    /// <summary>
    /// The first token is computed once and shared by every translator. A primary match ends the
    /// search with the value of Module1.bnj, even when that value is false, so the secondary set is
    /// then not consulted; only a secondary match returns a plain true.
    /// </summary>
    public bool IsRecognizedStatement(string line, int position)
    {
        string firstToken = _g2519.ElvaLin_g2566(line);

        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            if (translator.ElvaLin_g481(line, firstToken, position))
            {
                return Module1.bnj != 0;
            }
        }

        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            if (translator.ElvaLin_g481(line, firstToken, position))
            {
                return true;
            }
        }

        return false;
    }
  
    /// <summary>
    /// Checks only the secondary set; a match returns Module1.bnk != 0 rather than true, and no
    /// match returns false.
    /// </summary>
    internal bool SecondaryMatchesName(string line)
    {
        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            if (translator._g3983(line))
            {
                return Module1.bnk != 0;
            }
        }

        return false;
    }

    /// <summary>
    /// Primary-only counterpart of SecondaryMatchesName, answering a match with Module1.bnl.
    /// </summary>
    internal bool PrimaryMatchesName(string line)
    {
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            if (translator._g3983(line))
            {
                return Module1.bnl != 0;
            }
        }

        return false;
    }
    
    /// <summary>
    /// Same pattern as IsRecognizedStatement with _g482: a primary match answers with Module1.bnm
    /// and stops, a secondary match answers true.
    /// </summary>
    internal bool IsRecognizedDeclaration(string line, int position)
    {
        string firstToken = _g2519.ElvaLin_g2566(line);

        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            if (translator._g482(line, firstToken, position))
            {
                return Module1.bnm != 0;
            }
        }

        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            if (translator._g482(line, firstToken, position))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Secondary set only; a match yields Module1.bnn != 0.
    /// </summary>
    internal bool SecondaryMatchesKeyword(string line)
    {
        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            if (translator._g3985(line))
            {
                return Module1.bnn != 0;
            }
        }

        return false;
    }

    /// <summary>
    /// Primary set only; a match yields Module1.bno != 0.
    /// </summary>
    internal bool PrimaryMatchesKeyword(string line)
    {
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            if (translator._g3985(line))
            {
                return Module1.bno != 0;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the first non-null result, primary translators before secondary ones, or null when
    /// no translator in either set produces one.
    /// </summary>
    internal ElvaLin_g3136 FindTypeInfo(string line, int position)
    {
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            var retValue = translator._g230(line, position);
            if (retValue != null)
            {
                return retValue;
            }
        }

        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            var retValue = translator._g230(line, position);
            if (retValue != null)
            {
                return retValue;
            }
        }

        return null;
    }

    /// <summary>
    /// Secondary-only form of FindTypeInfo; null when no translator answers.
    /// </summary>
    internal ElvaLin_g3136 FindSecondaryTypeInfo(string line, int position)
    {
        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            var retValue = translator._g230(line, position);
            if (retValue != null)
            {
                return retValue;
            }
        }

        return null;
    }

    /// <summary>
    /// Primary-only form of FindTypeInfo; null when no translator answers.
    /// </summary>
    internal ElvaLin_g3136 FindPrimaryTypeInfo(string line, int position)
    {
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            var retValue = translator._g230(line, position);
            if (retValue != null)
            {
                return retValue;
            }
        }

        return null;
    }

    /// <summary>
    /// A primary match returns Module1.bnp != 0 and stops; the secondary set is asked only when no
    /// primary translator matches, and its match returns true.
    /// </summary>
    internal bool IsKnownMember(string line, int position)
    {
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            if (translator._g232(line, position))
            {
                return Module1.bnp != 0;
            }
        }

        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            if (translator._g232(line, position))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Secondary set only; a match yields Module1.bnq != 0.
    /// </summary>
    internal bool SecondaryIsKnownIdentifier(string line)
    {
        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            if (translator.ElvaLin_g231(line))
            {
                return Module1.bnq != 0;
            }
        }

        return false;
    }

    /// <summary>
    /// Primary set only; a match yields Module1.bnr != 0.
    /// </summary>
    internal bool PrimaryIsKnownIdentifier(string line)
    {
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            if (translator.ElvaLin_g231(line))
            {
                return Module1.bnr != 0;
            }
        }

        return false;
    }

    /// <summary>
    /// Only the first secondary translator whose _g210 returns true contributes. Its items are
    /// appended to attributes, and the list is created only when there is an item to add, so a
    /// caller passing null still gets null when that translator reports an empty list. A true
    /// result with a null list ends the search without adding anything.
    /// </summary>
    internal void AddSecondaryAttributes(string line, int position, ref System.Collections.Generic.List<_g2422> attributes)
    {
        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            if (translator._g210(line, position, out System.Collections.Generic.List<_g2422> attributeList))
            {
                if (attributeList == null)
                {
                    break;
                }

                foreach (_g2422 attr in attributeList)
                {
                    if (attributes == null)
                    {
                        attributes = new System.Collections.Generic.List<_g2422>();
                    }
                    attributes.Add(attr);
                }

                return;
            }
        }
    }

    /// <summary>
    /// Same as AddSecondaryAttributes, over the primary set.
    /// </summary>
    internal void AddPrimaryAttributes(string line, int position, ref System.Collections.Generic.List<_g2422> attributes)
    {
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            if (translator._g210(line, position, out System.Collections.Generic.List<_g2422> attributeList))
            {
                if (attributeList == null)
                {
                    break;
                }

                foreach (_g2422 attr in attributeList)
                {
                    if (attributes == null)
                    {
                        attributes = new System.Collections.Generic.List<_g2422>();
                    }
                    attributes.Add(attr);
                }

                return;
            }
        }
    }

    /// <summary>
    /// The first non-null mapping list wins, primary before secondary; null when no translator
    /// returns one.
    /// </summary>
    internal System.Collections.Generic.List<_g4244> FindMappings(string line, int position)
    {
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            var retValue = translator._g3923(line, position);
            if (retValue != null)
            {
                return retValue;
            }
        }

        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            var retValue = translator._g3923(line, position);
            if (retValue != null)
            {
                return retValue;
            }
        }

        return null;
    }

    /// <summary>
    /// A primary match answers with Module1.bnt and stops; otherwise a secondary match answers
    /// true.
    /// </summary>
    internal bool IsMappedMember(string line, string name, int position)
    {
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            if (translator._g3988(line, name, position))
            {
                return Module1.bnt != 0;
            }
        }

        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            if (translator._g3988(line, name, position))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same shape with _g3990: a primary match answers with Module1.bnu, a secondary match with
    /// true.
    /// </summary>
    internal bool IsMappedProperty(string line, string name, int position)
    {
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            if (translator._g3990(line, name, position))
            {
                return Module1.bnu != 0;
            }
        }

        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            if (translator._g3990(line, name, position))
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// Secondary set only; a match yields Module1.bnv != 0.
    /// </summary>
    internal bool SecondaryMatchesAt(string line, int position)
    {
        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            if (translator._g3989(line, position))
            {
                return Module1.bnv != 0;
            }
        }

        return false;
    }

    /// <summary>
    /// Primary set only; a match yields Module1.bnw != 0.
    /// </summary>
    internal bool PrimaryMatchesAt(string line, int position)
    {
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            if (translator._g3989(line, position))
            {
                return Module1.bnw != 0;
            }
        }

        return false;
    }

    /// <summary>
    /// Secondary set only; a match yields Module1.bnx != 0.
    /// </summary>
    internal bool SecondaryMatchesContext(string line, int position)
    {
        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            if (translator.ElvaLin_g3991(line, position))
            {
                return Module1.bnx != 0;
            }
        }

        return false;
    }

    /// <summary>
    /// Primary set only; a match yields Module1.bny != 0.
    /// </summary>
    internal bool PrimaryMatchesContext(string line, int position)
    {
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            if (translator.ElvaLin_g3991(line, position))
            {
                return Module1.bny != 0;
            }
        }

        return false;
    }

    /// <summary>
    /// Scans the line left to right over dots and offers each identifier followed by an argument
    /// list to the primary translators, then to the secondary ones if none accepted it. Translators
    /// may rewrite line, append to output and set changed; lines, lineIndex and converter are only
    /// passed through here.
    /// </summary>
    internal void TranslateMethodCalls(ref string line, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, bool option, string context, ref bool changed, bool secondOption, _g4447 converter)
    {

        // Lines without the character Module1.bnz are left alone before any scanning.
        if (line.IndexOf((char)Module1.bnz) == -1)
        {
            return;
        }
        
        int dotIndex = -1;
        // dotIndex + 1 is 0 on the first search; each later search starts one past the last dot
        // found.
        while ((dotIndex = _g3173._g3227(line, '.', dotIndex + 1)) > -1)
        {
            if (App._g53)
                return;

            // Here the identifier starts directly after the dot, unlike the backward scans, which
            // offset it by a Module1 value.
            int id_startPos = dotIndex + 1;
            string id = _g2112.ElvaLin_g2121(line, id_startPos);

            if (id.Length != 0)
            {
                int idEndPos = id_startPos + id.Length;
                // The identifier must not end the line, and the character _g3243 reports at its
                // end must be '('.
                if (idEndPos != line.Length && _g3173._g3243(line, idEndPos) == '(')
                {
                    int openParenthesesIndex = line.IndexOf('(', idEndPos);
                    // Calls whose '(' is directly followed by ')' are skipped: for a.Foo(), if the
                    // identifier read is Foo, the dot is at 1, Foo ends at 5 and the '(' there is
                    // followed by ')' at 6, so no translator runs, while a.Foo(x) proceeds. A '('
                    // at the very end of the line also proceeds.
                    if (openParenthesesIndex + 1 >= line.Length || _g3173._g3243(line, openParenthesesIndex + 1) != ')')
                    {
                        bool success = false;
                        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
                        {
                            if (translator.ElvaLin_g3981(ref line, output, lines, lineIndex, option, context, id, id_startPos, ref changed, secondOption, converter))
                            {
                                // After a successful translation the next search starts two past
                                // this dot instead of one.
                                ++dotIndex;
                                success = true;
                                break;
                            }
                        }
                        if (!success)
                        {
                            foreach (_g3945 translator in _g92.ElvaLin_g236)
                            {
                                if (translator.ElvaLin_g3981(ref line, output, lines, lineIndex, option, context, id, id_startPos, ref changed, secondOption, converter))
                                {
                                    ++dotIndex;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Two cheap rejects come first: the line must contain the character Module1.bob and a dot.
    /// Then every translator in both sets rewrites the line in turn, primary first, the reverse of
    /// PreProcessLine and PostProcessLine.
    /// </summary>
    internal void ApplyLineTranslations(ref string line, bool option, string context)
    {
        if (line.IndexOf((char)Module1.bob) == -1)
        {
            return;
        }
        if (line.IndexOf('.') == -1)
        {
            return;
        }
        foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
        {
            translator._g3932(ref line, option, context);
        }
        foreach (_g3945 translator in _g92.ElvaLin_g236)
        {
            translator._g3932(ref line, option, context);
        }
    }

    /// <summary>
    /// Backward dot scan like TranslateMemberAccess, but each translator tries _g3973, _g3974 and
    /// _g3972 in that order, and the first returning true ends the search for this dot. These may
    /// move id_startPos, which decides where scanning resumes.
    /// </summary>
    internal void TranslateQualifiedNames(ref string line, bool option, string context)
    {
        var start = line.Length;
        while ((start = _g3173.ElvaLin_g3231(line, '.', start - 1)) > -1)
        {
            if (App._g53)
                return;

            // The identifier start is offset from the dot by Module1.boc.
            int id_startPos = start + Module1.boc;
            string id = _g2112.ElvaLin_g2121(line, id_startPos);

            if (id.Length != 0)
            {
                bool success = false;
                foreach (_g3945 translator in ElvaLin_g91.ElvaLin_g236)
                {
                    if (translator._g3973(ref line, option, context, id, ref id_startPos))
                    {
                        // When the new position lies past the dot, scanning resumes just left of
                        // it: with the dot at 10 and id_startPos returned as 11, start becomes 10
                        // and the next search begins at 9. Otherwise start is reset to line.Length
                        // and the whole line is scanned again from its end.
                        if (id_startPos > start)
                        {
                            start = id_startPos - 1;
                        }
                        else
                        {
                            start = line.Length;
                        }

                        success = true;
                        break;
                    }
                    if (translator._g3974(ref line, option, context, id, ref id_startPos))
                    {
                        if (id_startPos > start)
                        {
                            start = id_startPos - 1;
                        }
                        else
                        {
                            start = line.Length;
                        }

                        success = true;
                        break;
                    }
                    if (translator._g3972(ref line, option, context, id, ref id_startPos))
                    {
                        if (id_startPos > start)
                        {
                            start = id_startPos - 1;
                        }
                        else
                        {
                            start = line.Length;
                        }

                        success = true;
                        break;
                    }
                }
                // Reached only when no primary translator succeeded; if none here succeeds either,
                // start is unchanged and the search resumes one before this dot.
                if (!success)
                {
                    foreach (_g3945 translator in _g92.ElvaLin_g236)
                    {
                        if (translator._g3973(ref line, option, context, id, ref id_startPos))
                        {
                            // The inner break and the outer break both leave the loop, so each
                            // branch ends the search just as in the primary set.
                            if (id_startPos > start)
                            {
                                start = id_startPos - 1;
                                break;
                            }
                            else
                            {
                                start = line.Length;
                            }

                            break;
                        }
                        if (translator._g3974(ref line, option, context, id, ref id_startPos))
                        {
                            if (id_startPos > start)
                            {
                                start = id_startPos - 1;
                                break;
                            }
                            else
                            {
                                start = line.Length;
                            }

                            break;
                        }
                        if (translator._g3972(ref line, option, context, id, ref id_startPos))
                        {
                            if (id_startPos > start)
                            {
                                start = id_startPos - 1;
                                break;
                            }
                            else
                            {
                                start = line.Length;
                            }

                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shared instance created during type initialization; being readonly, it is never replaced.
    /// </summary>
    public static readonly TranslatorSet Instance = new TranslatorSet();
}

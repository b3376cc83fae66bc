/// <summary>
/// Rewrites one Visual Basic-style Function, Sub, Property or Operator declaration into C# text,
/// then serves the lines of that member's body, keeping what it learned about the member in fields
/// shared across calls. _g3808 must run first. It fills in the parameter list, the parameter count,
/// the get/set flags, the return type pieces and returnTypeInfo, which the later rewrites of return
/// lines, held lines and static locals read. Companion routines reuse the same state to append
/// extra C# text to a StringBuilder or a line list: overloads for trailing optional parameters, a
/// separate set_ method, explicit interface forwarders, an op_Concatenate twin of operator +, and
/// marker strings. Notices about these rewrites are recorded through _g1980 with a _g367 value.
/// </summary>
internal class _g3787 : Copyright_LorriVik_g2826
{

    /// <summary>
    /// Copy of the inherited flag that makes _g3804 chain overloads through ': this(...)', taken
    /// when _g3808 converts the declaration.
    /// </summary>
    public bool _g3792 { get; private set; }

    /// <summary>
    /// Second out flag returned by _g3970 when _g3808 converts a non-empty parameter list; it stays
    /// false when the list is empty.
    /// </summary>
    public bool _g3793 { get; private set; }

    /// <summary>
    /// Lines held back by _g3802, already re-indented. _g3803 writes them after the set_ header it
    /// inserts and then empties the list; _g3810 and _g3813 discard them.
    /// </summary>
    private System.Collections.Generic.List<string> pendingCommentLines = new System.Collections.Generic.List<string>();

    /// <summary>
    /// Names registered through _g3800, in order. Nothing here ever clears the list, so every
    /// registered name applies to each later body line passed in.
    /// </summary>
    private System.Collections.Generic.List<string> staticLocalNames = new System.Collections.Generic.List<string>();

    /// <summary>
    /// Text split off by _g3404._g3509 when the part after the parameter list contains '&lt;'. The
    /// return-attribute getter below drops its first character.
    /// </summary>
    public string _g3794 { get; private set; } = "";

    /// <summary>
    /// Set by _g3808 only when the chaining flag is clear, by comparing the member name with
    /// "InitializeComponent". When it is set, _g3812 adds a marker.
    /// </summary>
    public bool _g3795 { get; private set; }

    /// <summary>
    /// Set by _g3808 only when the chaining flag is set, by comparing the text passed as _p7 with
    /// "MyApplication".
    /// </summary>
    public bool Copyright_LorriVik_g3796 { get; private set; }

    /// <summary>
    /// First out flag returned by _g3970 for the declaration's parameter list.
    /// </summary>
    public bool _g3797 { get; private set; }

    /// <summary>
    /// True when _g3082 finds "Async " in the declaration. _g3808 then lowers the keyword to
    /// "async", and _g3805 writes a bare return.
    /// </summary>
    public bool _g3798 { get; private set; }

    /// <summary>
    /// Copied from _p9 by _g3808. When set, a property declaration gets {get;}-style stubs, and
    /// forwarders built in _g3810 lose their trailing brace block.
    /// </summary>
    private bool omitBody;

    /// <summary>
    /// True when "Iterator " appears in the declaration; _g3805 then turns an exit line into "yield
    /// break".
    /// </summary>
    private bool isIterator;

    /// <summary>
    /// Built by _g3808 only for declarations that take the _g343, _g345 or _g2847 branch. While it
    /// is null, _g3799 leaves return expressions unchanged.
    /// </summary>
    private _g3905 returnTypeInfo;

    /// <summary>
    /// Hides the base clone. The cast throws InvalidCastException if base._g557 yields anything
    /// other than a _g3787.
    /// </summary>
    public new _g3787 _g557
    {
        get
        {
            _g3787 copy = (_g3787)base._g557;
            // Both list fields on the copy are reassigned from _g680._g557 applied to this
            // instance's lists, rather than left as the base step set them.
            copy.staticLocalNames = _g680._g557<string>(staticLocalNames, null);
            copy.pendingCommentLines = _g680._g557<string>(pendingCommentLines, null);
            return copy;
        }
    }

    /// <summary>
    /// Rewrites a return line of the current member in place. The first rule returns at once, so a
    /// line it handles never reaches the returnTypeInfo rewrite.
    /// </summary>
    public void _g3799(ref string _p0)
    {
        if (_g343 || _g2852)
        {
            // With member name "Total", the trimmed line "return Total" becomes the indentation
            // plus "return " + _g2873 + ";". _g3054 supplies the leading text that this class
            // reuses as indentation throughout.
            if (_g3035._g3058(_p0.Trim(), "return " + _g2844))
            {
                _p0 = _g3035._g3054(_p0) + "return " + _g2873 + ";";
                return;
            }
        }
        if (_g343 || _g345 || _g2847)
        {
            // For "    return x + 1", num is 4 and the text after "return" trims to "x + 1". A
            // result of -1 leaves the line unchanged.
            int num = _g659._g668(_p0, "return");
            if (num > -1)
            {
                string text = _p0.Substring(num + "return".Length).Trim();
                // _g3923 may rewrite the expression by ref. The line is rebuilt only when it
                // reports true, and this path adds no semicolon.
                if (returnTypeInfo != null && returnTypeInfo._g3923(ref text, false))
                {
                    _p0 = _g3035._g3054(_p0) + "return " + text;
                }
            }
        }
    }

    /// <summary>
    /// Appends without any duplicate check.
    /// </summary>
    public void _g3800(string _p0)
    {
        staticLocalNames.Add(_p0);
    }

    /// <summary>
    /// Renames each registered name inside a body line. With member "Count" and name "calls",
    /// occurrences become "Count_calls". Nothing happens when no names are registered or the member
    /// name is empty.
    /// </summary>
    public void Copyright_LorriVik_g3801(ref string _p0)
    {
        if (staticLocalNames.Count > 0 && _g2844.Length > 0)
        {
            for (int i = 0; i < staticLocalNames.Count; i++)
            {
                _p0 = _g3035._g3078(_p0, staticLocalNames[i], _g2844 + "_" + staticLocalNames[i], true, true);
            }
        }
    }

    /// <summary>
    /// Decides what happens to one body line. The out flag is true only when the line was replaced
    /// by the literal "ignore", which tells the caller the line was consumed.
    /// </summary>
    public void _g3802(ref string _p0, out bool Copyright_LorriVik_p1)
    {

        Copyright_LorriVik_p1 = false;

        // TrimStart with an empty char array trims whitespace, so text is the line without its
        // indentation and the length difference is the indent width.
        string text = _p0.TrimStart(System.Array.Empty<char>());

        // While _g2853 is set, each line that does not start with _g3145._g3184 is held for later
        // output instead of being emitted.
        if (_g2853 && !_g3035._g3059(_p0, 0, _g3145._g3184, true, false, true))
        {
            // Only the surplus of _g2828 over the value subtracted from it is removed. Example: 12
            // leading characters, _g2828 of 8 and a subtracted value of 4 give a surplus of 4,
            // leaving 8 spaces. Tabs count as one character each and come back as spaces.
            if (_g2828 > Copyright_LorriVik_g2831)
            {
                int num = _p0.Length - text.Length;
                int num2 = _g2828 - Copyright_LorriVik_g2831;
                // A line indented no further than the surplus is kept exactly as it is.
                if (num > num2)
                {
                    int num3 = num - num2;
                    _p0 = new string(' ', num3) + text;
                }
            }
            pendingCommentLines.Add(_p0);
            _p0 = "ignore";
            Copyright_LorriVik_p1 = true;
        }
        else if (_g2852 && text != _g3145.Copyright_LorriVik_g3176)
        {
            // For _g2852 the line is only shifted left by the same rule, using _g2827, and is
            // never consumed. A trimmed line equal to that _g3145 constant is left untouched.
            if (_g2827 > Copyright_LorriVik_g2831)
            {
                int num = _p0.Length - text.Length;
                int num2 = _g2827 - Copyright_LorriVik_g2831;
                if (num > num2)
                {
                    int num3 = num - num2;
                    _p0 = new string(' ', num3) + text;
                    return;
                }
            }
        }
        else if (!_g2853 && !Copyright_LorriVik_g3616._g3678(text) && !_g2859 && text != _g3145._g3182)
        {
            // Any other line outside the held region is dropped, unless _g3678 accepts it, _g2859
            // is set, or it equals _g3145._g3182.
            _p0 = "ignore";
            Copyright_LorriVik_p1 = true;
        }
    }

    /// <summary>
    /// Inserts a separate set_ method header into the line list right after index _p2, advancing
    /// _p2 past every inserted line so the caller resumes after them. It runs only with the
    /// set_-method flag set, and then only when _p3, the abstract flag or _g2860 holds.
    /// </summary>
    public void _g3803(string _p0, System.Collections.Generic.List<string> Copyright_LorriVik_p1, ref int _p2, bool _p3)
    {
        if (!Copyright_LorriVik_g2861)
        {
            return;
        }
        if (!_p3 && !Copyright_LorriVik_g2836 && !_g2860)
        {
            return;
        }
        string text;
        // The value parameter is named _g2854, or "value" when that is empty.
        if (_g2854.Length > 0)
        {
            text = _g2854;
        }
        else
        {
            text = "value";
        }
        string text2;
        // Builds the modifier prefix: _g2835 if set, else _g2830, then the static token and the
        // optional keyword tokens in a fixed order. Each piece carries a trailing space.
        if (_g2835.Length > 0)
        {
            text2 = _g2835;
        }
        else
        {
            text2 = _g2830;
        }
        string text3;
        if (text2.Length > 0)
        {
            if (Copyright_LorriVik_g346)
            {
                text3 = text2 + " " + _g3145._g3259 + " ";
            }
            else
            {
                text3 = text2 + " ";
            }
        }
        else if (Copyright_LorriVik_g346)
        {
            text3 = _g3145._g3259 + " ";
        }
        else
        {
            text3 = "";
        }
        if (_g2837)
        {
            text3 = text3 + _g3145._g3242 + " ";
        }
        if (_g2832)
        {
            text3 = text3 + _g3145.Copyright_LorriVik_g3236 + " ";
        }
        if (_g2833)
        {
            text3 = text3 + _g3145._g3243 + " ";
        }
        if (Copyright_LorriVik_g2836)
        {
            text3 = text3 + _g3145._g3227 + " ";
        }
        // Default values are cut from a copy of the parameter list. After the _g3238 token is
        // removed, "a As Integer = 5, b As String" becomes "a As Integer= 5, b As String" and then
        // "a As Integer, b As String".
        string parameterList = _g2842;
        parameterList = _g3035._g3078(parameterList, _g3145._g3238 + " ", "", true, true);
        int num;
        while ((num = parameterList.IndexOf('=')) > -1)
        {
            // When App._g84 is set, the header is abandoned and nothing is inserted.
            if (App._g84)
            {
                return;
            }
            if (parameterList[num - 1] == ' ')
            {
                parameterList = parameterList.Remove(num - 1, 1);
                num--;
            }
            int num4;
            // Without a later comma, the default runs to the end of the list, so the last
            // parameter's default is cut to the end.
            int num5 = parameterList.IndexOf(',', num);
            if (num5 > -1)
            {
                num4 = num5;
            }
            else
            {
                num4 = parameterList.Length;
            }
            if (num4 <= -1)
            {
                break;
            }
            parameterList = parameterList.Remove(num, num4 - num);
        }
        string text4 = _g3035._g3054(_p0);
        // Header layout: indent, modifiers, _g3145._g3263, "set_" plus the member name without a
        // leading '@', the stripped parameters, then a ByVal value parameter typed with
        // _g3145._g3150, _g2839 and the two recorded suffixes.
        string text5 = text4 + text3 + _g3145._g3263 + " set_" + _g2844.TrimStart('@') + "(" + parameterList + ", ByVal " + text + " " + _g3145._g3150 + " " + _g2839 + Copyright_LorriVik_g2841 + _g2840 + ")";
        _p2++;
        Copyright_LorriVik_p1.Insert(_p2, text5);
        // A header that has a body is followed by the held lines in order, then by a closing line
        // made of the indent and _g3145._g3185. The held list is emptied so the lines are not
        // written twice.
        if (!_p3 && !Copyright_LorriVik_g2836)
        {
            foreach (string item in pendingCommentLines)
            {
                _p2++;
                Copyright_LorriVik_p1.Insert(_p2, item);
            }
            pendingCommentLines.Clear();
            _p2++;
            Copyright_LorriVik_p1.Insert(_p2, text4 + _g3145._g3185);
        }
    }

    /// <summary>
    /// Appends overloads to the builder, one for each number of trailing parameters omitted. Each
    /// overload forwards to the full member with defaults filled in. Nothing happens when
    /// _g4707._g3818._g2268 gives no member.
    /// </summary>
    public void _g3804(string _p0, System.Text.StringBuilder Copyright_LorriVik_p1, string _p2, bool _p3, string _p4)
    {
        Copyright_LorriVik_g4241 member = _g4707._g3818._g2268;
        if (member == null)
        {
            return;
        }

        _g1980._g2002(_g367.OverloadedMethodsCreated);

        int num;
        // The member's _g2838 flag picks '[' over '(' as the start of the argument list; text
        // keeps everything before that point.
        if (member._g2838)
        {
            num = _p0.IndexOf('[');
        }
        else
        {
            num = _p0.IndexOf('(');
        }
        string[] array = _g3035._g3080(Copyright_LorriVik_g301.Copyright_LorriVik_g306(_p0, num), ',', false);

        string text = _p0.Substring(0, num);

        int num2;
        // An "override" in the prefix is removed when memberLastAccess is non-empty and either
        // _g2241 rejects it or a matching base member has a parameter that _g2240 rejects. The
        // removal length of "override".Length + 1 also takes the following space.
        int num3 = _g3035._g3082(text, "override", 0, true);
        if (num3 > -1)
        {
            string memberLastAccess = _g4217._g3818.Copyright_LorriVik_g4226;
            if (memberLastAccess.Length > 0)
            {
                if (_g4707._g3818.Copyright_LorriVik_g2241(memberLastAccess, _g4217._g3818._g619))
                {
                    bool removeOverride = false;
                    System.Collections.Generic.List<Copyright_LorriVik_g4241> list = _g4707._g3818.Copyright_LorriVik_g4766(memberLastAccess);
                    if (list != null)
                    {
                        foreach (Copyright_LorriVik_g4241 baseMember in list)
                        {
                            if (baseMember.Copyright_LorriVik_g631.Count > 0 && baseMember._g470 == _g2844 && baseMember._g473 == _g2858)
                            {
                                // Only the first base member that matches by name and count is
                                // checked. Its parameters are scanned from the last one, stopping
                                // at the first rejection.
                                for (int i = baseMember.Copyright_LorriVik_g631.Count - 1; i >= 0; i += -1)
                                {
                                    if (!_g4707._g3818._g2240(baseMember.Copyright_LorriVik_g631[i]))
                                    {
                                        removeOverride = true;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                    if (removeOverride)
                    {
                        text = text.Remove(num3, "override".Length + 1);
                    }
                }
                else
                {
                    text = text.Remove(num3, "override".Length + 1);
                }
            }

        
        }

        {
            // The overload count is _g473 minus _g349. With 3 and 1 this gives 2: i = 1 keeps the
            // first two arguments and passes the default for the third, and i = 2 keeps only the
            // first.
            num2 = member._g473 - member._g349;

            for (int i = 1; i <= num2; i++)
            {
                _g3117.Copyright_LorriVik_g3136();
                if (_p4.Length > 0)
                {
                    Copyright_LorriVik_p1.Append(_p4);
                }
                // text2 collects the kept parameter declarations, text3 the arguments of the
                // forwarding call, and text4 local declarations for omitted ref parameters.
                string text2 = "";
                string text3 = "";
                string text4 = "";
                int num4 = array.Length - i;
                for (int j = 0; j < num4; j++)
                {
                    if (j > 0)
                    {
                        text2 += ", ";
                        text3 += ", ";
                    }
                    text2 += array[j].Trim();
                    // Kept ref parameters are passed with "ref " so the forwarding call matches
                    // the full signature.
                    if (member._g643[j]._g593)
                    {
                        text3 = text3 + "ref " + member._g643[j]._g470;
                    }
                    else
                    {
                        text3 += member._g643[j]._g470;
                    }
                }
                for (int k = num4; k < array.Length; k++)
                {
                    // A default recorded as "null" with no extra text is replaced, unless its
                    // _g3905 info says otherwise, by a value that _g795._g799 derives from the
                    // parameter's type data. The new value is stored back on the parameter with
                    // _g600.
                    if (member._g643[k].Copyright_LorriVik_g596 == "null" && member._g643[k].Copyright_LorriVik_g291.Length == 0)
                    {
                        _g3905 defaultInfo = member._g643[k].Copyright_LorriVik_g3791;
                        if (!(defaultInfo == null ? false : defaultInfo._g289))
                        {
                            string text5;
                            if (member._g643[k]._g293 != _g800.Copyright_LorriVik_g811)
                            {
                                text5 = _g795._g799(member._g643[k]._g293);
                            }
                            else
                            {
                                text5 = _g795._g799(member._g643[k]._g290, member._g643[k]._g292, true);
                            }
                            member._g643[k]._g600(text5);
                        }
                    }
                    if (k > 0)
                    {
                        text3 += ", ";
                    }
                    // A C# ref argument must be a variable, so an omitted ref parameter is passed
                    // as a local named by _g3117._g3135 and initialised to the default in text4.
                    // That declaration is built only when the overload has a body.
                    if (member._g643[k]._g593)
                    {
                        string text6 = _g3117._g3135;
                        if (!_g2834 && !Copyright_LorriVik_g2836)
                        {
                            text4 = text4 + "\r\n" + _p2 + _g3117._g3125 + member._g643[k]._g290 + member._g643[k]._g292 + member._g643[k].Copyright_LorriVik_g291 + " " + text6 + " = " + member._g643[k].Copyright_LorriVik_g596 + ";";
                            _g3528.Copyright_LorriVik_g3561(ref text4);
                            Copyright_LorriVik_g3941.Copyright_LorriVik_g3971(ref text4);
                        }
                        text3 = text3 + "ref " + text6;
                    }
                    else
                    {
                        text3 += member._g643[k].Copyright_LorriVik_g596;
                    }
                }
                // The ordinary overload is written unless the set_-method flag is set without
                // _g2859; the set_ variant follows below.
                if (!Copyright_LorriVik_g2861 || _g2859)
                {
                    string text7;
                    if (member._g2838)
                    {
                        text7 = text + "[" + text2 + "]";
                    }
                    else
                    {
                        text7 = text + "(" + text2 + ")";
                    }
                    _g3528.Copyright_LorriVik_g3561(ref text7);
                    // With _p3, a fresh _g3787 primed by _g2863 with the kept parameters appends
                    // the explicit interface forwarders for this overload ahead of the overload
                    // itself.
                    if (_p3)
                    {
                        _g3787 obj = new _g3787();
                        _g2863(obj, text2);
                        obj._g3810(ref text7, Copyright_LorriVik_p1, num4, member._g643);
                    }
                    Copyright_LorriVik_g3941.Copyright_LorriVik_g3971(ref text7);
                    // Bodiless overloads (_g2834 or the abstract flag) end with ';'. Otherwise the
                    // chaining flag turns the body into ": this(...)" with an empty block.
                    if (_g2834 || Copyright_LorriVik_g2836)
                    {
                        Copyright_LorriVik_p1.Append("\r\n" + text7 + ";");
                    }
                    else
                    {
                        if (Copyright_LorriVik_g2846)
                        {
                            text7 = text7 + ": this(" + text3 + ")";
                        }
                        Copyright_LorriVik_p1.Append("\r\n" + text7);
                        Copyright_LorriVik_p1.Append("\r\n" + _p2 + "{");
                    }
                    if (!_g2834 && !Copyright_LorriVik_g2836)
                    {
                        if (!Copyright_LorriVik_g2846)
                        {
                            if (text4.Length > 0)
                            {
                                Copyright_LorriVik_g3941.Copyright_LorriVik_g3971(ref text4);
                                Copyright_LorriVik_p1.Append(text4);
                            }
                            // For indexers the forwarding call sits inside a get accessor,
                            // indented one more level.
                            if (member._g2838)
                            {
                                Copyright_LorriVik_p1.Append("\r\n" + _p2 + _g3117._g3125 + "get");
                                Copyright_LorriVik_p1.Append("\r\n" + _p2 + _g3117._g3125 + "{");
                            }
                            string text8;
                            // The return is left off when the original declaration contains " void
                            // ", so the call stands alone.
                            if (_g659._g668(_p0, " void ", 0) > -1)
                            {
                                text8 = _g2844 + "(" + text3 + ");";
                            }
                            else if (member._g2838)
                            {
                                text8 = "return this[" + text3 + "];";
                            }
                            else
                            {
                                text8 = "return " + _g2844 + "(" + text3 + ");";
                            }
                            _g3528.Copyright_LorriVik_g3561(ref text8);
                            if (member._g2838)
                            {
                                Copyright_LorriVik_p1.Append("\r\n" + _p2 + _g3117._g3125 + _g3117._g3125 + text8);
                            }
                            else
                            {
                                Copyright_LorriVik_p1.Append("\r\n" + _p2 + _g3117._g3125 + text8);
                            }
                            if (member._g2838)
                            {
                                Copyright_LorriVik_p1.Append("\r\n" + _p2 + _g3117._g3125 + "}");
                            }
                        }
                        Copyright_LorriVik_p1.Append("\r\n" + _p2 + "}\r\n");
                    }
                }
                // With the set_-method flag and _g2860, a set_ overload is written. It takes the
                // kept parameters plus the value parameter, and its body calls set_ with the
                // defaults and the value last.
                if (Copyright_LorriVik_g2861 && _g2860)
                {
                    string text9;
                    if (_g2854.Length > 0)
                    {
                        text9 = _g2854;
                    }
                    else
                    {
                        text9 = "value";
                    }
                    string text10 = text + "(" + text2 + ((text2.Length != 0) ? ", " : "") + _g2855 + " " + text9 + ")";
                    // _g3078 substitutes "void" for the _g2855 text and the set_ name for the
                    // member name in the built header.
                    text10 = _g3035._g3078(text10, _g2855, "void", false, false);
                    text10 = _g3035._g3078(text10, _g2844, "set_" + _g2844.TrimStart('@'), false, false);
                    text3 = text3 + ", " + text9;
                    if (_p3)
                    {
                        _g3787 obj = new _g3787();
                        _g2863(obj, text2);
                        obj._g3810(ref text10, Copyright_LorriVik_p1, num4, member._g643);
                    }
                    Copyright_LorriVik_g3941.Copyright_LorriVik_g3971(ref text10);
                    if (_g2834 || Copyright_LorriVik_g2836)
                    {
                        Copyright_LorriVik_p1.Append("\r\n" + text10 + ";");
                    }
                    else
                    {
                        Copyright_LorriVik_p1.Append("\r\n" + text10);
                        Copyright_LorriVik_p1.Append("\r\n" + _p2 + "{");
                    }
                    if (!_g2834 && !Copyright_LorriVik_g2836)
                    {
                        if (text4.Length > 0)
                        {
                            Copyright_LorriVik_g3941.Copyright_LorriVik_g3971(ref text4);
                            Copyright_LorriVik_p1.Append(text4);
                        }
                        string text11 = "set_" + _g2844.TrimStart('@') + "(" + text3 + ");";
                        Copyright_LorriVik_p1.Append("\r\n" + _p2 + _g3117._g3125 + text11);
                        Copyright_LorriVik_p1.Append("\r\n" + _p2 + "}\r\n");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns an exit line into a return. For _g343, _g2847 or _g2852 members the form depends on
    /// state; any other member always gets a bare "return". No semicolon is added here.
    /// </summary>
    public void _g3805(ref string _p0, LineConverter.ConversionState Copyright_LorriVik_p1)
    {
        if (_g343 || _g2847 || _g2852)
        {
            // A value is returned only when the state's _g4510 collection is empty. Otherwise the
            // line becomes a bare return.
            if (Copyright_LorriVik_p1._g4510.Count == 0)
            {
                if (isIterator)
                {
                    _p0 = _g3035._g3054(_p0) + "yield break";
                    return;
                }
                // With _g2829 set, its value is returned, unless the state's other recorded text
                // already starts with "return"; then a bare return is written.
                if (_g2829.Length > 0)
                {
                    if (!_g3035._g3059(Copyright_LorriVik_p1.Copyright_LorriVik_g4511, 0, "return", true, false, true))
                    {
                        _p0 = _g3035._g3054(_p0) + "return " + _g2829;
                        return;
                    }
                    _p0 = _g3035._g3054(_p0) + "return";
                    return;
                }
                // Async members end with a bare return.
                if (_g3798)
                {
                    _p0 = _g3035._g3054(_p0) + "return";
                    return;
                }
                _p0 = _g3035._g3054(_p0) + "return " + _g2873;
                // When the state's _g4523 is set, returning _g2873 also clears _g4500._g3358.
                if (Copyright_LorriVik_p1._g4523)
                {
                    Copyright_LorriVik_p1._g4500._g3358 = false;
                }
                return;
            }
            _p0 = _g3035._g3054(_p0) + "return";
        }
        else
        {
            _p0 = _g3035._g3054(_p0) + "return";
        }
    }

    /// <summary>
    /// Rewrites the destructor token to "~" plus the enclosing type name from _g2172. With no name,
    /// "~ " plus _g3117._g3143 is used instead and a DestructorButNoType notice is recorded.
    /// </summary>
    public void Copyright_LorriVik_g3806(ref string _p0, string Copyright_LorriVik_p1)
    {

        if (_g4217._g3818._g2172().Length == 0)
        {
            _p0 = _g3035._g3077(_p0, Copyright_LorriVik_p1, "~ " + _g3117._g3143, false, false, false);
            _g1980._g2002(_g367.DestructorButNoType);
            return;
        }
        _p0 = _g3035._g3077(_p0, Copyright_LorriVik_p1, "~" + _g4217._g3818._g2172(), false, false, false);
    }

    /// <summary>
    /// Converts an operator declaration. The _g3161 form takes the early return. Other operators
    /// get their symbols mapped, and a two-parameter operator + also gets an op_Concatenate method
    /// appended to output.
    /// </summary>
    private void ConvertOperatorDeclaration(ref string declaration, System.Text.StringBuilder output)
    {

        string text = Copyright_LorriVik_g3616._g3670(declaration);

        // The two _g3145 keywords become "explicit" and "implicit", and the keyword pair becomes
        // "operator" followed by the recorded return type and suffixes.
        if (_g3035._g3058(text, _g3145.Copyright_LorriVik_g3161))
        {
            declaration = _g3035._g3078(declaration, _g3145._g3230, "explicit", false, true);
            declaration = _g3035._g3078(declaration, _g3145._g3272, "implicit", false, true);
            declaration = _g3035._g3078(declaration, _g3145._g3237 + " " + _g3145.Copyright_LorriVik_g3161, "operator " + _g2855 + Copyright_LorriVik_g2856 + _g2857, false, true);
            return;
        }
        else
        {
            // Other operators place the return type before "operator". For Like, only a notice is
            // recorded and the name is left as it is.
            declaration = _g3035._g3078(declaration, _g3145._g3237, _g2855 + Copyright_LorriVik_g2856 + _g2857 + " operator", false, true);
            if (_g3035._g3058(text, "Like"))
            {
                _g1980._g2002(_g367.NoEquivalentToOverloadingLikeOperator);
            }
            else if (_g3035._g3058(text, "IsTrue"))
            {
                declaration = _g3035._g3078(declaration, "operator IsTrue", "operator true", false, true);
            }
            else if (_g3035._g3058(text, "IsFalse"))
            {
                declaration = _g3035._g3078(declaration, "operator IsFalse", "operator false", false, true);
            }
            // Spaced forms are replaced before bare ones, so "operator <>" and "operator<>" both
            // end as "operator !=" with a single space.
            declaration = _g3035._g3077(declaration, " <>", " !=", false, true, true);
            declaration = _g3035._g3077(declaration, "<>", " !=", false, true, true);
            declaration = _g3035._g3077(declaration, " ><", " !=", false, true, true);
            declaration = _g3035._g3077(declaration, "><", " !=", false, true, true);
            declaration = _g3035._g3077(declaration, _g3145._g3233, "!", false, true, true);
            declaration = _g3035._g3077(declaration, _g3145._g3239, "|", false, true, true);
            declaration = _g3035._g3077(declaration, _g3145._g3240, "||", false, true, true);
            declaration = _g3035._g3077(declaration, _g3145._g3148, "&", false, true, true);
            declaration = _g3035._g3077(declaration, _g3145._g3149, "&&", false, true, true);
            declaration = _g3035._g3077(declaration, _g3145.Copyright_LorriVik_g3276, "^", false, true, true);
        }

        // Skipped when output is null. Both names that _g1907 reads from the two parameters must
        // be non-empty, or nothing is appended.
        if (_g659._g668(declaration, "operator +") > -1 && output != null)
        {
            int num = declaration.IndexOf('(');
            if (num > -1)
            {
                string text2 = Copyright_LorriVik_g301._g307(declaration, num);
                if (text2.Length > 0)
                {
                    string[] array = _g3035._g3080(text2, ',', false);
                    if (array.Length == 2)
                    {
                        string text3 = Copyright_LorriVik_g1901._g1907(array[0].Trim(), -1);
                        string text4 = Copyright_LorriVik_g1901._g1907(array[1].Trim(), -1);
                        if (text3.Length == 0 || text4.Length == 0)
                        {
                            return;
                        }
                        string text5 = _g3035._g3054(declaration);
                        string concatDeclaration = declaration;
                        // The copy keeps the operator + signature under the name op_Concatenate,
                        // marked SpecialName, and its body returns the two parameters joined with
                        // +. A ConcatenationOperatorForVBAccess notice is written before it.
                        concatDeclaration = _g3035._g3078(concatDeclaration, "operator +", "op_Concatenate", false, true);
                        _g1980._g2003(output, _g367.ConcatenationOperatorForVBAccess);
                        output.Append("\r\n" + text5 + "[System.Runtime.CompilerServices.SpecialName]");
                        output.Append("\r\n" + concatDeclaration);
                        output.Append("\r\n" + text5 + "{");
                        output.Append("\r\n" + text5 + _g3117._g3125 + "return " + text3 + " + " + text4 + ";");
                        output.Append("\r\n" + text5 + "}");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts the declaration line in place and records the state the other routines rely on, so
    /// it must run first for each member. Steps run in a fixed order: modifiers, access, parameter
    /// list, property kind, name mapping, return type, then property or indexer shape.
    /// </summary>
    public void _g3808(string _p0, ref string Copyright_LorriVik_p1, bool _p2, bool _p3, bool _p4, bool _p5, bool Copyright_LorriVik_p6, string _p7, bool _p8, bool _p9, System.Text.StringBuilder _p10, System.Collections.Generic.List<string> Copyright_LorriVik_p11, int _p12)
    {
        // _g2862 receives the declaration and the flags before any rewrite, with _p3 and the
        // extension flag combined.
        _g2862(Copyright_LorriVik_p1, _p0, _p2, _p4, _p3 | Copyright_LorriVik_p6);

        _g3798 = _g3035._g3082(Copyright_LorriVik_p1, "Async ", 0, true) > -1;
        isIterator = _g3035._g3082(Copyright_LorriVik_p1, "Iterator ", 0, false) > -1;

        if (Copyright_LorriVik_g2846)
        {
            Copyright_LorriVik_g3796 = _g3035._g3058(_p7, "MyApplication");
        }
        else
        {
            _g3795 = _g3035._g3058(_g2844, "InitializeComponent");
        }

        omitBody = _p9;
        _g3792 = Copyright_LorriVik_g2846;

        if (isIterator)
        {
            _g3404._g3505(ref Copyright_LorriVik_p1);
        }

        if (_g3798)
        {
            Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, "Async", "async", false, true);
        }

        string empty;

        // _g3948 splits trailing text off into the local named empty. It is appended again at the
        // very end, unless the override branch clears it.
        Copyright_LorriVik_g3941._g3948(ref Copyright_LorriVik_p1, out empty);

        if (Copyright_LorriVik_g2836)
        {
            Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, _g3145._g3227 + " ", "abstract ", false, true);
        }

        if (_g2833)
        {
            Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, _g3145._g3243 + " ", "override ", false, true);
            empty = "";
        }

        if (_g2832)
        {
            Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, _g3145.Copyright_LorriVik_g3236 + " ", "sealed ", false, true);
        }

        if (_g2837)
        {
            Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, _g3145._g3242 + " ", "virtual ", false, true);
        }

        Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, _g3145._g3164 + " ", "delegate ", false, true);

        bool b;
        // A non-empty _p0 is a leading word, swapped for what _g4197._g4203 maps it to. Otherwise,
        // unless _p2 or b holds, _g3424 or _g3423 rewrites the declaration; noHandlesClause is
        // true when _p7 is empty.
        if (_p0.Length > 0)
        {
            b = false;

            Copyright_LorriVik_p1 = _g3035._g3077(Copyright_LorriVik_p1, _p0 + " ", _g4197._g4203(_p0) + " ", false, false, true);
        }
        else
        {
            b = Copyright_LorriVik_g2846 && (_p3 || Copyright_LorriVik_g3616.Copyright_LorriVik_g3681(Copyright_LorriVik_p1));

            if (_p2 == false && b == false)
            {
                if (_p8)
                {
                    bool noHandlesClause = _p7.Length == 0;
                    _g3404._g3424(ref Copyright_LorriVik_p1, noHandlesClause);
                }
                else
                {
                    _g3404._g3423(ref Copyright_LorriVik_p1);
                }
            }
        }

        // _g3462 sets the access when _p3 or the extension flag holds, _p2 and _p4 are clear, and
        // no _g3259 token is present. Otherwise the static flag maps that token to "static ".
        if ((_p3 || Copyright_LorriVik_p6) && _p2 == false && _p4 == false && _g3035._g3082(Copyright_LorriVik_p1, _g3145._g3259 + " ", 0, true) == -1)
        {
            _g3404._g3462(ref Copyright_LorriVik_p1, b);
        }
        else if (Copyright_LorriVik_g346)
        {
            Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, _g3145._g3259 + " ", "static ", false, true);
        }

        _g3404.Copyright_LorriVik_g3486(ref Copyright_LorriVik_p1);

        // num is the first index inside the first '(' and num2 the last index before its matching
        // close, if _g309 returns that close. For "F(a, b)", num is 2 and num2 is 5. For "F()",
        // num2 is num - 1, which takes the empty-list branch.
        int num = Copyright_LorriVik_p1.IndexOf('(') + 1;
        int num2 = Copyright_LorriVik_g301._g309(Copyright_LorriVik_p1, num - 1) - 1;
        string text = Copyright_LorriVik_p1.Substring(num2 + 2);
        // When the text after the closing parenthesis contains '<', _g3509 splits its attribute
        // into _g3794 and the rest is put back.
        if (text.Trim().IndexOf('<') > -1)
        {
            string text3;
            _g3404._g3509(ref text, out text3);
            _g3794 = text3;
            Copyright_LorriVik_p1 = Copyright_LorriVik_p1.Substring(0, num2 + 2) + text;
        }

        string text2;
        if (num2 >= num)
        {
            // num3 is the list length, 4 for "a, b". The converted list replaces it in place,
            // gaining a leading "this " for extension members.
            int num3 = 1 + num2 - num;
            _g2842 = Copyright_LorriVik_p1.Substring(num, num3);
            text2 = Copyright_LorriVik_g3941._g3970(_g2842, out bool resultFlag1, out bool resultFlag2, _p5, false, false, Copyright_LorriVik_p11, _p12);
            _g3797 = resultFlag1;
            _g3793 = resultFlag2;
            if (Copyright_LorriVik_p6)
            {
                text2 = "this " + text2;
            }
            Copyright_LorriVik_p1 = _g3035.Copyright_LorriVik_g3076(Copyright_LorriVik_p1, num, num3, text2);
            // ParamArray attribute forms become "params" only when a '[' is present.
            if (Copyright_LorriVik_p1.IndexOf('[') > -1)
            {
                Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, "[@ParamArray]", "params", false, true);
                Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, "[System.ParamArrayAttribute]", "params", false, true);
                Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, "[ParamArrayAttribute]", "params", false, true);
            }
            // The parameter count is the number of comma-separated parts: 2 for "a, b", 0 for an
            // empty list.
            _g2858 = !((_g2842.Length == 0)) ? _g3035._g3080(_g2842, ',', false).Length : 0;
        }
        else
        {
            _g2842 = "";
            text2 = "";
            _g2858 = 0;
        }
        // A _g3251 token outside round brackets gives a get-only property, and a _g3275 token a
        // set-only one; the token is then removed. With neither token, both accessors are enabled.
        if (_g345)
        {
            int num4 = _g3035._g3082(Copyright_LorriVik_p1, _g3145.Copyright_LorriVik_g3251 + " ", 0, true);
            int num5;
            if (num4 > -1 && !Copyright_LorriVik_g301._g320(Copyright_LorriVik_p1, num4, _g299.Round))
            {
                _g2859 = true;
                _g2860 = false;
                Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, _g3145.Copyright_LorriVik_g3251 + " ", "", false, true);
            }
            else if ((num5 = _g3035._g3082(Copyright_LorriVik_p1, _g3145._g3275 + " ", 0, true)) > -1 && !Copyright_LorriVik_g301._g320(Copyright_LorriVik_p1, num5, _g299.Round))
            {
                _g2860 = true;
                _g2859 = false;
                Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, _g3145._g3275 + " ", "", false, true);
            }
            else
            {
                _g2859 = true;
                _g2860 = true;
            }
        }
        else if (_g2847)
        {
            // Mod and = operators become % and == before the general operator conversion runs.
            Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, "Operator Mod", "Operator %", false, true);
            Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, "Operator =", "Operator ==", false, true);
        }
        else if (!_g343)
        {
            // Members outside the three branches have _g3263 mapped to "void ".
            Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, _g3145._g3263 + " ", "void ", false, true);
        }

        // When _g2269 supplies a replacement name, it is written in place of the member name, and
        // a non-default kind is recorded under the old name with _g4777.
        if (_g2844.Length > 0 && Copyright_LorriVik_g2846 == false)
        {
            string text4;
            Copyright_LorriVik_g4706 typeKind;
            if (_g4707._g3818._g2269(out text4, out typeKind))
            {
                if (typeKind != default(Copyright_LorriVik_g4706))
                {
                    _g4707._g3818._g4777(_g2844, typeKind);
                }
                Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, _g2844, text4, false, true);
            }
        }

        if (_g343 || _g345 || _g2847)
        {
            string returnType;
            bool isTuple;
            returnType = Copyright_LorriVik_g3616._g3672(Copyright_LorriVik_p1, out isTuple);

            bool flag;
            // A missing return type is treated as Object, and the keyword token is replaced by the
            // recorded type alone.
            if (returnType.Length == 0)
            {
                returnType = "Object";
                flag = true;
            }
            else
            {
                flag = false;
            }
            if (flag)
            {
                _g2874(_g4780._g4792(returnType));
                if (_g2847)
                {
                    ConvertOperatorDeclaration(ref Copyright_LorriVik_p1, _p10);
                }
                else if (_g343)
                {
                    Copyright_LorriVik_p1 = _g3035._g3077(Copyright_LorriVik_p1, _g3145._g3209, _g2855, false, false, true);
                }
                else
                {
                    Copyright_LorriVik_p1 = _g3035._g3077(Copyright_LorriVik_p1, _g3145._g3247, _g2855, false, false, true);
                }
            }
            else
            {
                // memberName keeps the type as written, so its _g3150 clause can still be found
                // and removed after returnType has been altered.
                string memberName = returnType;
                string text6 = "";
                if (!isTuple)
                {
                    Copyright_LorriVik_g2841 = _g1873._g1890(returnType);
                    if (Copyright_LorriVik_g2841.Length > 0)
                    {
                        Copyright_LorriVik_g3941._g3980(ref returnType, out text6, true, -1, -1);
                        Copyright_LorriVik_g2856 = text6;
                    }
                }
                _g2840 = "";
                if (!isTuple)
                {
                    // The parenthesised part of the type is kept in _g2840. For "Integer()", the
                    // brackets at 7 and 8 give "()".
                    int num6 = returnType.IndexOf('(');
                    if (num6 > -1)
                    {
                        int num7 = Copyright_LorriVik_g301._g329(returnType, num6);
                        if (num7 > -1)
                        {
                            _g2840 = returnType.Substring(num6, 1 + num7 - num6);
                        }
                    }
                }
                string text7 = "";
                if (!isTuple)
                {
                    // A non-empty part from _g3504 sets _g2212 and is stored in _g2857.
                    _g3404._g3504(ref returnType, out text7, "");
                    if (text7.Length > 0)
                    {
                        _g2212 = true;
                        _g2857 = text7;
                    }
                }
                // Tuple return types have their inner list converted like a parameter list and are
                // wrapped in parentheses again.
                if (isTuple)
                {
                    string text8 = Copyright_LorriVik_g3941._g3970(Copyright_LorriVik_g301.Copyright_LorriVik_g306(returnType, 0, returnType.Length - 1), out bool unusedFlag1, out bool unusedFlag2, false, false, true, Copyright_LorriVik_p11, _p12);
                    _g2874("(" + text8 + ")");
                }
                else
                {
                    _g2874(_g4780._g4792(returnType));
                }
                Copyright_LorriVik_p1 = _g3035._g3077(Copyright_LorriVik_p1, _g3145._g3150 + " " + memberName, "", false, false, true);
                Copyright_LorriVik_p1 = Copyright_LorriVik_p1.TrimEnd(' ');
                if (_g2847)
                {
                    ConvertOperatorDeclaration(ref Copyright_LorriVik_p1, _p10);
                }
                else if (_g343)
                {
                    Copyright_LorriVik_p1 = _g3035._g3077(Copyright_LorriVik_p1, _g3145._g3209, _g2855 + text6 + text7, false, false, true);
                }
                else
                {
                    Copyright_LorriVik_p1 = _g3035._g3077(Copyright_LorriVik_p1, _g3145._g3247, _g2855 + text6 + text7, false, false, true);
                }
            }
            // _g2839 keeps the altered type for the set_ header in _g3803, and returnTypeInfo is
            // built from the recorded pieces.
            _g2839 = returnType;

            returnTypeInfo = new _g3905(_g2855, Copyright_LorriVik_g2856, _g2857);

            if (_g345)
            {
                if (text2.Length > 0)
                {
                    // When _g3662 accepts a property with parameters, it becomes an indexer: "(int
                    // i)" turns into " this[int i]", the word that _g1907 reads before " this" is
                    // dropped, and the _g3163 token is removed. Otherwise the set_-method flag is
                    // raised.
                    if (Copyright_LorriVik_g3616._g3662(Copyright_LorriVik_p1))
                    {
                        _g2838 = true;
                        Copyright_LorriVik_p1 = Copyright_LorriVik_p1.Replace("(" + text2 + ")", " this[" + text2 + "]");
                        int num8 = _g659._g668(Copyright_LorriVik_p1, " this[");
                        string text9 = Copyright_LorriVik_g1901._g1907(Copyright_LorriVik_p1, num8 - 1);
                        Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, text9 + " this", "this", false, false);
                        Copyright_LorriVik_p1 = _g3035._g3078(Copyright_LorriVik_p1, _g3145._g3163 + " ", "", false, true);
                    }
                    else
                    {
                        Copyright_LorriVik_g2861 = true;
                    }
                }
                else
                {
                    // A property with an empty parameter list loses its "()".
                    Copyright_LorriVik_p1 = Copyright_LorriVik_p1.Replace("()", "");
                }

                // With _p2, the abstract flag or omitBody, the property gets auto-accessor stubs
                // matching _g2859 and _g2860, unless it is handled as set_ methods.
                if (_p2 || Copyright_LorriVik_g2836 || omitBody)
                {
                    if (Copyright_LorriVik_g2861 == false)
                    {
                        if (_g2859 && _g2860)
                        {
                            Copyright_LorriVik_p1 = Copyright_LorriVik_p1 + " {get; set;}";
                        }
                        else if (_g2859)
                        {
                            Copyright_LorriVik_p1 = Copyright_LorriVik_p1 + " {get;}";
                        }
                        else if (_g2860)
                        {
                            Copyright_LorriVik_p1 = Copyright_LorriVik_p1 + " {set;}";
                        }
                    }
                }
            }
        }
        if (!empty.Equals(""))
        {
            Copyright_LorriVik_p1 = Copyright_LorriVik_p1 + empty;
        }
    }

    /// <summary>
    /// Strips access and inheritance modifiers from a copied forwarding declaration.
    /// </summary>
    private void RemoveAccessModifiers(ref string declaration)
    {
        declaration = _g3035._g3078(declaration, "public ", "", false, true);
        declaration = _g3035._g3078(declaration, "private ", "", false, true);
        declaration = _g3035._g3078(declaration, "protected internal ", "", false, true);
        declaration = _g3035._g3078(declaration, "internal ", "", false, true);
        declaration = _g3035._g3078(declaration, "protected ", "", false, true);
        declaration = _g3035._g3078(declaration, "virtual ", "", false, true);
        declaration = _g3035._g3078(declaration, "override ", "", false, true);
        declaration = _g3035._g3078(declaration, "new ", "", false, true);
    }

    /// <summary>
    /// Appends explicit interface forwarding members for each entry in _g2843. For an indexer that
    /// must be renamed, it also rewrites the declaration into a get_ method. Nothing happens while
    /// the set_-method flag is set or _g2843 is null.
    /// </summary>
    public void _g3810(ref string _p0, System.Text.StringBuilder Copyright_LorriVik_p1, int _p2, System.Collections.Generic.List<_g4213> _p3)
    {
        if (Copyright_LorriVik_g2861 || _g2843 == null)
        {
            return;
        }

        bool flag = false;
        bool flag2;
        // flag2 requests forwarders even for entries named like the member. It is always true when
        // _g2830 holds something other than _g3145._g3249; otherwise it follows option _g4033.
        if (_g2830.Length == 0 || _g2830 == _g3145._g3249)
        {
            flag2 = Options.Copyright_LorriVik_g3986._g4033;
        }
        else
        {
            flag2 = true;
        }
        // When an indexer implements an entry whose last segment differs from the member name,
        // flag marks the switch to get_/set_ calls and forces forwarders.
        if (_g2838 && !flag2)
        {
            for (int i = 0; i < _g2843.Count; i++)
            {
                string text;
                if (_g2843[i].LastIndexOf('.') > -1)
                {
                    text = Copyright_LorriVik_g1901._g1907(_g2843[i], -1);
                }
                else
                {
                    text = _g2843[i];
                }
                if (text != _g2844)
                {
                    flag = true;
                    flag2 = true;
                    break;
                }
            }
        }
        bool flag3 = false;
        for (int num = 0; num < _g2843.Count; num++)
        {
            string text2;
            if (_g2843[num].LastIndexOf('.') > -1)
            {
                text2 = Copyright_LorriVik_g1901._g1907(_g2843[num], -1);
            }
            else
            {
                text2 = _g2843[num];
            }
            // Entries named like the member are handled through _g3461 on the declaration when no
            // forwarders are forced. flag3 makes that call happen once.
            if (text2 == _g2844 && !flag2)
            {
                if (!flag3)
                {
                    _g3404.Copyright_LorriVik_g3461(ref _p0);
                    flag3 = true;
                }
            }
            else
            {
                string p1 = _p0;

                // The forwarder copies the declaration and replaces the name before the final
                // bracket pair. For an indexer, "this" becomes the entry's qualifier plus ".this";
                // a method or property name becomes the full entry.
                if (_g2838)
                {
                    string text3;
                    int num2 = _g2843[num].LastIndexOf('.');
                    if (num2 > -1)
                    {
                        text3 = _g2843[num].Substring(0, num2);
                    }
                    else
                    {
                        text3 = "";
                    }
                    if (_g659._g662(p1, ']'))
                    {
                        int num3 = Copyright_LorriVik_g301._g314(p1, p1.Length - 1);
                        if (num3 > -1 && _g3035._g3060(p1, num3 - 1, "this", true, false, true))
                        {
                            int startIndex = _g3035.Copyright_LorriVik_g3086(p1, "this", num3, true);
                            p1 = _g3035.Copyright_LorriVik_g3076(p1, startIndex, "this".Length, text3 + ".this");
                        }
                    }
                }
                else if (_g659._g662(p1, ')'))
                {
                    int num4 = Copyright_LorriVik_g301._g314(p1, p1.Length - 1);
                    if (num4 > -1 && _g3035._g3060(p1, num4 - 1, _g2844, true, false, true))
                    {
                        int startIndex2 = _g3035.Copyright_LorriVik_g3086(p1, _g2844, num4, true);
                        p1 = _g3035.Copyright_LorriVik_g3076(p1, startIndex2, _g2844.Length, _g2843[num]);
                    }
                }
                else if (_g345)
                {
                    if (_g659._g662(p1, '}'))
                    {
                        int num5 = Copyright_LorriVik_g301._g314(p1, p1.Length - 1);
                        if (num5 > -1 && _g3035._g3060(p1, num5 - 1, _g2844, true, false, true))
                        {
                            int startIndex3 = _g3035.Copyright_LorriVik_g3086(p1, _g2844, num5, true);
                            p1 = _g3035.Copyright_LorriVik_g3076(p1, startIndex3, _g2844.Length, _g2843[num]);
                        }
                    }
                    else
                    {
                        int startIndex4 = _g3035.Copyright_LorriVik_g3086(p1, _g2844, -1, true);
                        p1 = _g3035.Copyright_LorriVik_g3076(p1, startIndex4, _g2844.Length, _g2843[num]);
                    }
                }
                RemoveAccessModifiers(ref p1);
                if (Copyright_LorriVik_g2836)
                {
                    p1 = _g3035._g3078(p1, "abstract ", "", false, true);
                }
                // Bodiless forwarders lose any trailing block, cut from the last '{'.
                if (omitBody || Copyright_LorriVik_g2836)
                {
                    if (_g3035._g3060(p1, -1, '}', true))
                    {
                        int num6 = p1.LastIndexOf('{');
                        if (num6 > -1)
                        {
                            p1 = p1.Substring(0, num6).TrimEnd();
                        }
                    }
                }
                string empty = _g3035._g3054(_p0);
                string text4 = "\r\n" + p1 + "\r\n" + empty + "{";
                // Property forwarders get accessors that read and write this.Name, this[args], or
                // for a renamed indexer this.get_Name and this.set_Name. text7 is what _g1907
                // reads from the parameter list near _g3150.
                if (_g345)
                {
                    string text5;
                    string text6;
                    if (_g2838)
                    {
                        string text7;
                        int num7 = _g3035._g3082(_g2842, _g3145._g3150, 0, true);
                        if (num7 > -1)
                        {
                            text7 = Copyright_LorriVik_g1901._g1907(_g2842, num7 - 1);
                        }
                        else
                        {
                            text7 = Copyright_LorriVik_g1901._g1907(_g2842, -1);
                        }
                        if (flag)
                        {
                            text5 = "this.get_" + _g2844 + "(" + text7 + ")";
                            text6 = "this.set_" + _g2844 + "(" + text7 + ", value)";
                        }
                        else
                        {
                            text5 = "this[" + text7 + "]";
                            text6 = "this[" + text7 + "] = value";
                        }
                    }
                    else
                    {
                        text5 = "this." + _g2844;
                        text6 = "this." + _g2844 + " = value";
                    }
                    if (_g2859)
                    {
                        text4 = text4 + "\r\n" + empty + _g3117._g3125 + "get\r\n" + empty + _g3117._g3125 + "{\r\n" + empty + _g3117._g3125 + _g3117._g3125 + "return " + text5 + ";\r\n" + empty + _g3117._g3125 + "}";
                    }
                    if (_g2860)
                    {
                        text4 = text4 + "\r\n" + empty + _g3117._g3125 + "set\r\n" + empty + _g3117._g3125 + "{\r\n" + empty + _g3117._g3125 + _g3117._g3125 + text6 + ";\r\n" + empty + _g3117._g3125 + "}";
                    }
                }
                else
                {
                    // Method forwarders call this.Name with the first _p2 parameters, each marked
                    // ref or out as declared, and return the result for _g343 members.
                    if (_g343)
                    {
                        text4 = text4 + "\r\n" + empty + _g3117._g3125 + "return this." + _g2844 + "(";
                    }
                    else
                    {
                        text4 = text4 + "\r\n" + empty + _g3117._g3125 + "this." + _g2844 + "(";
                    }
                    for (int j = 0; j < _p2; j++)
                    {
                        if (_p3[j]._g593)
                        {
                            text4 += "ref ";
                        }
                        else if (_p3[j]._g594)
                        {
                            text4 += "out ";
                        }
                        text4 += _p3[j]._g470;
                        if (j < _p2 - 1)
                        {
                            text4 += ", ";
                        }
                    }
                    text4 += ");";
                }
                Copyright_LorriVik_g3941.Copyright_LorriVik_g3971(ref text4);
                text4 = text4 + "\r\n" + empty + "}";
                Copyright_LorriVik_p1.Append(text4);
            }
        }
        // For a renamed indexer, the getter declaration swaps "this" for the name and its final
        // brackets for parentheses, so "int this[int i]" becomes "int Item(int i)". The member is
        // then treated as set_ methods and the held lines are dropped.
        if (flag)
        {
            if (_g2859)
            {
                _p0 = _g3035._g3078(_p0, "this", _g2844, false, true);
                int num8 = _p0.LastIndexOf(']');
                int num9 = Copyright_LorriVik_g301._g314(_p0, num8);
                _p0 = _g3035.Copyright_LorriVik_g3076(_p0, num8, 1, ")");
                _p0 = _g3035.Copyright_LorriVik_g3076(_p0, num9, 1, "(");
            }
            _g2838 = false;
            Copyright_LorriVik_g2861 = true;
            pendingCommentLines.Clear();
        }
    }

    /// <summary>
    /// Yields "[return: " plus _g3794 without its first character for _g343 members or get-enabled
    /// properties, and an empty string otherwise.
    /// </summary>
    public string Copyright_LorriVik_g3811
    {
        get
        {
            if ((_g343 || _g2859) && _g3794.Length > 0)
            {
                return "[return: " + _g3794.Substring(1);
            }
            return "";
        }
    }

    /// <summary>
    /// Appends marker strings to the builder. Each is a space, App._g8, a fixed prefix, a _g4163
    /// value and a per-type value from _g4217._g3818.
    /// </summary>
    public void _g3812(System.Text.StringBuilder _p0)
    {
        // For members with the static flag, only the marker for a name equal to the type name is
        // written, and then the method returns.
        if (Copyright_LorriVik_g346)
        {
            if (_g2844.Length > 0 && _g2844 == _g4217._g3818._g2172())
            {
                string text2 = "DorbevoTempFlag_" + _g4163.Copyright_LorriVik_g4166 + _g4217._g3818.Copyright_LorriVik_g2181;
                _p0.Append(" " + App._g8 + text2);
            }
            return;
        }
        // When _g4746 holds, InitializeComponent members get their marker. Otherwise members named
        // Page_Init or OnInit get one, when the page info is present and its flag allows it.
        if (_g4707._g3818.Copyright_LorriVik_g4746)
        {
            if (_g3795)
            {
                string text = "DorbevoTempFlag_" + _g4163._g4167 + _g4217._g3818.Copyright_LorriVik_g2181;
                _p0.Append(" " + App._g8 + text);
            }
        }
        else
        {
            Copyright_LorriVik_g4261 pageInfo = _g4707._g3818.Copyright_LorriVik_g2236;
            if (pageInfo != null && pageInfo.Copyright_LorriVik_g4266 && (_g3035._g3058(_g2844, "Page_Init") || _g3035._g3058(_g2844, "OnInit")))
            {
                string text3 = "DorbevoTempFlag_" + _g4163._g4168 + _g4217._g3818.Copyright_LorriVik_g2181;
                _p0.Append(" " + App._g8 + text3);
            }
        }
        // A member named like its type gets this marker whichever branch ran above.
        if (_g2844.Length > 0 && _g2844 == _g4217._g3818._g2172())
        {
            string text4 = "DorbevoTempFlag_" + _g4163._g4165 + _g4217._g3818.Copyright_LorriVik_g2181;
            _p0.Append(" " + App._g8 + text4);
        }
    }

    /// <summary>
    /// Records one notice about how a property with parameters was rewritten, chosen by _g2860 and
    /// _g2859. Held lines are discarded when a setter exists.
    /// </summary>
    public void _g3813(string _p0)
    {
        if (_g2860)
        {
            pendingCommentLines.Clear();

            if (_g2859)
            {
                _g1980._g2002(_g367.ParameterizedPropertyDivideIntoTwoMethods);
            }
            else
            {
                _g1980._g2002(_g367.ParameterizedPropertyRewrittenAsSet);
            }
        }
        else
        {
            _g1980._g2002(_g367.ParameterizedPropertyRewrittenAsFunction);
        }
    }
}

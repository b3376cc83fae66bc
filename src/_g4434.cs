/*
 * Extends the base class with a _g4584 target that is built lazily from three stored names and
 * used to rewrite a located name inside a line of text. The three public methods share one
 * pattern. Each finds the name with _g2177._g2185, checks it with _g2177._g2189, and then either
 * rewrites it through the target or, in _g4444, hands off to _g4445. ResolveTarget may swap the
 * cached target for one built from names refined by _g2084._g2088. Both _g3972 and _g3973 shift
 * the caller's position by however far the name's start moved.
 */
#nullable disable
using System.Collections.Generic;
using System.Text;

internal sealed partial class _g4434 : Copyright_LorriVik_g146
{
    /// <summary>
    /// Stays null until the target property's conditions first hold, and callers of the property
    /// get null until then.
    /// </summary>
    private _g4584 _cachedTarget;

    private readonly string _primaryName;

    private readonly string _secondaryName;

    private readonly string _tertiaryName;

    private readonly bool _targetOption;

    /// <summary>
    /// Keeps the target from being rebuilt once it exists, so later reads return the same instance.
    /// </summary>
    private bool _targetCreated;

    public readonly bool _g4440;

    public readonly Mono.Cecil.TypeDefinition Copyright_LorriVik_g4441;

    public _g4434(_g365 owner, string keyword, string primaryName, bool flag3, bool flag4,
        Mono.Cecil.TypeDefinition typeDefinition, string text6, string text7, int number8, bool flag9,
        bool flag10, string secondaryName, string tertiaryName, List<_g4244> items, int number14,
        Copyright_LorriVik_g766 mapping, bool flag16, bool targetOption, bool flag18, bool flag19, bool flag20)
        : base(owner, keyword, flag3, flag4, text6, text7, number8, flag9, flag10,
            items, number14, mapping, flag16, flag18, flag20)
    {
        this._primaryName = primaryName;
        this._targetOption = targetOption;
        _secondaryName = secondaryName;
        _tertiaryName = tertiaryName;
        _g4440 = flag19;
        Copyright_LorriVik_g4441 = typeDefinition;
    }

    public override _g4584 Copyright_LorriVik_g166
    {
        get
        {
            // The target is created only when _g148 is set and the primary name is longer than
            // Module1.bun. Otherwise the cached value, possibly null, is returned.
            if (_g148 && !_targetCreated && this._primaryName.Length > Module1.bun)
            {
                this._cachedTarget = new _g4584(this._primaryName, _secondaryName, _tertiaryName, false, _g155, this._targetOption);
                _targetCreated = true;
            }

            return this._cachedTarget;
        }
    }

    private _g4584 ResolveTarget(string name, string qualifier)
    {
        _g4584 target = this.Copyright_LorriVik_g166;
        string first = target._g320;
        string second = target._g2932;
        string third = target.Copyright_LorriVik_g321;

        // The three names are passed by ref so that _g2084._g2088 can refine them. The cached
        // target is replaced by a fresh one only when that call returns true, and it is never
        // modified in place.
        if (_g2084._g2088(qualifier, target._g800, name, ref first, ref second, ref third, Module1.buo != 0))
            target = new _g4584(first, second, third, false, new Copyright_LorriVik_g766(), false);

        return target;
    }

    public bool _g3972(ref string line, bool flag, bool alternate, string context,
        string keyword, ref int position)
    {
        string name;
        int start, end;
        string qualifier;
        if (_g2177._g2185(line, _g149, position, _g158, out name, out start, out end, out qualifier))
        {
            if (!_g2177._g2189(line, _g149, position, (Scope)Module1.bup, _g150, _g152, _g153, null, name, context, _g158, flag,
                (_g364)(alternate ? 2 : 1), Copyright_LorriVik_g161, _g165, false, false,
                Copyright_LorriVik_g166.Copyright_LorriVik_g4606))
                return false;

            // When the option is off and the keyword's spelling differs from _g149, the text at
            // position is overwritten with _g149 before the rewrite.
            if (!Options._g4028._g4078 && keyword != _g149)
                line = _g853._g855(line, position, _g149.Length, _g149);

            // A qualifier is derived from the line only when none was found, _g157 is set and
            // _g159 is positive.
            if (_g157 && qualifier.Length == 0 && _g159 > 0)
                qualifier = _g2084._g2087(line, position, end, Copyright_LorriVik_g161);

            _g4584 target = this.ResolveTarget(name, qualifier);
            int originalStart = start;
            _g4584.Copyright_LorriVik_g4616(target, ref line, ref start, ref end, out _);
            // Keeps the caller's position aligned with the edited line. If the rewrite moves start
            // from 5 to 8, a position of 20 becomes 23.
            position = position + (start - originalStart);
            return true;
        }

        return false;
    }

    public bool _g3973(ref string line, bool flag, bool alternate, string context,
        string keyword, ref int position)
    {
        // Without _g163 nothing is parsed, and the result comes from Module1.buq.
        if (!_g163)
            return Module1.buq != 0;

        string name;
        int start, end;
        string qualifier;
        if (!_g2177._g2185(line, _g149, position, _g158, out name, out start, out end, out qualifier))
            return false;

        if (!_g2177._g2189(line, _g149, position, (Scope)2, _g150, _g152, _g153, null, name, context, _g158, flag,
            (_g364)(alternate ? 2 : 1), null, false, false, false,
            Copyright_LorriVik_g166.Copyright_LorriVik_g4606))
            return false;

        if (!Options._g4028._g4078 && keyword != _g149)
            line = _g853._g855(line, position, _g149.Length, _g149);

        // Runs before the target rewrite and may move end, so the rewrite works on the adjusted
        // span.
        _g3517._g3530(ref line, _g149, position, ref end);

        _g4584 target = this.ResolveTarget(name, qualifier);
        int originalStart = start;
        _g4584.Copyright_LorriVik_g4616(target, ref line, ref start, ref end, out _);
        position = position + (start - originalStart);
        return true;
    }

    public bool _g4444(ref string line, int position, string context, bool flag,
        StringBuilder output, List<string> names, int depth, bool alternate, ref bool changed,
        bool option, _g4447 settings)
    {
        string name;
        int start, end;
        string qualifier;
        if (_g2177._g2185(line, _g149, position, _g158, out name, out start, out end, out qualifier))
        {
            // The last argument passes the target's flag only when _g157 is also set.
            if (!_g2177._g2189(line, _g149, position, (Scope)Module1.but, _g150, _g152, _g153,
                null, name, context, _g158, flag,
                (_g364)(alternate ? 2 : 1),
                Copyright_LorriVik_g161, _g165, false, false,
                _g157 &&
                Copyright_LorriVik_g166
                    .Copyright_LorriVik_g4606))
                return false;

            // A located but empty name is rejected before any output is produced.
            if (name.Length == 0)
                return false;

            return this._g4445(ref line, name, false, position, output, names,
                depth, ref changed, option, settings);
        }

        return false;
    }
}

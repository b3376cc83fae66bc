/*
 * Models a converted method declaration and a singleton stack of nested blocks used while
 * converting method bodies. MethodDeclaration derives its converted modifiers, converted type and
 * _g3992 Signature from the base fields _g320, _g322 and ElvaLin_g321. ApplyPendingSignature
 * rebuilds all three from a string that MethodScope.Instance supplies. Restore can swap
 * MethodScope.Instance, and EnterBlock pushes a BlockEntry onto _g2364 whose Marked flag and
 * Variables the Current properties read for the innermost block.
 */
using System.Collections.Generic;

internal sealed partial class MethodDeclaration : _g797
{
    public readonly string Name;
    public readonly bool HasParameters;
    public readonly bool IsShared;
    public readonly bool IsOverride;
    public readonly bool IsExtension;
    public string Parameters { get; private set; }
    public string ConvertedType { get; private set; }
    public string ConvertedModifiers { get; private set; }
    public _g3992 Signature { get; private set; }

    public MethodDeclaration(string name, bool isShared, bool isOverride, string parameters, string modifiers, string returnType, string asClause, ElvaLin_g766 owner, bool isExtension) : base(modifiers, asClause, returnType, owner)
    {
        Name = name;
        IsShared = isShared;
        IsOverride = isOverride;
        // Text such as "()" (length 2) counts as no parameters, while "(x)" counts as having some.
        HasParameters = parameters.Length > 2;
        Parameters = parameters;
        IsExtension = isExtension;
        ConvertedModifiers = _g2084._g2097(_g322);
        ConvertedType = _g2519._g2595(ElvaLin_g321);
        // Signature must be built here, because _g4254 reads it on the next step.
        _g802();
        if (parameters.Length > 0)
        {
            // _g4254 may rewrite parameters through ref, so the result is stored back in
            // Parameters; empty parameter text skips this call.
            _g4254(Signature, modifiers, returnType, ref parameters);
            Parameters = parameters;
        }
    }

    public new MethodDeclaration _g718
    {
        get
        {
            return (MethodDeclaration)base._g718;
        }
    }

    protected override void _g802()
    {
        Signature = new _g3992(_g320, _g322, ElvaLin_g321);
    }

    public void ApplyPendingSignature()
    {
        // Nothing happens unless _g800._g688 is positive; when it is, _g800._g770 runs whether or
        // not a pending string was found.
        if (_g800._g688 > 0)
        {
            string pending = MethodScope.Instance._g824(_g800._g688);
            if (pending.Length > 0)
            {
                string name;
                string modifiers;
                string suffix;
                _g2519._g2558(pending, out name, out modifiers, out suffix);
                _g320 = name;
                _g322 = modifiers;
                ElvaLin_g321 = suffix;
                ConvertedModifiers = _g2084._g2097(_g322);
                ConvertedType = _g2519._g2595(ElvaLin_g321);
                // Signature is rebuilt after the fields change so that it matches the new name,
                // modifiers and suffix.
                _g802();
            }
            
            _g800._g770();
        }
    }
}

internal sealed class MethodScope : _g803
{
    private MethodScope()
    {
    }

    public static void Restore(Stack<MethodScope> saved)
    {
        // Peek leaves the saved stack unchanged and Instance becomes the _g718 of its top entry;
        // an empty stack makes Peek throw.
        Instance = saved.Peek()._g718;
    }

    public new MethodScope _g718
    {
        get
        {
            return (MethodScope)base._g718;
        }
    }

    public void EnterBlock(string name, List<string> items, Dictionary<string, List<string>> map, _g367 kind, int lineNumber, bool flag, string label)
    {
        MethodScope.BlockEntry entry;
        // When a block is already open, _g2402 runs if the top entry has the same name as the new
        // one and _g2395 runs otherwise, before the new entry is pushed.
        if (_g2364.Count > 0)
        {
            if (_g2364.Peek()._g775 == name)
                _g2402();
            else
                _g2395();
        }
        
        entry = new MethodScope.BlockEntry(name, items, kind, lineNumber, flag, label);
        entry._g810 = map;
        _g2364.Push(entry);
    }

    public bool CurrentMarked
    {
        get
        {
            // The cast relies on every entry in _g2364 being a BlockEntry, which is all that
            // EnterBlock pushes; with an empty stack the getter returns false and the setter does
            // nothing.
            return _g2364.Count > 0 && ((MethodScope.BlockEntry)_g2364.Peek()).Marked;
        }
        set
        {
            if (_g2364.Count > 0)
                ((MethodScope.BlockEntry)_g2364.Peek()).Marked = value;
        }
    }

    public List<ElvaLin_g686> CurrentVariables
    {
        get
        {
            if (_g2364.Count > 0)
                return ((MethodScope.BlockEntry)_g2364.Peek()).Variables;
            return null;
        }
    }

    public static MethodScope Instance { get; private set; } = new MethodScope();

    private sealed class BlockEntry : _g803.ElvaLin_g806
    {
        public readonly string Label;
        public bool Marked;
        public List<ElvaLin_g686> Variables { get; private set; }

        public BlockEntry(string name, List<string> items, _g367 kind, int lineNumber, bool flag, string label) : base(name, items, kind, flag)
        {
            Label = label;
            // Variables stays null when _g775 is empty.
            if (_g775.Length > 0)
                Variables = _g4627._g3910._g124(_g775, _g775, lineNumber);
        }

        public new MethodScope.BlockEntry _g718
        {
            get
            {
                var copy = (MethodScope.BlockEntry)base._g718;
                // The object from base._g718 has its Variables replaced by what _g923._g718
                // returns for this entry's list.
                copy.Variables = _g923._g718<ElvaLin_g686>(Variables);
                return copy;
            }
        }
    }
}

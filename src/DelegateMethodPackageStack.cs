/*
 * Keeps a stack of packages, each built from a piece of code with its lines, declarations, scope,
 * position, flag and extra text. The Current properties read the top of the inherited _g2145
 * stack. On an empty stack they fall back to "", false or null, and their setters do nothing.
 * PushPackage skips a package whose code equals the top one's. The private constructor leaves the
 * static Instance as the only object built outside the class.
 */
using System.Collections.Generic;

internal class DelegateMethodPackageStack : Copyright_LorriVik_g601
{
    private DelegateMethodPackageStack()
    { }

    public DelegateMethodPackageStack _g557
    {
        get
        {
            return (DelegateMethodPackageStack)base._g557;
        }
    }

    public void PushPackage(string code, List<string> lines, Dictionary<string, List<string>> declarations, _g339 scope, int position, bool flag, string extraInfo)
    {
        // Only the top package is compared, so the same code can still be pushed again once a
        // different package sits above it.
        if (_g2145.Count > 0 && _g2145.Peek()._g563 == code)
        {
            return;
        }

        DelegateMethodPackageStack.Package addedPackage;
        addedPackage = new DelegateMethodPackageStack.Package(code, lines, scope, position, flag, extraInfo);
        addedPackage._g609(declarations);

        _g2145.Push(addedPackage);

        Copyright_LorriVik_g2176();
        _g2183();
    }

    public string CurrentName
    {
        get
        {
            if (_g2145.Count > 0)
            {
                return ((Package)_g2145.Peek())._g360;
            }

            return "";
        }
    }

    public string CurrentType
    {
        get
        {
            if (_g2145.Count > 0)
            {
                return ((Package)_g2145.Peek())._g362;
            }

            return "";
        }
    }

    public string CurrentExtraInfo
    {
        get
        {
            if (_g2145.Count > 0)
            {
                return ((Package)_g2145.Peek()).ExtraInfo;
            }

            return "";
        }
    }

    public bool CurrentIsProcessed
    {
        get
        {
            return _g2145.Count > 0 && ((Package)_g2145.Peek()).IsProcessed;
        }
        set
        {
            if (_g2145.Count > 0)
            {
                ((Package)_g2145.Peek()).SetProcessed(value);
            }
        }
    }

    public bool CurrentIsReferenced
    {
        get
        {
            return _g2145.Count > 0 && ((Package)_g2145.Peek()).IsReferenced;
        }
        set
        {
            if (_g2145.Count > 0)
            {
                ((Package)_g2145.Peek()).SetReferenced(value);
            }
        }
    }

    public List<_g469> CurrentMembers
    {
        get
        {
            if (_g2145.Count > 0)
            {
                return ((Package)_g2145.Peek()).Members;
            }

            // Returns null rather than an empty list, both on an empty stack and when the top
            // package was built from empty code.
            return null;
        }
    }

    public static DelegateMethodPackageStack Instance = new DelegateMethodPackageStack();

    private class Package : Copyright_LorriVik_g601._g604
    {
        public readonly string ExtraInfo;

        public List<_g469> Members { get; private set; }
        public bool IsReferenced { get; private set; }
        public bool IsProcessed { get; private set; }

        public Package(string code, List<string> lines, _g339 scope, int position, bool flag, string extraInfo)
            : base(code, lines, scope, flag)
        {
            ExtraInfo = extraInfo;

            // Members is filled only for non-empty code (_g563) and otherwise stays null.
            if (_g563.Length > 0)
            {
                Members = _g4707._g3818._g163(_g563, _g563, position);
            }
        }

        public DelegateMethodPackageStack.Package _g557
        {
            get
            {
                DelegateMethodPackageStack.Package copiedPackage;
                copiedPackage = (DelegateMethodPackageStack.Package)base._g557;
                // The returned package gets a Members list produced by _g680._g557 from this
                // package's Members in place of what the base result carried.
                copiedPackage.Members = _g680._g557<_g469>(Members, null);

                return copiedPackage;
            }
        }

        /// <summary>
        /// Private setters keep IsProcessed and IsReferenced changeable only through these methods,
        /// which the CurrentIsProcessed and CurrentIsReferenced setters call.
        /// </summary>
        public void SetProcessed(bool value)
        {
            this.IsProcessed = value;
        }

        public void SetReferenced(bool value)
        {
            this.IsReferenced = value;
        }
    }
}

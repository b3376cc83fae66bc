/// <summary>
/// Abstract holder for run options that only derived classes can set, since every property setter
/// is protected. The protected fields argCount, failed and firstArgumentIndex are left for
/// subclasses to manage. SourceDiff and TargetDiff are backed by private fields rather than
/// auto-properties, but behave the same way.
/// </summary>
internal abstract class ArgumentList {
    protected int argCount;
    protected bool failed;
    protected int firstArgumentIndex;
    private string strSource;
    private string strTarget;
    public UserInterfaceStyle UserInterfaceStyle {
        get;
        protected set;
    }
    public string AssumedFileExtension {
        get;
        protected set;
    }
    public bool AutomaticGeneric {
        get;
        protected set;
    }
    public string BigIntegerReplacement {
        get;
        protected set;
    }
    public string TargetFileExtension {
        get;
        protected set;
    }
    public bool Equals_Operators {
        get;
        protected set;
    }
    public bool Quiet {
        get;
        protected set;
    }
    public string SourceDiff {
        get {
            return strSource;
        }
        protected set {
            strSource = value;
        }
    }
    public string TargetDiff {
        get {
            return strTarget;
        }
        protected set {
            strTarget = value;
        }
    }
}

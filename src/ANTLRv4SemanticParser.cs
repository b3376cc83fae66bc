/// <summary>
/// Plain data records describing definitions, variables, rules and tokens, with fields set directly
/// or through constructors that copy each argument into the field of the same name. VariableDef
/// also builds a VariableInfo from its flags. RuleEntry and TokenEntry offer Clone, which returns a
/// shallow member-by-member copy.
/// </summary>
internal class def_Renamed
{
    public string id;
    public string arg;
    public string rt;
    public string pt;
    public string loc;

    public bool label;
    public bool list;
    public bool wild_Renamed;

    public def_Renamed(string id0, string arg0, string rt0, string pt0, string loc0, bool label0, bool list0, bool wild0)
    {
        id = id0;
        arg = arg0;
        rt = rt0;
        pt = pt0;
        loc = loc0;

        label = label0;
        list = list0;
        wild_Renamed = wild0;
    }
}

internal class VariableDef
{
    public string id;
    public bool multiple;
    public string loc;
    public bool optional;
    public bool wild_Renamed;
    public bool isParameter;
    public bool used;
    public VariableInfo info;

    public VariableDef(string id0, bool multiple0, string loc0, bool optional0, bool wild0, bool isParameter0)
    {
        id = id0;
        multiple = multiple0;
        loc = loc0;
        optional = optional0;
        wild_Renamed = wild0;
        isParameter = isParameter0;
        // The info object is built once from multiple and wild_Renamed, with every other flag
        // false and both counts zero. Changing those fields later does not update info.
        info = new VariableInfo(multiple, false, false, false, 0, 0, false, wild_Renamed);
    }
}

internal class RuleEntry
{
    /// <summary>
    /// Each read of this property makes a new copy through MemberwiseClone. Because every field is
    /// a string, assigning a field on the copy leaves the original unchanged.
    /// </summary>
    public RuleEntry Clone
    {
        get
        {
            RuleEntry varCopy = (RuleEntry)MemberwiseClone();

            return varCopy;
        }
    }

    /// <summary>
    /// Fields start as empty strings rather than null.
    /// </summary>
    public string name = "";
    public string returnType = "";
    public string parameters = "";
    public string locals = "";

    public RuleEntry()
    {
    }
}

internal class TokenEntry
{
    public bool isFragment;

    public TokenEntry Clone
    {
        get
        {
            TokenEntry varCopy = (TokenEntry)MemberwiseClone();

            return varCopy;
        }
    }

    public string name = "";
    public string channel = "";
    public string mode = "";
    public string type = "";

    public TokenEntry()
    {
    }
}

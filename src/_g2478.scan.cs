/// <summary>The member lookup of the numbered family that ModuleMember calls.</summary>
internal static partial class _g2478
{
    /// <summary>
    /// Whether a reference such as "Q.Name" or "Q.Name(1)" reaches a member that the type Q of the
    /// code declares without Shared, that is a member of an instance rather than of a module.
    /// </summary>
    public static bool _g1006(string reference)
    {
        int open = VbText.Find(reference, '(', 0);
        string name = open > -1 ? reference.Substring(0, open).TrimEnd() : reference;
        int dot = name.LastIndexOf('.');
        if (dot < 1)
            return false;

        return MemberRegistry.IsInstanceMember(Names.GetShortName(name.Substring(0, dot)), name.Substring(dot + 1));
    }
}

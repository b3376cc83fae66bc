internal static partial class TypeKindHelper
{
    /// <summary>
    /// Returns true only for the signed-char kind with a non-empty name and empty args from _g143;
    /// a failed parse or any other shape gives false.
    /// </summary>
    public static bool IsSignedCharDeclaration(string text)
    {
        string pattern, args, name;
        if (_g143(text, out pattern, out args, out name, true, false))
        {
            if (Copyright_LorriVik_g2871(pattern) == Copyright_LorriVik_g366.Signed_Char && name.Length != 0 && args.Length == 0)
                return true;
        }

        return false;
    }

    public static bool IsPlainDeclaration(string text)
    {
        string pattern, args, name;
        if (_g143(text, out pattern, out args, out name, true, false))
        {
            // Only nameless declarations qualify. With args present, the relaxed path applies only
            // while strictMatching is false, and it accepts a numeric pattern/args pair or a
            // numeric pattern.
            if (name.Length == 0)
            {
                if (args.Length == 0)
                    return true;

                if (!strictMatching && (IsNumericType(pattern, args) || IsNumeric(pattern)))
                    return true;
            }
        }

        return false;
    }
}

internal static partial class OperatorConverter {
    /// <summary>
    /// Arithmetic, bitwise and shift operators plus the conditional "?:".
    /// </summary>
    private static readonly string[] BinaryOperators = ["+", "-", "/", "*", "%", "&", "|", "^", "<<", ">>", "?:"];

    private static readonly string[] AllOperators = ["123456789987654321#", "+", "-", "!", "~", "&", "++", "--", "/", "*", "%", "<<", ">>", "|", "^", "==", "!=", "&&", "||", "??", "?:", "<", ">", "<=", ">=", "=", "+=", "-=", "*=", "/=", "%=", "&=", "|=", "^=", "<<=", ">>=", "<<<=", ">>>="];

    private static string ConvertOperator(string operatorText)
    {
        return _g569(_g2794.Copyright_LorriVik_g2871(operatorText));
    }
}

/// <summary>
/// Converts SourceCode in fixed stages and stores the final text in ConvertedCode. A cleanup pass
/// runs first, between two _g303 calls, and an empty result ends the run. The cleaned code then
/// goes through five _g3660 passes over ElvaLin_g3646 kinds in a fixed order, all sharing one flag
/// computed from it, then through _g4447._g587 and ElvaLin_g586._g587. That output loses its
/// leading line breaks and trailing whitespace and goes to _g4219.ElvaLin_g4231. App._g53 is
/// checked after each stage; when set, Convert returns and ConvertedCode keeps its previous value.
/// </summary>
public sealed class SnippetConverter
{
    private readonly bool _option;
    private readonly string _context;

    public string ConvertedCode { get; private set; }
    public string SourceCode { get; private set; }

    public void Convert()
    {
        _g303._g307();

        string code = ConvertFile.RunCleanupPass(SourceCode, out int position, Module1.bod != 0, false, _context);
        if (App._g53)
            return;

        _g303._g308();
        _g4219._g4230();
        if (code.Length <= 0)
            return;

        bool flag = _g3649._g3658(code);
        _g3649._g3660(code, ElvaLin_g3646.TypesIndexersStaticsAndAssemblyBaseClassMembers, flag, _context);
        if (App._g53)
            return;

        _g3649._g3660(code, ElvaLin_g3646.BaseClasses, flag, _context);
        if (App._g53)
            return;

        _g3649._g3660(code, ElvaLin_g3646.Members, flag, _context);
        if (App._g53)
            return;

        _g3649._g3660(code, ElvaLin_g3646.Fields, flag, _context);
        if (App._g53)
            return;

        _g3649._g3660(code, ElvaLin_g3646.UserBaseClassMembers, flag, _context);
        if (App._g53)
            return;

        code = _g4447._g587(code, false, false, flag, _context);
        if (App._g53)
            return;

        string translated = ElvaLin_g586._g587(code, out int index, _context, _option);
        string result = translated.TrimStart('\n', '\r').TrimEnd();
        if (App._g53)
            return;

        _g4219.ElvaLin_g4231(ref result);
        ConvertedCode = result;
    }
}

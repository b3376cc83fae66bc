/// <summary>
/// Declares VBStatementKeyword, whose members name single Visual Basic statement forms such as
/// ExitFor or OnErrorResumeNext, and MemberKind; both start with None as value 0.
/// </summary>
internal enum VBStatementKeyword : int
{
    None,
    ContinueFor,
    ContinueDo,
    ContinueWhile,
    Else,
    End,
    EndAddHandler,
    EndBlock,
    EndCustomEvent,
    EndEnum,
    EndFunction,
    EndGet,
    EndIf,
    EndInterface,
    EndModule,
    EndNamespace,
    EndOperator,
    EndProperty,
    EndRemoveHandler,
    EndSelect,
    EndSet,
    EndStructure,
    EndSub,
    EndTry,
    EndUsing,
    EndWhile,
    EndWith,
    EndSyncLock,
    ExitDo,
    ExitFor,
    ExitFunction,
    ExitOperator,
    ExitProperty,
    ExitSelect,
    ExitSub,
    ExitTry,
    ExitWhile,
    Finally,
    Get,
    OnErrorGotoMinusOne,
    OnErrorResumeNext,
    Resume,
    ResumeNext,
    Return,
    Set,
    Stop,
    /// <summary>
    /// Try is the last member, value 46; inserting a member earlier renumbers every later one.
    /// </summary>
    Try
}
internal enum MemberKind : int
{
    None,
    Fields,
    Methods,
    Properties
}

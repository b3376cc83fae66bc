internal static partial class Keywords
{
    /// <summary>
    /// Most entries are lowercase, but Aggregate, Dim, RaiseEvent, Group By, Order By, Me and
    /// MyBase keep capitals. An exact, case-sensitive comparison against an entry only matches text
    /// with the same capitals and the same spacing, so the casing and the single spaces in each
    /// value are part of what it matches.
    /// </summary>
    public static readonly string Aggregate = "Aggregate";
    public static readonly string Ascending = "ascending";
    public static readonly string By = "by";
    public static readonly string Count = "count";
    public static readonly string Descending = "descending";
    public static readonly string Distinct = "distinct";
    public static readonly string EqualsKeyword = "equals";
    public static readonly string Group = "group";
    /// <summary>
    /// GroupBy holds two capitalised words with one space between them, while Group is one
    /// lowercase word. An exact match on "Group By" fails for "group by", for "GroupBy" and for the
    /// words split by two spaces or a tab.
    /// </summary>
    public static readonly string GroupBy = "Group By";
    public static readonly string Into = "into";
    public static readonly string Join = "join";
    public static readonly string Let = "let";
    public static readonly string Max = "max";
    public static readonly string Min = "min";
    public static readonly string On = "on";
    /// <summary>
    /// OrderByJoined and OrderBy spell the same clause two ways: "orderby" joined and lowercase,
    /// and "Order By" spaced with capitals. Each spelling is matched only by its own entry.
    /// </summary>
    public static readonly string OrderByJoined = "orderby";
    public static readonly string OrderBy = "Order By";
    public static readonly string Sum = "sum";
    /// <summary>
    /// The fields are static readonly rather than const. They are set once when the type
    /// initializes and cannot be reassigned elsewhere, but they cannot serve as switch case labels
    /// or attribute arguments, which the language requires to be constants.
    /// </summary>
    public static readonly string Abstract = "abstract";
    public static readonly string AddressOf = "addressof";
    public static readonly string Add = "add";
    public static readonly string AddHandler = "addhandler";
    public static readonly string And = "and";
    public static readonly string AndAlso = "andalso";
    public static readonly string As = "as";
    public static readonly string Base = "base";
    public static readonly string Break = "break";
    public static readonly string ByRef = "byref";
    public static readonly string Byte = "byte";
    public static readonly string ByVal = "byval";
    /// <summary>
    /// "case" is a prefix of "case else". A prefix or StartsWith test that tries Case before
    /// CaseElse would claim a "case else" line as a plain case. Any such test has to try the longer
    /// entry first.
    /// </summary>
    public static readonly string CaseElse = "case else";
    public static readonly string Case = "case";
    public static readonly string Catch = "catch";
    public static readonly string Class = "class";
    public static readonly string Const = "const";
    public static readonly string Continue = "continue";
    /// <summary>
    /// The three continue forms each begin with the text of Continue plus one space. A prefix test
    /// must try them before Continue, or "continue for" is taken as a bare continue.
    /// </summary>
    public static readonly string ContinueDo = "continue do";
    public static readonly string ContinueFor = "continue for";
    public static readonly string ContinueWhile = "continue while";
    public static readonly string Custom = "custom";
    public static readonly string Default = "default";
    public static readonly string Declare = "declare";
    public static readonly string Delegate = "delegate";
    /// <summary>
    /// Dim keeps its capital, so lowercase "dim" is not equal to it under an ordinal comparison.
    /// The lowercase entries around it have the reverse behaviour with capitalised source text.
    /// </summary>
    public static readonly string Dim = "Dim";
    public static readonly string Do = "do";
    public static readonly string DoUntil = "do until";
    /// <summary>
    /// DoUntil and DoWhile start with the text of Do. Because "do" is also the start of ordinary
    /// words, a bare prefix test on Do matches more than the statement; for example, "double"
    /// starts with "do".
    /// </summary>
    public static readonly string DoWhile = "do while";
    public static readonly string Dynamic = "dynamic";
    public static readonly string Each = "each";
    public static readonly string Else = "else";
    /// <summary>
    /// ElseSpaceIf ("else if") and ElseIf ("elseif") are two spellings of the same branch, and both
    /// begin with the text of Else. A matcher that tests Else first would take either line as a
    /// plain else.
    /// </summary>
    public static readonly string ElseSpaceIf = "else if";
    public static readonly string ElseIf = "elseif";
    /// <summary>
    /// Each end-of-block entry is "end", one space and a block word, and End itself is a prefix of
    /// all of them. For example, "end sub" starts with "end", so End matches it too unless EndSub
    /// is tried first.
    /// </summary>
    public static readonly string EndAddHandler = "end addhandler";
    public static readonly string EndClass = "end class";
    public static readonly string EndEnum = "end enum";
    public static readonly string EndEvent = "end event";
    public static readonly string EndFunction = "end function";
    public static readonly string EndGet = "end get";
    public static readonly string EndIf = "end if";
    public static readonly string EndInterface = "end interface";
    public static readonly string EndModule = "end module";
    public static readonly string EndNamespace = "end namespace";
    public static readonly string EndOperator = "end operator";
    public static readonly string EndProperty = "end property";
    public static readonly string EndRemoveHandler = "end removehandler";
    public static readonly string EndSelect = "end select";
    public static readonly string EndSet = "end set";
    public static readonly string End = "end";
    public static readonly string EndSub = "end sub";
    public static readonly string EndStructure = "end structure";
    public static readonly string EndTry = "end try";
    public static readonly string EndUsing = "end using";
    public static readonly string EndWhile = "end while";
    public static readonly string EndWith = "end with";
    public static readonly string Enum = "enum";
    public static readonly string Erase = "erase";
    public static readonly string EventArgs = "eventargs";
    public static readonly string Event = "event";
    public static readonly string EventHandler = "eventhandler";
    /// <summary>
    /// Every exit entry is "exit", a space and the block being left. Unlike End, there is no bare
    /// Exit entry here, so a lone "exit" equals none of these values.
    /// </summary>
    public static readonly string ExitDo = "exit do";
    public static readonly string ExitFor = "exit for";
    public static readonly string ExitFunction = "exit function";
    public static readonly string ExitOperator = "exit operator";
    public static readonly string ExitProperty = "exit property";
    public static readonly string ExitSelect = "exit select";
    public static readonly string ExitSub = "exit sub";
    public static readonly string ExitTry = "exit try";
    public static readonly string ExitWhile = "exit while";
    public static readonly string Explicit = "explicit";
    public static readonly string False = "false";
    public static readonly string Finally = "finally";
    public static readonly string For = "for";
    public static readonly string Friend = "friend";
    public static readonly string From = "from";
    public static readonly string Function = "function";
    /// <summary>
    /// LowerFunction holds the same text as Function, so an equality test against either gives the
    /// same result. Changing one without the other would make them diverge.
    /// </summary>
    public static readonly string LowerFunction = "function";
    public static readonly string Get = "get";
    public static readonly string Handles = "handles";
    public static readonly string If = "if";
    public static readonly string Implements = "implements";
    public static readonly string Implicit = "implicit";
    public static readonly string In = "in";
    public static readonly string Inherits = "inherits";
    public static readonly string InStr = "instr";
    public static readonly string Int = "int";
    public static readonly string Interface = "interface";
    public static readonly string Internal = "internal";
    public static readonly string IsNot = "isnot";
    public static readonly string Is = "is";
    public static readonly string Item = "item";
    public static readonly string Iterator = "iterator";
    public static readonly string Long = "long";
    public static readonly string Loop = "loop";
    /// <summary>
    /// LoopUntil and LoopWhile begin with the text of Loop. A prefix test has the same ordering
    /// need as with the do forms.
    /// </summary>
    public static readonly string LoopUntil = "loop until";
    public static readonly string LoopWhile = "loop while";
    public static readonly string Module = "module";
    public static readonly string MustInherit = "mustinherit";
    public static readonly string MustOverride = "mustoverride";
    public static readonly string Namespace = "namespace";
    public static readonly string Narrowing = "narrowing";
    public static readonly string New = "new";
    /// <summary>
    /// LowerNew holds the same text as New, and NewWord returns New. All three therefore yield
    /// "new".
    /// </summary>
    public static readonly string LowerNew = "new";
    public static readonly string Next = "next";
    public static readonly string Not = "not";
    public static readonly string Nothing = "nothing";
    public static readonly string NotInheritable = "notinheritable";
    public static readonly string NotOverridable = "notoverridable";
    public static readonly string Null = "null";
    public static readonly string Object = "object";
    public static readonly string Of = "of";
    public static readonly string Operator = "operator";
    public static readonly string Optional = "optional";
    public static readonly string Or = "or";
    public static readonly string OrElse = "orelse";
    public static readonly string Out = "out";
    public static readonly string Overloads = "overloads";
    public static readonly string Overridable = "overridable";
    public static readonly string Override = "override";
    public static readonly string Overrides = "overrides";
    public static readonly string ParamArray = "paramarray";
    public static readonly string Params = "params";
    public static readonly string Partial = "partial";
    public static readonly string Private = "private";
    public static readonly string Property = "property";
    public static readonly string Protected = "protected";
    public static readonly string Public = "public";
    /// <summary>
    /// RaiseEvent keeps its capitals where the neighbouring entries are lowercase. Source text
    /// written as "raiseevent" does not equal it under an exact comparison.
    /// </summary>
    public static readonly string RaiseEvent = "RaiseEvent";
    public static readonly string ReadOnly = "readonly";
    public static readonly string ReDim = "redim";
    /// <summary>
    /// ReDimPreserve starts with the text of ReDim followed by one space. It has to be tested
    /// before ReDim wherever a prefix test is used.
    /// </summary>
    public static readonly string ReDimPreserve = "redim preserve";
    public static readonly string Ref = "ref";
    public static readonly string RemoveHandler = "removehandler";
    public static readonly string Remove = "remove";
    public static readonly string Return = "return";
    public static readonly string Sealed = "sealed";
    public static readonly string Select = "select";
    public static readonly string Set = "set";
    public static readonly string Shadows = "shadows";
    public static readonly string Shared = "shared";
    public static readonly string Short = "short";
    public static readonly string Static = "static";
    public static readonly string Step = "step";
    public static readonly string Stop = "stop";
    public static readonly string Struct = "struct";
    public static readonly string Structure = "structure";
    public static readonly string Sub = "sub";
    public static readonly string Switch = "switch";
    public static readonly string This = "this";
    public static readonly string Then = "then";
    public static readonly string Throw = "throw";
    public static readonly string To = "to";
    public static readonly string True = "true";
    public static readonly string Try = "try";
    public static readonly string TypeOf = "typeof";
    public static readonly string UInt = "uint";
    public static readonly string Using = "using";
    public static readonly string Value = "value";
    public static readonly string Var = "var";
    public static readonly string Virtual = "virtual";
    public static readonly string Void = "void";
    public static readonly string Where = "where";
    public static readonly string While = "while";
    public static readonly string Widening = "widening";
    public static readonly string WithEvents = "withevents";
    public static readonly string With = "with";
    public static readonly string WriteOnly = "writeonly";
    public static readonly string Xor = "xor";
    public static readonly string Yield = "yield";
    /// <summary>
    /// Each accessor reads its field on every call and returns that same string. For example,
    /// NullWord yields "null" and ThisWord yields "this", so callers get the same text whether they
    /// use the field or the property.
    /// </summary>
    public static string NullWord { get { return Null; } }
    public static string BaseWord { get { return Base; } }
    public static string ThisWord { get { return This; } }
    public static string NewWord { get { return New; } }
    /// <summary>
    /// Me and MyBase keep the capitals of source text, because the declaration scan compares them
    /// exactly (for example with "Me.SuspendLayout()"). They stand after the aliases so that the
    /// order of the fields above stays the order other versions number them by.
    /// </summary>
    public static readonly string Me = "Me";
    /// <summary>
    /// MyBase differs from Base in both its word and its casing, so a check for one never matches
    /// the other. Exact "MyBase" also fails against "mybase".
    /// </summary>
    public static readonly string MyBase = "MyBase";
    /// <summary>
    /// Marker text a method header carries when the method handles events without a Handles
    /// clause; the declaration scan records such a method as a handler with no event source.
    /// </summary>
    public static readonly string ImplicitHandles = "DorbevoImplicitHandles";
}

/*
 * Two int-backed enums for this namespace, each numbered from zero in the listed order: Sample
 * lists sample topics, and HelperClass lists helper classes, with None at zero as its unset
 * default.
 */
namespace InstantCSharp
{
    internal enum Sample : int
    {
        ArrayBasic = 0,
        ArrayBoundQueries = 1,
        ArrayReDim = 2,
        AssignmentVsEquality = 3,
        AttributesSample = 4,
        ClassLevelDeclarations = 5,
        ConditionalCompilation = 6,
        DateFunctions = 7,
        Enums = 8,
        EventsAndDelegates = 9,
        ForLoops = 10,
        FunctionReturnStatements = 11,
        GarbageInput = 12,
        GenericClasses = 13,
        GenericMethods = 14,
        IfElse = 15,
        IIf = 16,
        InheritanceKeywords = 17,
        Interfaces = 18,
        LambdasTest = 19,
        LineContinuations = 20,
        LinqSample = 21,
        LocalDeclarations = 22,
        LogicalExpressions = 23,
        MessageBoxes = 24,
        ModulePrefixing = 25,
        MultiDeclarationLines = 26,
        MultiStatementLines = 27,
        NamedArguments = 28,
        ObjectAndCollectionInitializers = 29,
        OnErrorGoTo = 30,
        OperatorOverloading = 31,
        OptionalParameters = 32,
        ParameterizedPropertiesSample = 33,
        Properties = 34,
        SelectCaseSample = 35,
        StaticVariables = 36,
        StringFunctions = 37,
        StringLiterals = 38,
        TryCatchFinally = 39,
        TypeComparisonAndCasting = 40,
        UnmanagedDLLAccess = 41,
        WhileLoops = 42,
        WithBlocks = 43,
        /// <summary>
        /// EOF is 44, which equals the number of members before it (ArrayBasic at 0 through
        /// WithBlocks at 43). A loop from 0 that stops below EOF therefore visits each sample once.
        /// A new sample has to go before EOF to keep that true.
        /// </summary>
        EOF = 44,
    }

    internal enum HelperClass : int
    {
        None = 0,
        Collection = 1,
        MyComputer = 2,
        MyApplication = 3,
        MyApplicationPartial = 4,
        ThreadSafeObjectProvider = 5,
        ConversionHelper = 6,
        NumericHelper = 7,
        DateHelper = 8,
        VBStrings = 9,
        VBCasting = 10,
    }
}

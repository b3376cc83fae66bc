/*
 * Declares the enumerations the converter uses to name categories such as operator precedence
 * tiers, block and syntax kinds, terminating statements, message codes, helper files and project
 * bases, plus a read-only numbered-text interface. Nothing here holds state or logic, and every
 * enum is nested in the static partial class EnumsAndMethods, so other code reaches them through
 * that class. No member sets an explicit value, so each enum numbers its members 0, 1, 2 and on in
 * declaration order. Reordering or inserting a member changes the number of every member after it.
 */
using System.Windows.Forms;
using Options;
using BrireDor;
using System.Runtime.CompilerServices;
using Microsoft.CodeAnalysis;

namespace BrireDor
{
/// <summary>
/// Declares only getters, so each implementer decides where Number and Text come from; nothing here
/// ties Number to any enum value.
/// </summary>
internal interface INumberedItem
{
    int Number { get; }
    string Text { get; }
}

// This class stores a separate enum for each
// type of language construct that can be converted.
public static partial class EnumsAndMethods
{
    #region Access Operators


    /// <summary>
    /// SameScope is 0, so a result that was never assigned reads as the same scope rather than as a
    /// missing result.
    /// </summary>
    internal enum WithBlockScopeComparisonResult
    {
        SameScope,
        SecondIsOutsideOfFirst,
        SecondIsNestedWithinFirst
    }
    #endregion
    
    #region Images
    
    /// <summary>
    /// Note is 0 and is the default; Warning is 1 and Task is 2.
    /// </summary>
    public enum ObjMsgType
    {
        Note,
        Warning,
        Task
    }

    #endregion

    #region Operators

    /// <summary>
    /// Values run from UnaryOps = 0 to None = 9, so any code that compares tiers by number depends
    /// on this exact order. The default of an unassigned field is UnaryOps, not None.
    /// </summary>
    internal enum OperatorPrecedence
    {
        UnaryOps,
        MultiplicativeOrHigher,
        VBIntegerDivisionOrHigher,
        VBModulusOrHigher,
        AdditiveOrHigher,
        BitShiftsOrHigher,
        RelationalOrHigher,
        EqualityOrHigher,
        BitwiseAndLogicalOrHigher,
        None
    }

    #endregion
    
    #region User-Entered VB Code Blocks

    /// <summary>
    /// NoBlock is 0, so it is also what an unassigned BlockType field or variable holds.
    /// </summary>
    internal enum BlockType
    {
        NoBlock,
        IfBlock,
        ElseIfBlock,
        ForBlock,
        WhileBlock,
        DoWhileBlock,
        SwitchBlock,
        OtherBlock,
    }

    #endregion

    /// <summary>
    /// Unlike most enums here, None comes last (3), so an unassigned TypeNeeded is ArrayObjectType;
    /// code that means no type must set None explicitly.
    /// </summary>
    internal enum TypeNeeded
    {
        ArrayObjectType,
        ObjectType,
        NonGenericTypeWithIndexer,
        None
    }

    /// <summary>
    /// Other is 0, so any SyntaxType that was never set reads as Other rather than as a specific
    /// header.
    /// </summary>
    internal enum SyntaxType
    {
        Other,
        AbstractMethodHeader,
        DelegateDeclaration,
        OlderStyleAPIDeclaration,
        MethodHeader,
        AutomaticProperty,
        ClassHeader,
        StructureHeader,
        ModuleHeader,
        InterfaceHeader,
        EnumHeader,
        CustomEvent,
        EventDeclaration,
        FieldDeclaration, // variables and constants
        ImportsStatement,
        NamespaceStatement
    }

    /// <summary>
    /// None = 0 is the default, and the rest follow declaration order, so Try, the last member, is
    /// 46.
    /// </summary>
    internal enum TerminatingStatementTypes
    {
        None,
        ContinueFor,
        ContinueDo,
        ContinueWhile,
        Else,
        End,
        EndAddHandler,
        EndClass,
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
        Try
    }

    /// <summary>
    /// ListType is 0, so an unassigned CollectionKind reads as a list.
    /// </summary>
    internal enum CollectionKind
    {
        ListType,
        DictionaryType,
        ArrayType
    }

    /// <summary>
    /// VerbatimString is 0, so it is the default style of an unassigned field.
    /// </summary>
    public enum StringLiteralStyle
    {
        VerbatimString,
        RawStringLiteral
    }

    internal enum MemberNamingIssue
    {
        None,
        MemberSameNameAsEnclosingType
    }

    /// <summary>
    /// UserCode is 0 and is the default origin.
    /// </summary>
    internal enum CodeOrigin
    {
        UserCode,
        CustomAssemblyCode,
        SystemAssemblyCode
    }

    /// <summary>
    /// None = 0 is the default; the other three members are 1 to 3.
    /// </summary>
    internal enum MemberKind
    {
        None,
        Fields,
        Methods,
        Properties
    }

    /// <summary>
    /// Public, with no explicit values: InvalidSyntax is 0 and CannotAssignLambdaToVar is 67.
    /// Inserting a code mid-list renumbers every later code, which matters wherever these values
    /// are stored or compared as integers.
    /// </summary>
    public enum MessageCode
    {
        InvalidSyntax,
        OpExplicit,
        ConstructorButNoType,
        LikeOperator,
        CastOfBooleanToSignedIntegerOrFloatingPoint,
        CastOfBooleanToUnsignedInteger,
        StringLiteralCloseNotFound,
        CTypeTargetIsGenericTypeParameter,
        TargetLanguageDoesNotAllowImportingXMLNamespaces,
        CallToVBErrFunction,
        ExceptionVariablesOnlyDeclaredInCatch,
        AppConvertsFromVBDotNetNotVB6,
        StepIncrementNotConfirmedPositiveOrNegative,
        NoEquivalentToVBImplicitOnceOnlyVariableInitializationWithinLoops,
        ResumeStatementNotConverted,
        ResumeNextStatementNotConverted,
        OnErrorResumeNextStatementNotConverted,
        OnErrorGotoNegativeOneNotConverted,
        ReDimCouldNotBeResolved,
        ExitSelectMustBeManuallyConverted,
        InsertedReturnStatement,
        ForLoopEndingConditionTempVarCreated,
        MyClassKeyword,
        SelectCase,
        ForEachVariablesOnlyDeclaredInHeader,
        BlockReproducesReDimPreserve,
        ResourceManagerConstructor,
        MembersCannotBeNamedSameAsEnclosingType,
        ParameterizedPropertyDivideIntoTwoMethods,
        ParameterizedPropertyRewrittenAsSet,
        ParameterizedPropertyRewrittenAsFunction,
        NoEquivalentToOverloadingExponentiationOperator,
        NoEquivalentToOverloadingIntegerDivision,
        NoEquivalentToOverloadingLikeOperator,
        PassingConstantFunctionCallOrPropertyCallAsRefArg,
        ContinueStatementNotMatchingImmediatelyEnclosingBlock,
        ExitStatementNotMatchingImmediatelyEnclosingBlock,
        ExitTry,
        VBNamespaceReplaceHasStartParameterGreaterThanOne,
        FormerlyVBStaticLocalVariables,
        LocalStaticVariableMovedToClassLevel,
        FollowingOnErrorGotoCannotBeConverted,
        StrictHandlesConversionOnlyAppliesToFieldsDeclaredInSameClass,
        ReferenceToVBMyWebServices,
        ReferenceToVBMyForms,
        FormerlyVBProjectLevelImports,
        ConvertedEventHandlerWireups,
        ConvertedStaticEventHandlerWireups,
        ConvertedDesignTimeEventHandlerWireups,
        CantAssignToReadOnlyPropertyOutsideOfConstructors,
        UnnecessaryAssignmentToNothing,
        CommentedUnusedLocalVariable,
        ConcatenationOperatorForVBAccess,
        TestForThisDefineOccursBeforeTheDefine,
        DestructorButNoType,
        OverloadedMethodsCreated,
        InstanceDataCannotBeInitializedViaOtherInstanceFields,
        EveryFieldInCSharpAnonymousTypeInitializerIsImmutable,
        CSharpCompilerConstantsCannotBeSetToExplicitValues,
        DelegatesWithinInterface,
        EnumsWithinInterface,
        ClassesWithinInterface,
        StructuresWithinInterface,
        InterfaceWithinInterface,
        NumericLabels,
        DifferentFormatsForEmbeddedResourceNames,
        BaseClassFinalize,
        CannotAssignLambdaToVar
    }

    /// <summary>
    /// None = 0 is the default; the other eight members number 1 to 8.
    /// </summary>
    internal enum HelperFileType
    {
        None,
        Collection,
        MyComputer,
        ThreadSafeObjectProvider,
        ConversionHelper,
        NumericHelper,
        DateHelper,
        VBStrings,
        VBCasting
    }

    /// <summary>
    /// NoBase = 0 is the default.
    /// </summary>
    internal enum ProjectBaseType
    {
        NoBase,
        WindowsFormBase,
        ConsoleBase,
        SomeOtherBase
    }
}
}

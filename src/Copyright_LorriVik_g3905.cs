/// <summary>
/// Holds one comment text constant and declares two enums: ConversionNote, 68 members valued 0 to
/// 67 in declared order, and NamingConflict, whose zero default is None.
/// </summary>
internal static class CommentTexts
{
    /// <summary>
    /// A public const is copied into each assembly that uses it at compile time, so a changed text
    /// reaches those assemblies only when they are rebuilt.
    /// </summary>
    public const string FormerlyProjectLevelImports = "Formerly VB project-level imports:";
}
/// <summary>
/// Values follow declaration order from InvalidSyntax at 0; adding a member anywhere but the end
/// renumbers the later ones, which matters wherever values are stored or compared as integers.
/// </summary>
public enum ConversionNote : int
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
    /// <summary>
    /// Last member, value 67, since members count up by one from 0.
    /// </summary>
    CannotAssignLambdaToVar
}
internal enum NamingConflict : int
{
    None,
    MemberSameNameAsEnclosingType
}

using System;
using System.Collections.Generic;

internal static class ConversionMessageTexts
{
    /// <summary>
    /// Every call adds the same keys, and Dictionary.Add throws ArgumentException on a duplicate
    /// key. So messages must not be null and must not already hold any of these kinds; a second
    /// call on the same dictionary fails at its first entry.
    /// </summary>
    public static void AddMessages
        (Dictionary<ConversionMessageKind, ConversionMessage> messages)
    {
        // VB converts True to -1 for signed targets, so CInt(True) is -1 and CDbl(True) is -1.0.
        messages.Add(ConversionMessageKind.CastOfBooleanToSignedIntegerOrFloatingPoint, new ConversionMessage("Casts of Boolean values in VB to signed integer types or floating point types yield -1 for True and 0 for False:", MessageCategory.Note, true));

        // For unsigned targets True becomes the type's maximum, for example 255 for Byte, which is
        // why this case is a Warning while the signed case above is only a Note.
        messages.Add(ConversionMessageKind.CastOfBooleanToUnsignedInteger, new ConversionMessage("Casts of Boolean values in VB to unsigned integer types yield the unsigned max value for True and 0 for False:", MessageCategory.Warning, true));

        messages.Add(ConversionMessageKind.StringLiteralCloseNotFound, new ConversionMessage("The end of a string literal in the following statement was not found:", MessageCategory.ToDo, false));

        messages.Add(ConversionMessageKind.CTypeTargetIsGenericTypeParameter, new ConversionMessage("Casting to a generic type parameter may result in a runtime exception:", MessageCategory.Warning, true));

        // App.CS is joined by ordinary string concatenation, so a null value leaves a gap in the
        // text rather than throwing.
        messages.Add(ConversionMessageKind.TargetLanguageDoesNotAllowImportingXMLNamespaces, new ConversionMessage(App.CS + " does not allow importing XML namespaces:", MessageCategory.ToDo, false));
        messages.Add(ConversionMessageKind.CallToVBErrFunction, new ConversionMessage("Calls to the VB 'Err' function are not converted by " + App.ProductName + ":", MessageCategory.ToDo, false));

        // VB can declare a catch or For Each variable in a separate Dim. C# declares it in the
        // catch or foreach header, so the separate declaration is commented out rather than
        // deleted.
        messages.Add(ConversionMessageKind.ExceptionVariablesOnlyDeclaredInCatch, new ConversionMessage("Commented this declaration since exception variables are declared in the 'catch' statement in " + App.CS + ":", MessageCategory.Note, false));
        messages.Add(ConversionMessageKind.ForEachVariablesOnlyDeclaredInHeader, new ConversionMessage("Commented this declaration since looping variables in 'foreach' loops are declared in the 'foreach' header in " + App.CS + ":", MessageCategory.Note, false));

        messages.Add(ConversionMessageKind.AppConvertsFromVBDotNetNotVB6, new ConversionMessage(App.ProductName + " converts from VB(.NET), not VB6:", MessageCategory.Warning, false));
        // op_Explicit is the CLR name of an explicit conversion operator method, and a call to it
        // by that name has to be rewritten as a cast by hand.
        messages.Add(ConversionMessageKind.OpExplicit, new ConversionMessage("Occurrences of 'op_Explicit' must be converted manually:", MessageCategory.ToDo, false));

        // A C# switch needs constant case labels, so a Select Case with ranges such as Case 1 To 5
        // or comparisons such as Case Is > x becomes an if-else chain. An Exit Select inside such
        // a chain then has no switch to leave, which is the case the
        // ExitSelectMustBeManuallyConverted entry reports.
        messages.Add(ConversionMessageKind.SelectCaseConvertedToIfElse, new ConversionMessage("The following VB 'Select Case' included either a non-ordinal switch expression or non-ordinal, range-type, or non-constant 'Case' expressions and was converted to " + App.CS + " 'if-else' logic:", MessageCategory.Note, false));
        // VB picks <= or >= from the sign of Step. With For i = a To b Step s, where s is a
        // variable, the C# condition cannot be chosen from the source, so this entry asks the user
        // to check it.
        messages.Add(ConversionMessageKind.StepIncrementNotConfirmedPositiveOrNegative, new ConversionMessage("The step increment was not confirmed to be either positive or negative - confirm that the stopping condition is appropriate:", MessageCategory.Warning, true));
        // A VB Dim without an initializer inside a loop keeps its value from one iteration to the
        // next. Moving the declaration above the loop keeps that carry-over in C#.
        messages.Add(ConversionMessageKind.NoEquivalentToVBImplicitOnceOnlyVariableInitializationWithinLoops, new ConversionMessage("There is no " + App.CS + " equivalent to VB's implicit 'once only' variable initialization within loops, so the following variable declaration has been placed prior to the loop:", MessageCategory.Note, false));

        // Each unstructured error-handling form has its own kind so that the text names the exact
        // statement. The general On Error GoTo label case is reported separately below.
        messages.Add(ConversionMessageKind.OnErrorResumeNextStatementNotConverted, new ConversionMessage("The 'On Error Resume Next' statement is not converted by " + App.ProductName + ":", MessageCategory.ToDo, false));
        messages.Add(ConversionMessageKind.OnErrorGotoNegativeOneNotConverted, new ConversionMessage("The 'On Error GoTo -1' statement is not converted by " + App.ProductName + ":", MessageCategory.ToDo, false));
        messages.Add(ConversionMessageKind.ResumeNextStatementNotConverted, new ConversionMessage("The 'Resume Next' statement is not converted by " + App.ProductName + ":", MessageCategory.ToDo, false));
        messages.Add(ConversionMessageKind.ResumeStatementNotConverted, new ConversionMessage("The simple 'Resume' statement is not converted by " + App.ProductName + ":", MessageCategory.ToDo, false));

        messages.Add(ConversionMessageKind.ReDimCouldNotBeResolved, new ConversionMessage("The following 'ReDim' could not be resolved. A possible reason may be that the object of the ReDim was not declared as an array:", MessageCategory.ToDo, false));
        messages.Add(ConversionMessageKind.ExitSelectMustBeManuallyConverted, new ConversionMessage("The following 'Exit Select' statement must be manually converted since the original 'Select' statement was not converted to a " + App.CS + " 'switch' statement:", MessageCategory.ToDo, false));

        // A VB function that falls off its end returns its type's default value, but C# rejects a
        // non-void method with a path that has no return.
        messages.Add(ConversionMessageKind.InsertedReturnStatement, new ConversionMessage("Inserted the following 'return' since all code paths must return a value in " + App.CS + ":", MessageCategory.Note, false));
        // For i = 1 To n evaluates n once, so reassigning n in the body does not change the
        // iteration count. A C# for loop re-tests its condition on every pass, so the initial
        // value is held in a temporary variable.
        messages.Add(ConversionMessageKind.ForLoopEndingConditionTempVarCreated, new ConversionMessage("The ending condition of VB 'For' loops is tested only on entry to the loop. " + App.ProductName + " has created a temporary variable in order to use the initial value of ... for every iteration:", MessageCategory.Note, false));
        // ReDim Preserve allocates a new array and copies the old elements into it, and the block
        // marked by this text does the same steps explicitly.
        messages.Add(ConversionMessageKind.BlockReproducesReDimPreserve, new ConversionMessage("The following block reproduces what 'ReDim Preserve' does behind the scenes in VB:", MessageCategory.Note, true));
        // MyClass calls this class's own implementation even when a derived class overrides it,
        // and C# has no syntax for that.
        messages.Add(ConversionMessageKind.MyClassKeyword, new ConversionMessage(App.CS + " does not have an equivalent to VB's 'MyClass' keyword:", MessageCategory.ToDo, true));
        // C# break and continue act only on the innermost loop or switch, and there is no
        // statement that leaves a try block. These exits therefore become a goto to a label.
        messages.Add(ConversionMessageKind.ExitTry, new ConversionMessage("'Exit Try' statements have no equivalent in " + App.CS + ", so it has been replaced with a 'goto' statement:", MessageCategory.Warning, true));
        messages.Add(ConversionMessageKind.ExitStatementNotMatchingImmediatelyEnclosingBlock, new ConversionMessage("Exit statements not matching the immediately enclosing block are converted using a 'goto' statement:", MessageCategory.Warning, true));
        messages.Add(ConversionMessageKind.ContinueStatementNotMatchingImmediatelyEnclosingBlock, new ConversionMessage("Continue statements not matching the immediately enclosing block are converted using a 'goto' statement:", MessageCategory.Warning, true));

        // VB Static locals keep their values between calls, and C# has no static locals, so they
        // become class-level fields.
        messages.Add(ConversionMessageKind.FormerlyVBStaticLocalVariables, new ConversionMessage("These were formerly VB static local variables:", MessageCategory.Note, false));

        messages.Add(ConversionMessageKind.FollowingOnErrorGotoCannotBeConverted, new ConversionMessage("The following 'On Error GoTo' statement cannot be converted by " + App.ProductName + ":", MessageCategory.ToDo, false));
        messages.Add(ConversionMessageKind.LocalStaticVariableMovedToClassLevel, new ConversionMessage("VB local static variable moved to class level:", MessageCategory.Note, false));

        // With Start greater than 1, Strings.Replace returns only the part from Start on.
        // Replace("abcabc", "a", "x", 3) gives "cxbc", which String.Replace cannot reproduce
        // directly.
        messages.Add(ConversionMessageKind.VBNamespaceReplaceHasStartParameterGreaterThanOne, new ConversionMessage("The Microsoft.VisualBasic.Strings.Replace method called in the following line has a 1-based 'Start' parameter greater than 1, while the closest System.String.Replace method has no 'Start' parameter:", MessageCategory.Note, false));

        // C# exception filters (catch ... when) are available only in newer language versions, so
        // this entry applies when that option is not selected.
        messages.Add(ConversionMessageKind.NoEquivalentToWhen, new ConversionMessage("The C# equivalent to 'When' requires selecting the 2015 exception filter option:", MessageCategory.ToDo, false));

        messages.Add(ConversionMessageKind.StrictHandlesConversionOnlyAppliesToFieldsDeclaredInSameClass, new ConversionMessage("Strict 'Handles' conversion only applies to 'WithEvents' fields declared in the same class - the event will be wired in 'SubscribeToEvents':", MessageCategory.Warning, true));

        // The My.WebServices and My.Forms members are generated by the VB compiler, so the source
        // contains no declarations to convert.
        messages.Add(ConversionMessageKind.ReferenceToVBMyWebServices, new ConversionMessage(App.ProductName + " does not convert references to the dynamically generated VB 'My.WebServices':", MessageCategory.ToDo, false));
        messages.Add(ConversionMessageKind.ReferenceToVBMyForms, new ConversionMessage(App.ProductName + " does not convert references to the dynamically generated VB 'My.Forms':", MessageCategory.ToDo, false));
        messages.Add(ConversionMessageKind.BlockWasOnlyRequiredToSupportMySettings, new ConversionMessage("This block was only required to support 'My.Settings' in VB. 'Properties.Settings' is used in " + App.CS + ":", MessageCategory.Note, false));

        // VB silently copies a property or function result into a temporary variable for a ByRef
        // parameter, but a C# ref argument must be a variable.
        messages.Add(ConversionMessageKind.PassingConstantFunctionCallOrPropertyCallAsRefArg, new ConversionMessage(App.CS + " does not allow passing constants, function calls, or property calls as 'ref' arguments:", MessageCategory.ToDo, false));

        // C# has no Like, \ or ^ operator, so these VB operator overloads have nothing to map to.
        messages.Add(ConversionMessageKind.NoEquivalentToOverloadingLikeOperator, new ConversionMessage("There is no equivalent to overloading the 'Like' operator in " + App.CS + ":", MessageCategory.ToDo, false));

        messages.Add(ConversionMessageKind.NoEquivalentToOverloadingIntegerDivision, new ConversionMessage("There is no equivalent to overloading the integer division operator in " + App.CS + ":", MessageCategory.ToDo, false));
        messages.Add(ConversionMessageKind.NoEquivalentToOverloadingExponentiation, new ConversionMessage("There is no equivalent to overloading the VB '^' operator in " + App.CS + " (there is no exponentiation operator in " + App.CS + "):", MessageCategory.ToDo, false));

        // Outside the unnamed indexer, C# properties cannot take parameters, so a named VB
        // property with parameters becomes ordinary methods.
        messages.Add(ConversionMessageKind.ParameterizedPropertyDivideIntoTwoMethods, new ConversionMessage(App.CS + " does not support parameterized properties - the following property has been divided into two methods:", MessageCategory.Note, true));
        messages.Add(ConversionMessageKind.ParameterizedPropertyRewrittenAsFunction, new ConversionMessage(App.CS + " does not support parameterized properties - the following property has been rewritten as a function:", MessageCategory.Note, true));
        messages.Add(ConversionMessageKind.ParameterizedPropertyRewrittenAsSet, new ConversionMessage(App.CS + " does not support parameterized properties - the following property has been rewritten as a 'set' method:", MessageCategory.Note, true));
        // VB allows, for example, a property Customer in a class Customer, but C# rejects a member
        // named like its enclosing type.
        messages.Add(ConversionMessageKind.MembersCannotBeNamedSameAsEnclosingType, new ConversionMessage("This member was renamed since members cannot have the same name as their enclosing type in " + App.CS + ":", MessageCategory.Note, false));
    }
}

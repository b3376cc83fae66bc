/*
 * Fills a caller-owned dictionary with the message text, category and a boolean flag for each
 * message kind the VB-to-C# conversion can report. AddMessages first hands the dictionary to two
 * other registrars, then adds the C#-specific kinds, so one call leaves all three sets in it.
 * Every entry goes through Dictionary.Add, so each MessageKind may be registered only once across
 * all three registrars, and the method may run only once per dictionary. A repeated key throws
 * ArgumentException and leaves the entries added before it in place.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Keeps no state of its own; all of its work is writing into the dictionary passed to AddMessages.
/// </summary>
internal static class CSharpConversionMessages
{
	/// <summary>
	/// Public and const, so other code can emit or compare against exactly the text registered for
	/// FormerlyVBProjectLevelImports. C# copies const values into referencing code at compile time,
	/// so changing this text needs those callers rebuilt.
	/// </summary>
	public const string FormerlyVBProjectLevelImportsText = "Formerly VB project-level imports:";
	/// <summary>
	/// The dictionary must not already hold any kind added here or by the two delegated registrars.
	/// A null dictionary fails no later than the first messages.Add call in this method, with a
	/// NullReferenceException.
	/// </summary>
	public static void AddMessages(Dictionary<MessageKind, MessageDescription> messages)
	{
		// Runs first, so its kinds are already present when the C#-specific entries below are
		// added; any kind registered twice makes the second Add throw rather than overwrite.
		StatementEnhancementMessages.AddMessages(messages);

		// Must also run before the entries below. Swapping the order of these two calls only
		// changes which Add throws on a shared key.
		CommonConversionMessages.AddMessages(messages);

		// Warnings:
		messages.Add(MessageKind.ParameterizedPropertyDivideIntoTwoMethods, new MessageDescription("C# does not support parameterized properties - the following property has been divided into two methods:", MessageCategory.Note, true));
		messages.Add(MessageKind.ParameterizedPropertyRewrittenAsFunction, new MessageDescription("C# does not support parameterized properties - the following property has been rewritten as a function:", MessageCategory.Note, true));
		messages.Add(MessageKind.ParameterizedPropertyRewrittenAsSet, new MessageDescription("C# does not support parameterized properties - the following property has been rewritten as a 'set' method:", MessageCategory.Note, true));
		messages.Add(MessageKind.MembersCannotBeNamedSameAsEnclosingType, new MessageDescription("This member was renamed since members cannot have the same name as their enclosing type in C#:", MessageCategory.Note, false));
		messages.Add(MessageKind.NoEquivalentToOverloadingExponentiationOperator, new MessageDescription("There is no equivalent to overloading the VB '^' operator in C# (there is no exponentiation operator in C#):", MessageCategory.ToDo, false));
		messages.Add(MessageKind.NoEquivalentToOverloadingIntegerDivision, new MessageDescription("There is no equivalent to overloading the integer division operator in C#:", MessageCategory.ToDo, false));
		messages.Add(MessageKind.NoEquivalentToOverloadingLikeOperator, new MessageDescription("There is no equivalent to overloading the 'Like' operator in C#:", MessageCategory.ToDo, false));
		messages.Add(MessageKind.PassingConstantFunctionCallOrPropertyCallAsRefArg, new MessageDescription("C# does not allow passing constants, function calls, or property calls as 'ref' arguments:", MessageCategory.ToDo, false));
		// Exit Try and the mismatched Exit and Continue cases share the goto explanation and are
		// all Warnings with the flag true.
		messages.Add(MessageKind.ExitTry, new MessageDescription("'Exit Try' statements have no equivalent in C#, so it has been replaced with a 'goto' statement:", MessageCategory.Warning, true));
		messages.Add(MessageKind.ExitStatementNotMatchingImmediatelyEnclosingBlock, new MessageDescription("Exit statements not matching the immediately enclosing block are converted using a 'goto' statement:", MessageCategory.Warning, true));
		messages.Add(MessageKind.ContinueStatementNotMatchingImmediatelyEnclosingBlock, new MessageDescription("Continue statements not matching the immediately enclosing block are converted using a 'goto' statement:", MessageCategory.Warning, true));
		// The message depends on VB's Start parameter being 1-based: Start = 1 begins at the first
		// character. Only values above 1 have no counterpart in String.Replace.
		messages.Add(MessageKind.VBNamespaceReplaceHasStartParameterGreaterThanOne, new MessageDescription("The Microsoft.VisualBasic.Strings.Replace method called in the following line has a 1-based 'Start' parameter greater than 1, while the closest System.String.Replace method has no 'Start' parameter:", MessageCategory.Note, false));
		messages.Add(MessageKind.FormerlyVBStaticLocalVariables, new MessageDescription("These were formerly VB static local variables:", MessageCategory.Note, false));
		// App.ProductName is concatenated when AddMessages runs, so this text and the two My.*
		// messages below are built at runtime and carry whatever ProductName returns at that
		// moment.
		messages.Add(MessageKind.FollowingOnErrorGotoCannotBeConverted, new MessageDescription("The following 'On Error GoTo' statement cannot be converted by " + App.ProductName + ":", MessageCategory.ToDo, false));
		messages.Add(MessageKind.LocalStaticVariableMovedToClassLevel, new MessageDescription("VB local static variable moved to class level:", MessageCategory.Note, false));
		// 'SubscribeToEvents' is literal text inside the message, not a reference that the
		// compiler checks.
		messages.Add(MessageKind.StrictHandlesConversionOnlyAppliesToFieldsDeclaredInSameClass, new MessageDescription("Strict 'Handles' conversion only applies to 'WithEvents' fields declared in the same class - the event will be wired in 'SubscribeToEvents':", MessageCategory.Warning, true));
		messages.Add(MessageKind.ReferenceToVBMyWebServices, new MessageDescription(App.ProductName + " does not convert references to the dynamically generated VB 'My.WebServices':", MessageCategory.ToDo, false));
		messages.Add(MessageKind.ReferenceToVBMyForms, new MessageDescription(App.ProductName + " does not convert references to the dynamically generated VB 'My.Forms':", MessageCategory.ToDo, false));
		messages.Add(MessageKind.BlockWasOnlyRequiredToSupportMySettings, new MessageDescription("This block was only required to support 'My.Settings' in VB. 'Properties.Settings' is used in C#:", MessageCategory.Note, false));
		messages.Add(MessageKind.ClassesWithinInterface, new MessageDescription("Classes within interfaces are not allowed in C#. Move this class elsewhere:", MessageCategory.ToDo, false));
		messages.Add(MessageKind.EnumsWithinInterface, new MessageDescription("Enums within interfaces are not allowed in C#. Move this enum elsewhere:", MessageCategory.ToDo, false));
		messages.Add(MessageKind.InterfaceWithinInterface, new MessageDescription("Interfaces within interfaces are not allowed in C#. Move this interface elsewhere:", MessageCategory.ToDo, false));
		messages.Add(MessageKind.StructuresWithinInterface, new MessageDescription("Structures within interfaces are not allowed in C#. Move this structure elsewhere:", MessageCategory.ToDo, false));
		messages.Add(MessageKind.DelegatesWithinInterface, new MessageDescription("Delegates within interfaces are not allowed in C#. Move this delegate elsewhere:", MessageCategory.ToDo, false));
		// Uses the public constant, so the registered text and any code that matches it cannot
		// drift apart.
		messages.Add(MessageKind.FormerlyVBProjectLevelImports, new MessageDescription(FormerlyVBProjectLevelImportsText, MessageCategory.Note, false));
		messages.Add(MessageKind.CantAssignToReadOnlyPropertyOutsideOfConstructors, new MessageDescription("C# does not allow assigning to readonly properties outside of constructors:", MessageCategory.ToDo, true));
		// The two enhancement-option messages are both Notes but differ in their flag: true for
		// the removed Nothing assignment, false for the unused local.
		messages.Add(MessageKind.UnnecessaryAssignmentToNothing, new MessageDescription("This unnecessary assignment of 'Nothing' to a local variable was commented (as specified in your enhancement options):", MessageCategory.Note, true));
		messages.Add(MessageKind.CommentedUnusedLocalVariable, new MessageDescription("This unused local variable was commented (as specified in your enhancement options):", MessageCategory.Note, false));
		messages.Add(MessageKind.CannotAssignLambdaToVar, new MessageDescription("Lambda expressions cannot be assigned to 'var':", MessageCategory.ToDo, false));
		messages.Add(MessageKind.ConcatenationOperatorForVBAccess, new MessageDescription("This method is necessary to use the concatenation operator defined below from VB code:", MessageCategory.Note, false));
		messages.Add(MessageKind.TestForThisDefineOccursBeforeTheDefine, new MessageDescription("A test for this #define occurs before this statement, so this statement cannot be moved to the top of the file:", MessageCategory.ToDo, false));
		messages.Add(MessageKind.CSharpCompilerConstantsCannotBeSetToExplicitValues, new MessageDescription("C# compiler constants cannot be set to explicit values:", MessageCategory.Warning, true));
		messages.Add(MessageKind.DifferentFormatsForEmbeddedResourceNames, new MessageDescription("VB & C# use different formats for embedded resource names. You may need to adjust references to these names:", MessageCategory.Warning, false));
		// The three event-wireup headings differ only in their wording and are all Notes with the
		// flag false.
		messages.Add(MessageKind.ConvertedEventHandlerWireups, new MessageDescription("Converted event handler wireups:", MessageCategory.Note, false));
		messages.Add(MessageKind.ConvertedDesignTimeEventHandlerWireups, new MessageDescription("Converted design-time event handler wireups:", MessageCategory.Note, false));
		messages.Add(MessageKind.ConvertedStaticEventHandlerWireups, new MessageDescription("Converted static event handler wireups:", MessageCategory.Note, false));
		messages.Add(MessageKind.EveryFieldInCSharpAnonymousTypeInitializerIsImmutable, new MessageDescription("Every field in a C# anonymous type initializer is immutable:", MessageCategory.Warning, true));
		messages.Add(MessageKind.InstanceFieldsCannotBeInitializedViaOtherInstanceFields, new MessageDescription("Instance fields cannot be initialized using other instance fields in C#:", MessageCategory.ToDo, true));
		messages.Add(MessageKind.NumericLabels, new MessageDescription("Numeric labels are not allowed in C#:", MessageCategory.ToDo, false));
		messages.Add(MessageKind.OverloadedMethodsCreated, new MessageDescription("Overloaded method(s) are created above to convert the following method having optional parameters:", MessageCategory.Note, true));
		messages.Add(MessageKind.BaseClassFinalize, new MessageDescription("The base class Finalize method is automatically called from the destructor:", MessageCategory.Note, false));
		messages.Add(MessageKind.DestructorButNoType, new MessageDescription("This method is a destructor, but no class name was found:", MessageCategory.ToDo, false));
	}
}

/*
 * Runs the bundled samples through the converter and fills the main form's sample menus.
 * ConvertSample resolves a sample name to its source folder, resets the conversion options,
 * converts that folder and, on request, passes the path and the resulting C# text to the main
 * form. App.IsConverting is true for the whole conversion. LoadSampleMenus registers every sample
 * with MainForm, either as a top-level item or grouped in a submenu built from a caption-to-value
 * dictionary. LoadSampleMenus, and ConvertSample when showResult is true, dereference
 * MainForm.Instance, so the form must exist before they are called.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace InstantCSharp
{
    internal static class SampleRunner
    {
        /// <summary>
        /// Converts one sample by name; with showResult false the conversion still runs but its
        /// output is not shown.
        /// </summary>
        public static void ConvertSample(bool showResult, string sampleName)
        {

            // Once the app is exiting nothing starts, so no options are reset and the busy flag is
            // never raised.
            if (App.IsExiting) return;

            string sourceFolder = null, targetFolder = null;
            // Resolves the sample name to the folder that holds its input; both folders come back
            // through out parameters.
            Samples.GetSourceAndTarget(sampleName, out sourceFolder, out targetFolder);

            // Options go back to their defaults before every sample so that settings from an
            // earlier run cannot change this output.
            ConversionOptions.Reset();
            App.IsConverting = true;

            try
            {
                // The whole converted result comes back as a single string, which is used here
                // only for display.
                string csCode = ConversionRunner.Convert(sourceFolder, true, "");

                if (showResult)
                {
                    // The form is given the sample's source path before the converted code is
                    // shown.
                    MainForm.Instance.SourcePath = (sourceFolder);
                    MainForm.Instance.ShowResult(csCode);
                }
            }
            finally
            {
                // Cleared in finally, so an exception from the converter or the form cannot leave
                // the app marked as converting; the exception still reaches the caller.
                App.IsConverting = false;
            }
        }

        /// <summary>
        /// Each entry pairs the caption shown in the menu with the string form of a Sample member.
        /// </summary>
        public static void LoadSampleMenus()
        {
            // Captions are dictionary keys and must be unique within one submenu, because the
            // collection initializer's Add throws on a duplicate key.
            MainForm.Instance.AddSampleMenu("Arrays", new Dictionary<string, string> { { "Array Basic", Sample.ArrayBasic.ToString() }, { "Array Bounds", Sample.ArrayBoundQueries.ToString() }, { "Array ReDim", Sample.ArrayReDim.ToString() } });
            MainForm.Instance.AddSample("Assignment vs Equality", Sample.AssignmentVsEquality.ToString());
            MainForm.Instance.AddSampleMenu("Compound Lines", new Dictionary<string, string> { { "Multi-Declaration Lines", Sample.MultiDeclarationLines.ToString() }, { "Multi-Statement Lines", Sample.MultiStatementLines.ToString() } });
            MainForm.Instance.AddSampleMenu("Conditional Statements", new Dictionary<string, string> { { "Conditional Compilation", Sample.ConditionalCompilation.ToString() }, { "If/Else", Sample.IfElse.ToString() }, { "IIf", Sample.IIf.ToString() }, { "Select Case", Sample.SelectCaseSample.ToString() } });
            MainForm.Instance.AddSample("Date Functions", Sample.DateFunctions.ToString());
            MainForm.Instance.AddSample("Garbage Input", Sample.GarbageInput.ToString());
            MainForm.Instance.AddSample("Generic Classes", Sample.GenericClasses.ToString());
            MainForm.Instance.AddSample("Generic Methods", Sample.GenericMethods.ToString());
            MainForm.Instance.AddSample("Inheritance", Sample.InheritanceKeywords.ToString());
            MainForm.Instance.AddSample("Interfaces", Sample.Interfaces.ToString());
            MainForm.Instance.AddSample("Lambdas", Sample.LambdasTest.ToString());
            MainForm.Instance.AddSample("LINQ", Sample.LinqSample.ToString());
            MainForm.Instance.AddSample("Logical Expressions", Sample.LogicalExpressions.ToString());
            MainForm.Instance.AddSampleMenu("Loops", new Dictionary<string, string> { { "For Loops", Sample.ForLoops.ToString() }, { "While Loops", Sample.WhileLoops.ToString() } });
            MainForm.Instance.AddSampleMenu("Methods", new Dictionary<string, string> { { "Function Return Statements", Sample.FunctionReturnStatements.ToString() }, { "Optional Parameter Methods", Sample.OptionalParameters.ToString() }, { "Parameterized Properties", Sample.ParameterizedPropertiesSample.ToString() }, { "Properties", Sample.Properties.ToString() } });
            // Conditional Compilation and Optional Parameter Methods also appear in other
            // submenus; repeats across menus are allowed because uniqueness is only required
            // inside each dictionary.
            MainForm.Instance.AddSampleMenu("Misc", new Dictionary<string, string> { { "Attributes", Sample.AttributesSample.ToString() }, { "Conditional Compilation", Sample.ConditionalCompilation.ToString() }, { "Enums", Sample.Enums.ToString() }, { "Events && Delegates", Sample.EventsAndDelegates.ToString() }, { "MsgBox", Sample.MessageBoxes.ToString() }, { "Named Arguments", Sample.NamedArguments.ToString() }, { "Optional Parameter Methods", Sample.OptionalParameters.ToString() }, { "String Literals", Sample.StringLiterals.ToString() }, { "Try-Catch-Finally", Sample.TryCatchFinally.ToString() }, { "Type Comparison && Casting", Sample.TypeComparisonAndCasting.ToString() }, { "Unmanaged DLL Access", Sample.UnmanagedDLLAccess.ToString() } });
            MainForm.Instance.AddSample("Object && Collection Initializers", Sample.ObjectAndCollectionInitializers.ToString());
            MainForm.Instance.AddSample("Operator Overloading", Sample.OperatorOverloading.ToString());
            MainForm.Instance.AddSampleMenu("Unique VB Features", new Dictionary<string, string> { { "Array ReDim", Sample.ArrayReDim.ToString() }, { "Line Continuations", Sample.LineContinuations.ToString() }, { "Modules", Sample.ModulePrefixing.ToString() }, { "On Error GoTo", Sample.OnErrorGoTo.ToString() }, { "Static Variables", Sample.StaticVariables.ToString() }, { "String Functions", Sample.StringFunctions.ToString() }, { "With Blocks", Sample.WithBlocks.ToString() } });
            MainForm.Instance.AddSampleMenu("Variable Declarations", new Dictionary<string, string> { { "Local Declarations", Sample.LocalDeclarations.ToString() }, { "Class-level Declarations", Sample.ClassLevelDeclarations.ToString() } });
        }
    }
}

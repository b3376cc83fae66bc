/*
 * Runs one code conversion through a fixed chain of passes and registers the built-in samples with
 * the main form. Convert resets shared state, packs the input into a ConversionArgs, then either
 * calls RunConversion on the calling thread when App.IsSilent is set or hands it to the static
 * BackgroundWorker and pumps UI messages until the worker finishes. RunConversion stores its
 * output on the ConversionArgs through SetResult. An exception on the worker is parked in
 * ConversionArgs.Error and rethrown on the caller's thread.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

internal partial class ConversionRunner
{
    /// <summary>
    /// Created once in the static constructor and shared by every non-silent Convert call.
    /// </summary>
    private static readonly BackgroundWorker conversionWorker;

    static ConversionRunner()
    {
        conversionWorker = new BackgroundWorker();
        conversionWorker.WorkerReportsProgress = true;
        conversionWorker.WorkerSupportsCancellation = true;
        // Every exception is caught into ConversionArgs.Error because a BackgroundWorker otherwise
        // reports DoWork exceptions only through RunWorkerCompleted, which Convert never
        // subscribes to.
        conversionWorker.DoWork += (s, e) =>
        {
            try { RunConversion(s, e); }
            catch (Exception ex) { ((ConversionArgs)e.Argument).Error = ex; }
        };
    }

    /// <summary>
    /// Each title is paired with the ToString() of the matching Sample member and added in the
    /// order listed. In Windows Forms menu and label text, '&amp;&amp;' shows as one literal
    /// '&amp;' rather than an access-key marker.
    /// </summary>
    public static void RegisterSamples()
    {
        MainModule.frmMain.AddSample("Arrays", Sample.ArrayBasic.ToString());
        MainModule.frmMain.AddSample("Assignment vs Equality", Sample.AssignmentVsEquality.ToString());
        MainModule.frmMain.AddSample("Attributes", Sample.AttributesSample.ToString());
        MainModule.frmMain.AddSample("Conditional Compilation", Sample.ConditionalCompilation.ToString());
        MainModule.frmMain.AddSample("Date Functions", Sample.DateFunctions.ToString());
        MainModule.frmMain.AddSample("Events && Delegates", Sample.EventsAndDelegates.ToString());
        MainModule.frmMain.AddSample("For Loops", Sample.ForLoops.ToString());
        MainModule.frmMain.AddSample("Garbage Input", Sample.GarbageInput.ToString());
        MainModule.frmMain.AddSample("Generic Classes", Sample.GenericClasses.ToString());
        MainModule.frmMain.AddSample("Generic Methods", Sample.GenericMethods.ToString());
        MainModule.frmMain.AddSample("If/Else && If Operator", Sample.IfElse.ToString());
        MainModule.frmMain.AddSample("Inheritance", Sample.InheritanceKeywords.ToString());
        MainModule.frmMain.AddSample("Interfaces", Sample.Interfaces.ToString());
        MainModule.frmMain.AddSample("Lambdas", Sample.LambdasTest.ToString());
        MainModule.frmMain.AddSample("Legacy Function Return Style", Sample.FunctionReturnStatements.ToString());
        MainModule.frmMain.AddSample("Line Continuations", Sample.LineContinuations.ToString());
        MainModule.frmMain.AddSample("LINQ", Sample.LinqSample.ToString());
        MainModule.frmMain.AddSample("Local Static Variables", Sample.StaticVariables.ToString());
        MainModule.frmMain.AddSample("Modules", Sample.ModulePrefixing.ToString());
        MainModule.frmMain.AddSample("MsgBox", Sample.MessageBoxes.ToString());
        MainModule.frmMain.AddSample("Named Arguments", Sample.NamedArguments.ToString());
        MainModule.frmMain.AddSample("Object && Collection Initializers", Sample.ObjectAndCollectionInitializers.ToString());
        MainModule.frmMain.AddSample("On Error GoTo", Sample.OnErrorGoTo.ToString());
        MainModule.frmMain.AddSample("Operator Overloading", Sample.OperatorOverloading.ToString());
        MainModule.frmMain.AddSample("Optional Parameters", Sample.OptionalParameters.ToString());
        MainModule.frmMain.AddSample("Properties", Sample.Properties.ToString());
        MainModule.frmMain.AddSample("Select Case", Sample.SelectCaseSample.ToString());
        MainModule.frmMain.AddSample("String Functions", Sample.StringFunctions.ToString());
        MainModule.frmMain.AddSample("String Literals", Sample.StringLiterals.ToString());
        MainModule.frmMain.AddSample("Try-Catch-Finally", Sample.TryCatchFinally.ToString());
        MainModule.frmMain.AddSample("Type Comparison && Casting", Sample.TypeComparisonAndCasting.ToString());
        MainModule.frmMain.AddSample("Unmanaged DLL Access", Sample.UnmanagedDLLAccess.ToString());
        MainModule.frmMain.AddSample("While Loops", Sample.WhileLoops.ToString());
        MainModule.frmMain.AddSample("With Blocks", Sample.WithBlocks.ToString());
    }

    /// <summary>
    /// Cleanup, five CodeDetails._g3715 analysis passes over the whole cleaned code, MainPass, then
    /// FinalPass. App._g84 is checked after each step, and a set flag ends the method before
    /// SetResult, so arg.Result keeps its initial empty string.
    /// </summary>
    private static void RunConversion(object sender, DoWorkEventArgs e)
    {
        ConversionArgs arg;
        arg = e.Argument as ConversionArgs;

        // This shared App field holds App._g7 during cleanup and App._g8 for every later pass.
        // LambdaBlockConverter compares lines against the same field, so during those later passes
        // it sees App._g8.
        App.Copyright_LorriVik_g1 = App._g7;
        string code;
        int errorPos;

        // A file conversion names its file (Context); only a snippet or a sample has none.
        code = ConvertFile.RunCleanupPass(arg.Code, out errorPos, arg.Context.Length == 0, arg.Flag, arg.Context);

        if (App._g84)
        {
            return;
        }

        App.Copyright_LorriVik_g1 = App._g8;
        HelperClassManager._g4193();

        // An empty cleanup result skips every pass, and the result stays "".
        if (code.Length > 0)
        {
            bool convertBrackets;
            // Computed once from the cleaned code, then passed unchanged to all five analysis
            // passes and to MainPass.
            convertBrackets = CodeDetails.Copyright_LorriVik_g3696(code);

            CodeDetails._g3715(code, AnalysisPass.TypesIndexersStaticsAndAssemblyBaseClassMembers, convertBrackets, arg.Context, "");

            if (App._g84)
            {
                return;
            }

            CodeDetails._g3715(code, AnalysisPass.BaseClasses, convertBrackets, arg.Context, "");

            if (App._g84)
            {
                return;
            }

            CodeDetails._g3715(code, AnalysisPass.Members, convertBrackets, arg.Context, "");

            if (App._g84)
            {
                return;
            }

            CodeDetails._g3715(code, AnalysisPass.Fields, convertBrackets, arg.Context, "");

            if (App._g84)
            {
                return;
            }

            CodeDetails._g3715(code, AnalysisPass.UserBaseClassMembers, convertBrackets, arg.Context, "");

            if (App._g84)
            {
                return;
            }

            code = LineConverter.MainPass(code, false, false, null, convertBrackets, arg.Context);

            if (App._g84)
            {
                return;
            }

            string convertedCode;
            int convertedErrorPos;

            convertedCode = LineConverter.FinalPass(code, out convertedErrorPos, arg.Context, false).TrimStart('\n', '\r').TrimEnd();

            if (App._g84)
            {
                return;
            }

            // The call takes convertedCode by ref and may replace it before it is stored. _g4193
            // ran before the passes.
            HelperClassManager._g4194(ref convertedCode);
            arg.SetResult(convertedCode);
        }
    }

    /// <summary>
    /// ConversionState and CodeDetails are reset first so nothing carries over from an earlier run.
    /// App._g79 stays true for the whole call, and the finally block clears it even when the
    /// conversion throws.
    /// </summary>
    public static string Convert(string code, bool flag, string context)
    {
        App._g79 = true;
        ConversionState.Reset();

        CodeDetails.Reset();

        try
        {
            ConversionArgs arg;
            arg = new ConversionArgs(code, flag, context);

            if (App.IsSilent)
            {
                // When App.IsSilent is set the conversion runs on the calling thread.
                RunConversion(null, new DoWorkEventArgs(arg));
                // On this path an exception from RunConversion reaches the caller directly;
                // arg.Error is only filled by the worker's DoWork handler.
                return arg.Result;
            }
            else
            {
                conversionWorker.RunWorkerAsync(arg);

                // The caller stays in this loop running Application.DoEvents, so the UI keeps
                // handling messages while Convert still returns only after the worker has
                // finished.
                while (conversionWorker.IsBusy)
                {
                    Application.DoEvents();
                }

                if (arg.Error != null)
                {
                    // Rethrows the worker's exception with its original stack trace kept, rather
                    // than wrapping it.
                    ExceptionDispatchInfo.Capture(arg.Error).Throw();
                }

                return arg.Result;
            }
        }
        finally
        {
            App._g79 = false;
        }
    }

    /// <summary>
    /// Carries input to RunConversion and output back. Result starts as "" so an early return
    /// yields an empty string, not null. Error is written on the worker thread and read only after
    /// IsBusy turns false.
    /// </summary>
    private class ConversionArgs
    {
        public readonly string Code;
        public readonly bool Flag;
        public readonly string Context;

        public string Result { get; private set; }

        public Exception Error;

        public ConversionArgs(string code, bool flag, string context)
        {
            Code = code; Flag = flag; Context = context;

            Result = "";
        }

        public void SetResult(string result)
        {
            this.Result = result;
        }
    }
}

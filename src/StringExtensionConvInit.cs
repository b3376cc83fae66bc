/*
 * Rewrites one line of converted code in place, turning VB My-namespace members and My.Settings
 * references into C# framework calls or project properties. ConvertVBToCSAppSettings can first
 * prefix bare Resources., Computer., User. and similar names with My. and then works through each
 * My. area in a fixed order. Along the way it marks helper classes the result will need and adds
 * warnings for My.Forms and My.WebServices. ConvertVBToCSSettings maps settings references to
 * either defaultInstance. or Properties.Settings.@Default, depending on the settings class name,
 * and then converts indexing on PropertyValues. Both methods return at once when the text has no
 * dot, and their indexing loops stop early when App.Cancelled is set.
 */
using System;

internal static class StringExtensionConvInit
{
    /// <summary>
    /// Rewrites the text passed by ref. When qualifyMyMembers is set, bare Resources., Computer.,
    /// User., Request., Response., Forms. and WebServices. get a My. prefix first, so the My.-based
    /// rules below also see those references. Within each group, a more specific pattern runs
    /// before a general one that shares its start.
    /// </summary>
    public static void ConvertVBToCSAppSettings(ref string htmlModDefProject, bool qualifyMyMembers)
    {
        // Every pattern below contains a dot, so text without one cannot match and is left
        // unchanged.
        if (htmlModDefProject.IndexOf('.') == -1)
            return;
        if (qualifyMyMembers)
        {
            htmlModDefProject = StringExtensionConv.ReplaceUnqualified(htmlModDefProject, "Resources.",
                "My.Resources.", true, false);
            htmlModDefProject = StringExtensionConv.ReplaceUnqualified(htmlModDefProject, "Computer.",
                "My.Computer.", true, false);
            htmlModDefProject = StringExtensionConv.ReplaceUnqualified(htmlModDefProject, "User.",
                "My.User.", true, false);
            htmlModDefProject = StringExtensionConv.ReplaceUnqualified(htmlModDefProject, "Request.",
                "My.Request.", true, false);
            htmlModDefProject = StringExtensionConv.ReplaceUnqualified(htmlModDefProject, "Response.",
                "My.Response.", true, false);
            htmlModDefProject = StringExtensionConv.ReplaceUnqualified(htmlModDefProject, "Forms.",
                "My.Forms.", true, false);
            htmlModDefProject = StringExtensionConv.ReplaceUnqualified(htmlModDefProject, "WebServices.",
                "My.WebServices.", true, false);
        }
        // Every later rewrite and warning looks for text starting with My., so without it the rest
        // of the method would change nothing.
        if (StringExtensionConv.IndexOfWithOptions(htmlModDefProject, "My.", 0, false, false) == -1)
            return;
        if (StringRoutines.IndexOfOrdinal(htmlModDefProject, "My.Resources.") > -1)
        {
            // This must run before the general My.Resources. rewrite below; otherwise
            // My.Resources.Resources.X would become Properties.Resources.Resources.X.
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Resources.Resources.", "Properties.Resources.", true, false, false);
            // Runs between the two rewrites. It sees Properties.Resources. where the doubled form
            // was, and still-unconverted My.Resources. everywhere else.
            ConversionContext.Instance.ConvertVBResIndToCS(ref htmlModDefProject);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Resources.", "Properties.Resources.", true, false, false);
        }
        if (StringRoutines.IndexOfOrdinal(htmlModDefProject, "My.Application.") > -1)
        {
            // CommandLineArgs is routed through the conversion helper class, which is marked as
            // needed. Every occurrence of the new name is then passed, one at a time, to
            // ConvertVBIndexingToCS with Item as the member.
            if (StringExtensionConv.IndexOfWord(htmlModDefProject, "My.Application.CommandLineArgs", 0, false) > -1)
            {
                HelperClassTracker.MarkNeeded(HelperClassKind.ConversionHelper);
                string newTarget = HelperClasses.ConversionHelperClassName + ".CommandLineArgs";
                htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.CommandLineArgs", newTarget, true, false, false);

                // Starting at -1 makes the first search begin at 0. ConvertVBIndexingToCS gets
                // conversionStart by ref and may move it, and the next search starts one past
                // wherever it was left.
                int conversionStart = -1;
                while ((conversionStart = StringExtensionConv.IndexOfWord(htmlModDefProject, newTarget, conversionStart + 1, true)) > -1)
                {
                    // Returning here also skips the remaining My.Application rewrites and every
                    // later group.
                    if (App.Cancelled)
                        return;

                    // Index just past the matched name: a match at 4 with a 30-character target
                    // gives 34. It is passed by ref together with the start.
                    int rightPosEnd = conversionStart + newTarget.Length;
                    StringExtensionConvIndex.ConvertVBIndexingToCS(ref htmlModDefProject,
                                                                   newTarget,
                                                                   ref conversionStart,
                                                                   ref rightPosEnd,
                                                                   1, 1,
                                                                   "Item", false, false, false, false, false);
                }

            }
            // ChangeCulture and ChangeUICulture become assignments of a new CultureInfo, so the
            // argument list that followed the VB call now follows new
            // System.Globalization.CultureInfo.
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.ChangeCulture",
                "System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.ChangeUICulture",
                "System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.Culture",
                "System.Threading.Thread.CurrentThread.CurrentCulture", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.Deployment",
                "System.Deployment.Application.ApplicationDeployment.CurrentDeployment", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.DoEvents",
                "System.Windows.Forms.Application.DoEvents", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.Info.StackTrace",
                "System.Environment.StackTrace", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.Info.WorkingSet",
                "System.Environment.WorkingSet", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.IsNetworkDeployed",
                "System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.OpenForms", "System.Windows.Forms.Application.OpenForms", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.UICulture",
                "System.Threading.Thread.CurrentThread.CurrentUICulture", true, false, false);
            // Application.ProductVersion is used only when the project is a Windows Forms one or
            // either namespace check reports System.Windows.Forms.
            if (ProjectOptions.Instance.IsWindowsFormsProject || ApplicationInfo.UsesNamespaceUsing("System.Windows.Forms") || NamespaceConstantsInfo.ConstantExists("System.Windows.Forms"))
            {
                // The form with parentheses goes first so its () is consumed; the bare form after
                // it would otherwise leave Application.ProductVersion() behind.
                htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.Info.Version.ToString()",
                    "Application.ProductVersion", true, false, false);
                htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.Info.Version.ToString",
                    "Application.ProductVersion", true, false, false);
            }

            // Catch-all for any My.Application member not mapped above. It has to come last in
            // this group so the specific mappings still find their original text.
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Application.",
                "My.MyApplication.Application.", true, false, false);
        }
        if (StringRoutines.IndexOfOrdinal(htmlModDefProject, "My.Computer.") > -1)
        {
            // Clipboard maps to the WPF class in WPF projects and to the Windows Forms class
            // otherwise.
            if (ProjectTypeInfo.IsWpf)
            {
                htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Computer.Clipboard.", "System.Windows.Clipboard.", true, false, false);
            }
            else
            {
                htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Computer.Clipboard.", "System.Windows.Forms.Clipboard.", true, false, false);
            }
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Computer.Clock.LocalTime", "System.DateTime.Now", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Computer.Clock.GmtTime", "System.DateTime.UtcNow", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Computer.Clock.TickCount", "System.Environment.TickCount", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Computer.Info.OSPlatform", "System.Environment.OSVersion.Platform.ToString()", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Computer.Info.OSVersion", "System.Environment.OSVersion.Version.ToString()", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Computer.Name", "System.Environment.MachineName", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Computer.Ports.OpenSerialPort", "new System.IO.Ports.SerialPort", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Computer.Registry.", "Microsoft.Win32.Registry.", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Computer.Screen", "System.Windows.Forms.Screen.PrimaryScreen", true, false, false);

            // PlaySystemSound is rewritten only when the text starts with that call. The first (
            // in the text is taken as the call's, and nothing changes unless its closing
            // parenthesis is found.
            if (StringExtensionConv.StartsWithIgnoreCase(htmlModDefProject, 0, "My.Computer.Audio.PlaySystemSound(", true, true, true))
            {
                int openPar = htmlModDefProject.IndexOf('(');
                int closePar = StringExtensions.FindClosingParenthesis(htmlModDefProject, openPar);
                if (closePar > -1)
                {
                    string argInsideParenthesis = StringExtensions.Substring(htmlModDefProject, openPar, closePar);
                    // Only a single, non-empty argument is handled. An argument list that splits
                    // into more than one part on commas keeps the original text.
                    if (argInsideParenthesis.Length > 0 && StringExtensionConv.SplitWithOptions(argInsideParenthesis, ',', false).Length == 1)
                    {
                        // Whatever follows the closing parenthesis, such as a trailing semicolon,
                        // is carried over after .Play().
                        string restOfStatement;
                        if (closePar == htmlModDefProject.Length - 1)
                            restOfStatement = "";
                        else
                            restOfStatement = htmlModDefProject.Substring(closePar + 1);
                        // Only the last dotted part of the argument is kept and placed under
                        // System.Media.SystemSounds, and the line's leading whitespace is
                        // preserved. An argument ending in Beep gives
                        // System.Media.SystemSounds.Beep.Play().
                        string fixedSystemSoundType = IdentifierHelper.GetLastQualifiedPart(argInsideParenthesis, -1);
                        htmlModDefProject = StringExtensionConv.LeadingWhitespace(htmlModDefProject) + "System.Media.SystemSounds."
                                              + fixedSystemSoundType + ".Play()" + restOfStatement;
                    }
                }
            }

            // Any My.Computer. reference still left after the mappings above needs the MyComputer
            // helper class, unless the text also refers to My.Computer.FileSystem.
            if (StringExtensionConv.IndexOfWithOptions(htmlModDefProject, "My.Computer.", 0, false, false) > -1 &&
                StringExtensionConv.IndexOfWithOptions(htmlModDefProject, "My.Computer.FileSystem", 0, false, false) == -1)
            {
                HelperClassTracker.MarkNeeded(HelperClassKind.MyComputer);
            }
        }
        if (StringRoutines.IndexOfOrdinal(htmlModDefProject, "My.User.") > -1)
        {
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.User.CurrentPrincipal", "System.Threading.Thread.CurrentPrincipal", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.User.IsAuthenticated", "System.Threading.Thread.CurrentPrincipal.Identity.IsAuthenticated", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.User.IsInRole", "System.Threading.Thread.CurrentPrincipal.IsInRole", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.User.Name", "System.Threading.Thread.CurrentPrincipal.Identity.Name", true, false, false);
        }
        // Request and Response sit outside any group check; they rely only on the My. test near
        // the top.
        htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Request", "System.Web.HttpContext.Current.Request", true, false, false);
        htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Response", "System.Web.HttpContext.Current.Response", true, false, false);
        // My.Forms and My.WebServices are not rewritten; finding either only adds a conversion
        // warning.
        if (StringExtensionConv.IndexOfWord(htmlModDefProject, "My.Forms", 0, false) > -1)
            ConversionWarnings.Add(WarningKind.ReferenceToVBMyForms);

        if (StringExtensionConv.IndexOfWord(htmlModDefProject, "My.WebServices", 0, false) > -1)
            ConversionWarnings.Add(WarningKind.ReferenceToVBMyWebServices);
    }

    /// <summary>
    /// Rewrites settings references in the text passed by ref. When the settings class itself is
    /// named Settings, references become defaultInstance. and the method returns. Otherwise they
    /// become Properties.Settings.@Default, and PropertyValues indexing is converted both with and
    /// without the root namespace prefix.
    /// </summary>
    public static void ConvertVBToCSSettings(ref string htmlModDefProject)
    {

        // Every pattern below contains a dot and the text Settings, so text lacking either is
        // returned untouched.
        if (htmlModDefProject.IndexOf('.') == -1)
            return;

        int settingsPos = StringRoutines.IndexOfOrdinal(htmlModDefProject, "Settings");
        if (settingsPos == -1)
            return;

        if (SettingsContext.Instance.GetSettingsClassName() == "Settings")
        {
            // The three My. forms run before the bare MySettings. rule, so their My. prefix goes
            // away with them instead of being left in front of defaultInstance.
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.MySettingsProperty.Settings.", "defaultInstance.", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Settings.", "defaultInstance.", true, false, false);
            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.MySettings.", "defaultInstance.", true, false, false);
            // MySettings. must be rewritten before the bare MySettings rule below, which would
            // otherwise turn it into Settings. and hide it from this one.
            htmlModDefProject = StringExtensionConv.ReplaceUnqualified(htmlModDefProject, "MySettings.", "defaultInstance.", true, false);
            htmlModDefProject = StringExtensionConv.ReplaceUnqualified(htmlModDefProject, "MySettings", "Settings", true, false);
            return;
        }

        // From here on the target is Properties.Settings.@Default.
        htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.MySettingsProperty.Settings.", "Properties.Settings.@Default.", true, false, false);
        htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.Settings", "Properties.Settings.@Default", true, false, false);

        // Read once before the loop. When ProjectLocalUsing reports MySettings, only occurrences
        // at a word start are rewritten; otherwise every occurrence is.
        bool projectUsingMySettings = ConversionContext.Instance.ProjectLocalUsing("MySettings");
        // My.MySettings becomes the type name Properties.Settings, without @Default.
        htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "My.MySettings", "Properties.Settings", true, false, false);

        int conversionStart = -1;
        const string lookFor = "MySettings.";
        while ((conversionStart = StringExtensionConv.IndexOfWithOptions(htmlModDefProject,
            lookFor, conversionStart + 1, false, false)) > -1)
            if (!projectUsingMySettings ||
                IdentifierHelper.IsWordStart(htmlModDefProject, conversionStart))
            {
                // Remove-then-insert swaps the 11 characters for 20, and the loop then skips past
                // the inserted text. For example, MySettings.Foo at 4 becomes
                // Properties.Settings.Foo, and the next search starts at 25.
                htmlModDefProject = htmlModDefProject.Remove(conversionStart, lookFor.Length);
                htmlModDefProject = htmlModDefProject.Insert(conversionStart, "Properties.Settings.");
                conversionStart += "Properties.Settings.".Length;
            }

        bool projectUsingSettings = ConversionContext.Instance.ProjectLocalUsing("Settings");
        conversionStart = -1;
        const string oldSettingsAt = "Settings.@Default";
        // Adds the Properties. qualifier to Settings.@Default occurrences, and conversionStart
        // moves past each 28-character replacement so it is not searched again.
        while ((conversionStart = StringExtensionConv.IndexOfWithOptions(htmlModDefProject, oldSettingsAt, conversionStart + 1,
                                                            false, false)) > -1)
        {
            // At a word start, the replacement happens unless Properties. already sits just before
            // the match. Inside a longer word, it happens only when ProjectLocalUsing does not
            // report Settings.
            if (IdentifierHelper.IsWordStart(htmlModDefProject, conversionStart))
            {
                if (!StringExtensionConv.LastCharCheck(htmlModDefProject, conversionStart - 1, "Properties.", false, true, true))
                {
                    htmlModDefProject = htmlModDefProject.Remove(conversionStart, oldSettingsAt.Length);
                    htmlModDefProject = htmlModDefProject.Insert(conversionStart, "Properties.Settings.@Default");
                    conversionStart += "Properties.Settings.@Default".Length;
                }
            }
            else if (!projectUsingSettings)
            {
                htmlModDefProject = htmlModDefProject.Remove(conversionStart, oldSettingsAt.Length);
                htmlModDefProject = htmlModDefProject.Insert(conversionStart, "Properties.Settings.@Default");
                conversionStart += "Properties.Settings.@Default".Length;
            }
        }



        string findThis = "Properties.Settings.@Default.PropertyValues";
        conversionStart = -1;
        while ((conversionStart = StringExtensionConv.IndexOfWord(htmlModDefProject, findThis, conversionStart + 1, false)) > -1)
        {
            if (App.Cancelled)
                return;

            int rightPosEnd = conversionStart + findThis.Length;
            StringExtensionConvIndex.ConvertVBIndexingToCS(ref htmlModDefProject,
                                                           findThis,
                                                           ref conversionStart,
                                                           ref rightPosEnd,
                                                           1, 1,
                                                           "Item", false, false, false, false, false);
        }

        // Repeats the PropertyValues pass for the name qualified with the project's root
        // namespace; this is skipped when RootNamespace is empty.
        string curRootNmSpc = ProjectOptions.Instance.RootNamespace;
        if (curRootNmSpc.Length > 0)
        {
            findThis = curRootNmSpc + ".Properties.Settings.@Default.PropertyValues";
            conversionStart = -1;
            while ((conversionStart = StringExtensionConv.IndexOfWord(htmlModDefProject, findThis, conversionStart + 1, false)) > -1)
            {
                if (App.Cancelled)
                    return;

                int rightPosEnd = conversionStart + findThis.Length;
                StringExtensionConvIndex.ConvertVBIndexingToCS(ref htmlModDefProject,
                                                               findThis,
                                                               ref conversionStart,
                                                               ref rightPosEnd,
                                                               1, 1,
                                                               "Item", false, false, false, false, false);
            }
        }
    }

}

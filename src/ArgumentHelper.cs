/*
 * Fills empty arguments with their parameter's default value, sets changed for each fill, and
 * stops at the first empty argument whose parameter is not optional.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Microsoft.VisualBasic;


internal static partial class ArgumentHelper
{
    
    public static void FillMissingArguments(List<ArgumentSlot> parameters, string[] arguments, ref bool changed, out bool missingRequired)
    {
        // Starts from a module-level default, so this value is what comes back when arguments is
        // null or nothing required is empty.
        missingRequired = Module1.DefaultMissingRequired != 0;
        if (arguments == null)
        {
            return;
        }

        // Parameters are indexed by argument position, so parameters needs at least as many slots
        // as arguments; e.g. ["a", ""] with an optional second slot defaulting to "0" becomes
        // ["a", "0"].
        for (int index = 0; index < arguments.Length; index++)
        {
            if (arguments[index].Length != 0)
            {
                continue;
            }

            if (!parameters[index].IsOptional)
            {
                missingRequired = true;
                // Earlier empty arguments may already be filled when this returns.
                return;
            }

            arguments[index] = parameters[index].DefaultValue;
            changed = true;
        }
    }
}

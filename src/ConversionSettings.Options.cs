/*
 * Exposes conversion options as bool properties backed by TorbeLio's string store. Each getter
 * reads the text stored under a fixed key, or a default, and parses it with Convert.ToBoolean;
 * each setter writes "true" or "false". ChangeBitwiseToLogicalOperators first moves a value found
 * under an older key to its current key.
 */
using System;

internal static partial class ConversionSettings
{
    /// <summary>
    /// These strings are the stored names, so changing one leaves earlier saved choices unread and
    /// the getter returns its default.
    /// </summary>
    private const string OptionStrictKey = "Assume Option Strict On for snippets";
    private const string OptionInferKey = "Assume Option Infer On for snippets";
    private const string SelfAssignmentPostfixKey = "Self Assignment Postfix";
    private const string ForLoopEndingConditionKey = "Insert For Loop Ending Condition Variable";
    private const string BitwiseToLogicalKey = "change_bitwise_operators_to_logical_operators";

    public static bool AssumeOptionStrictOnForSnippets
    {
        get
        {
            // Convert.ToBoolean accepts "true" or "false" in any case but throws FormatException
            // on other text, so a hand-edited stored value makes this getter throw.
            return Convert.ToBoolean(TorbeLio.GetOptionValue(OptionStrictKey, "false"));
        }
        set
        {
            // bool.ToString gives "True"; lowering it keeps the stored text in the same form as
            // the defaults.
            TorbeLio.SetOptionValue(OptionStrictKey, value.ToString().ToLower());
        }
    }

    public static bool AssumeOptionInferOnForSnippets
    {
        get
        {
            return Convert.ToBoolean(TorbeLio.GetOptionValue(OptionInferKey, "true"));
        }
        set
        {
            TorbeLio.SetOptionValue(OptionInferKey, value.ToString().ToLower());
        }
    }

    public static bool SelfAssignmentPostfix
    {
        get
        {
            return Convert.ToBoolean(TorbeLio.GetOptionValue(SelfAssignmentPostfixKey, "false"));
        }
        set
        {
            TorbeLio.SetOptionValue(SelfAssignmentPostfixKey, value.ToString().ToLower());
        }
    }

    public static bool InsertForLoopEndingConditionVariable
    {
        get
        {
            return Convert.ToBoolean(TorbeLio.GetOptionValue(ForLoopEndingConditionKey, "true"));
        }
        set
        {
            TorbeLio.SetOptionValue(ForLoopEndingConditionKey, value.ToString().ToLower());
        }
    }

    public static bool ChangeBitwiseToLogicalOperators
    {
        get
        {
            // A value stored under the option's former name is moved to the current name:
            string legacyOptionValue = TorbeLio.GetOptionValue("Short Circuit Logical Operators", "missing");

            // "missing" is a sentinel default, so a value stored literally as "missing" counts as
            // absent.
            if (legacyOptionValue != "missing")
            {
                // Removing the old key first means later reads skip this branch and use the
                // current key.
                TorbeLio.RemoveOptionValue("Short Circuit Logical Operators");
                TorbeLio.SetOptionValue(BitwiseToLogicalKey, legacyOptionValue);
                return Convert.ToBoolean(legacyOptionValue);
            }

            return Convert.ToBoolean(TorbeLio.GetOptionValue(BitwiseToLogicalKey, "true"));
        }
        set
        {
            TorbeLio.SetOptionValue(BitwiseToLogicalKey, value.ToString().ToLower());
        }
    }

    /// <summary>
    /// The stored choice that MixedConversionRestrictionsForm's option check box shows when its
    /// option is picked; nothing in this program writes it, so it reads as false.
    /// </summary>
    public static bool MixedOption
    {
        get
        {
            return Convert.ToBoolean(TorbeLio.GetOptionValue("Mixed Option", "false"));
        }
    }
}

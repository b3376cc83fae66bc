/// <summary>Visual Basic's Option Infer for the code being converted.</summary>
internal static class OptionInfer
{
	/// <summary>
	/// On unless a snippet is converted with the option to assume it off (Option Infer is on by
	/// default in Visual Basic projects).
	/// </summary>
	public static bool IsOn
	{
		get { return !App.IsSnippet || Options.Conversion.AssumeOptionInferOn; }
	}
}

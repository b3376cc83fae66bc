namespace Common
{
	/// <summary>The help opener under the name frmMiscOptions' version uses.</summary>
	internal static class Functions
	{
		public static void DisplayHelpTopic(string topic) => App.ShowHelp(topic);
	}

	/// <summary>The message boxes under the name frmMiscOptions' version uses.</summary>
	internal static class Dialogs
	{
		public static void ShowInformation(System.Windows.Forms.Form caller, string message) => Messages.Information(caller, message);
	}
}

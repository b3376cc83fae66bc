namespace Options
{
	/// <summary>
	/// Layout of the converted code; Settings keeps the tab size and the text added at the top
	/// of converted files.
	/// </summary>
	internal static partial class Formatting
	{
		public static int IndentSize { get { return global::Settings.TabSize; } set { global::Settings.TabSize = value; } }
		public static string HeaderText { get { return global::Settings.InsertAtTopOfFiles; } set { global::Settings.InsertAtTopOfFiles = value; } }
	}
}

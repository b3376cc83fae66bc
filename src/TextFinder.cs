using System.Windows.Forms;

/// <summary>
/// Find and Find Next in a code pane. The search text and its options are shared by every pane
/// (a search in one can be repeated in the other); the Find dialog is csConvert.SearchDepthForm,
/// which calls back Find(text, matchCase, matchWholeWord). Other versions call this class
/// FindValuesView.
/// </summary>
internal sealed class TextFinder
{
	private static string searchText = "";
	private static bool searchMatchCase;
	private static bool searchWholeWord;

	private readonly RichTextBox box;
	private readonly Form owner;
	private FindMode mode;

	public TextFinder(RichTextBox box, Form owner)
	{
		this.box = box;
		this.owner = owner;
	}

	/// <summary>True once a search text was given in any pane.</summary>
	public static bool CanFindNext => searchText.Length > 0;
	public static bool HasSearchText => CanFindNext;

	/// <summary>Opens the Find dialog over the owner, offering the pane's selected text (or the last
	/// search text); mode adds RichTextBoxFinds options to every search of this pane.</summary>
	public void Find(FindMode mode)
	{
		this.mode = mode;
		string text = box.SelectionLength > 0 && box.SelectedText.IndexOf('\n') < 0 ? box.SelectedText : searchText;
		using (csConvert.SearchDepthForm dialog = new csConvert.SearchDepthForm("Find", text, searchMatchCase, searchWholeWord, this))
			dialog.ShowDialog(owner);
	}

	/// <summary>Remembers the search and selects its next match.</summary>
	public void Find(string text, bool matchCase, bool matchWholeWord)
	{
		searchText = text;
		searchMatchCase = matchCase;
		searchWholeWord = matchWholeWord;
		FindNext();
	}

	/// <summary>Selects the next match after the selection, going on from the top when there is
	/// none below; says so when the text is nowhere.</summary>
	public void FindNext()
	{
		FindMode options = mode | (searchMatchCase ? FindMode.MatchCase : FindMode.None) | (searchWholeWord ? FindMode.WholeWord : FindMode.None);
		int start = box.SelectionStart + box.SelectionLength;
		int found = start < box.TextLength ? box.Find(searchText, start, options) : -1;
		if (found < 0)
			found = box.Find(searchText, 0, options);
		if (found < 0)
			Messages.Information(owner, "\"" + searchText + "\" was not found.");
		else
		{
			// Mono's Find returns the match without selecting it.
			box.Select(found, searchText.Length);
			box.ScrollToCaret();
		}
	}
}

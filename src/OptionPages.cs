using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The option pages this program has a screen for: the main window's Options menu lists them,
/// and each is opened by its header text.
/// </summary>
internal static partial class OptionPages
{
	/// <summary>The header texts of the pages, in menu order.</summary>
	public static IEnumerable<string> Requestors => PageForms.Keys;

	private static readonly Dictionary<string, System.Func<Form>> PageForms = new Dictionary<string, System.Func<Form>>
	{
		{ MiscOptionsHeaderText, () => new Instant_CSharp.frmMiscOptions() },
		{ AdditionOmissionHeaderText, () => new frmAdditionsAndOmissions() },
		{ EnhancementOptionsHeaderText, () => new EnhancementOptionsDialog() },
		{ VBVisualBasicNamespaceOptionsHeaderText_VBToCS, () => new frmVBNamespaceOptions(-1) },
		{ ProjectConversionOptionsHeaderText, () => new ProjectConversionOptionsForm() },
		{ SnippetSyntaxColorHeaderText, () => new SnippetColorsDialog() },
		{ SnippetFontsHeaderText, () => new frmResources() },
	};

	public static Form _GetFormFromRequestor(string requestor, FormStartPosition startPosition)
	{
		Form form = PageForms[requestor]();
		form.StartPosition = startPosition;
		return form;
	}

	/// <summary>
	/// True when one of the form's lists holds the namespace; namespaceIndex is its place in that
	/// list, or -1.
	/// </summary>
	private static bool _IsIncluded(string requestedNamespace, Control form, out int namespaceIndex)
	{
		foreach (Control control in form.Controls)
		{
			if (control is ListBox list)
			{
				for (namespaceIndex = 0; namespaceIndex < list.Items.Count; namespaceIndex++)
					if (string.Equals(list.Items[namespaceIndex].ToString(), requestedNamespace, System.StringComparison.OrdinalIgnoreCase))
						return true;
			}
			if (_IsIncluded(requestedNamespace, control, out namespaceIndex))
				return true;
		}
		namespaceIndex = -1;
		return false;
	}
}

/*
 * Shows and edits the flags in Options.VisualBasicNamespace, one check box per flag, spread over
 * three tabs. The constructor copies each flag into its box, OK copies every box back and closes
 * with DialogResult.OK, and Cancel closes without writing, so the shared Options values change
 * only on OK. Thirteen boxes have a dependent sub-option box. The parent's CheckedChanged handler
 * enables the dependent only while the parent is checked and clears it when the parent is
 * unchecked, so a saved sub-option is only true when its parent is true. InitializeComponent
 * creates the boxes and wires those handlers, so it must run before any box is loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class frmVBNamespaceOptions : ConverterFormDesign
{
	/// <summary>
	/// setTab picks the starting page by its index in tabControl1: 0 is VisualBasic.Strings, 1 is
	/// VisualBasic.DateAndTime and 2 is Other. Passing -1 or lower keeps the designer's index 0.
	/// </summary>
	public frmVBNamespaceOptions(int setTab)
	{
		// Must come first. The loads below need the boxes to exist, and they rely on the
		// CheckedChanged handlers it attaches.
		InitializeComponent();

		// Replaces the placeholder caption that the designer sets.
		this.Text = "Microsoft.VisualBasic Namespace Options";

		// Flag and box names do not always match: the AscW box reads convertChrWAsc, and the
		// Other-tab boxes carry a Convert prefix that the flags lack. Keep each pair the same here
		// and in cmdOK_Click.
		chkAscW.Checked = Options.VisualBasicNamespace.convertChrWAsc;
		chkChrW.Checked = Options.VisualBasicNamespace.convertChrW;
		chkFormat.Checked = Options.VisualBasicNamespace.convertFormat;
		chkFormatCurrency.Checked = Options.VisualBasicNamespace.convertFormatCurrency;
		chkFormatDateTime.Checked = Options.VisualBasicNamespace.convertFormatDateTime;
		chkFormatNumber.Checked = Options.VisualBasicNamespace.convertFormatNumber;
		chkGetChar.Checked = Options.VisualBasicNamespace.convertGetChar;
		chkInStr.Checked = Options.VisualBasicNamespace.convertInStr;

		// Each parent is loaded before its dependent. Setting chkInStr to true raises
		// chkInStr_CheckedChanged, which enables the dependent before its stored value goes in.
		// When the flag is false, Checked stays false and no change event fires, so without this
		// else the dependent would keep its default Enabled = true. In that case it also stays
		// unchecked, whatever the stored sub-flag holds.
		if (Options.VisualBasicNamespace.convertInStr)

			chkInStrNullCoalescing.Checked = Options.VisualBasicNamespace.convertInStrNullCoalescing;
		else
			chkInStrNullCoalescing.Enabled = false;

		chkInStrRev.Checked = Options.VisualBasicNamespace.convertInStrRev;

		if (Options.VisualBasicNamespace.convertInStrRev)

			chkInStrRevNullCoalescing.Checked = Options.VisualBasicNamespace.convertInStrRevNullCoalescing;
		else
			chkInStrRevNullCoalescing.Enabled = false;

		chkJoin.Checked = Options.VisualBasicNamespace.convertJoin;
		chkLCase.Checked = Options.VisualBasicNamespace.convertLCase;

		if (Options.VisualBasicNamespace.convertLCase)

			chkLCaseNullCoalescing.Checked = Options.VisualBasicNamespace.convertLCaseNullCoalescing;
		else
			chkLCaseNullCoalescing.Enabled = false;

		// Left, Mid, Right and Replace follow the same parent-before-dependent order, but they
		// gate a helper-method sub-option instead of null coalescing.
		chkLeft.Checked = Options.VisualBasicNamespace.convertLeft;

		if (Options.VisualBasicNamespace.convertLeft)

			chkLeftHelperMethod.Checked = Options.VisualBasicNamespace.convertLeftHelperMethod;
		else
			chkLeftHelperMethod.Enabled = false;

		chkLen.Checked = Options.VisualBasicNamespace.convertLen;

		if (Options.VisualBasicNamespace.convertLen)

			chkLenNullCoalescing.Checked = Options.VisualBasicNamespace.convertLenNullCoalescing;
		else
			chkLenNullCoalescing.Enabled = false;

		chkLTrim.Checked = Options.VisualBasicNamespace.convertLTrim;

		if (Options.VisualBasicNamespace.convertLTrim)

			chkLTrimNullCoalescing.Checked = Options.VisualBasicNamespace.convertLTrimNullCoalescing;
		else
			chkLTrimNullCoalescing.Enabled = false;

		chkMid.Checked = Options.VisualBasicNamespace.convertMid;

		if (Options.VisualBasicNamespace.convertMid)

			chkMidHelperMethod.Checked = Options.VisualBasicNamespace.convertMidHelperMethod;
		else
			chkMidHelperMethod.Enabled = false;

		chkRight.Checked = Options.VisualBasicNamespace.convertRight;

		if (Options.VisualBasicNamespace.convertRight)

			chkRightHelperMethod.Checked = Options.VisualBasicNamespace.convertRightHelperMethod;
		else
			chkRightHelperMethod.Enabled = false;

		chkReplace.Checked = Options.VisualBasicNamespace.convertReplace;

		if (Options.VisualBasicNamespace.convertReplace)

			chkReplaceHelperMethod.Checked = Options.VisualBasicNamespace.convertReplaceHelperMethod;
		else
			chkReplaceHelperMethod.Enabled = false;

		chkRTrim.Checked = Options.VisualBasicNamespace.convertRTrim;

		if (Options.VisualBasicNamespace.convertRTrim)

			chkRTrimNullCoalescing.Checked = Options.VisualBasicNamespace.convertRTrimNullCoalescing;
		else
			chkRTrimNullCoalescing.Enabled = false;

		chkSpace.Checked = Options.VisualBasicNamespace.convertSpace;
		chkSplit.Checked = Options.VisualBasicNamespace.convertSplit;

		if (Options.VisualBasicNamespace.convertSplit)

			chkSplitNullCoalescing.Checked = Options.VisualBasicNamespace.convertSplitNullCoalescing;
		else
			chkSplitNullCoalescing.Enabled = false;

		chkStrComp.Checked = Options.VisualBasicNamespace.convertStrComp;
		chkStrDup.Checked = Options.VisualBasicNamespace.convertStrDup;
		chkTrim.Checked = Options.VisualBasicNamespace.convertTrim;

		if (Options.VisualBasicNamespace.convertTrim)

			chkTrimNullCoalescing.Checked = Options.VisualBasicNamespace.convertTrimNullCoalescing;
		else
			chkTrimNullCoalescing.Enabled = false;

		chkUCase.Checked = Options.VisualBasicNamespace.convertUCase;

		if (Options.VisualBasicNamespace.convertUCase)

			chkUCaseNullCoalescing.Checked = Options.VisualBasicNamespace.convertUCaseNullCoalescing;
		else
			chkUCaseNullCoalescing.Enabled = false;

		chkDateAdd.Checked = Options.VisualBasicNamespace.convertDateAdd;
		chkDateDiff.Checked = Options.VisualBasicNamespace.convertDateDiff;
		chkDatePart.Checked = Options.VisualBasicNamespace.convertDatePart;
		chkDateValue.Checked = Options.VisualBasicNamespace.convertDateValue;
		chkDay.Checked = Options.VisualBasicNamespace.convertDay;
		chkHour.Checked = Options.VisualBasicNamespace.convertHour;
		chkMinute.Checked = Options.VisualBasicNamespace.convertMinute;
		chkMonth.Checked = Options.VisualBasicNamespace.convertMonth;
		chkNow.Checked = Options.VisualBasicNamespace.convertNow;
		chkSecond.Checked = Options.VisualBasicNamespace.convertSecond;
		chkToday.Checked = Options.VisualBasicNamespace.convertToday;
		chkYear.Checked = Options.VisualBasicNamespace.convertYear;

		chkConvertIsNumeric.Checked = Options.VisualBasicNamespace.convertIsNumeric;
		chkConvertIsDate.Checked = Options.VisualBasicNamespace.convertIsDate;
		chkConvertVal.Checked = Options.VisualBasicNamespace.convertVal;
		chkConvertVBCollection.Checked = Options.VisualBasicNamespace.convertVBCollection;

		// For example, constructing with 1 opens the dialog on the VisualBasic.DateAndTime page.
		if (setTab > -1)
			this.tabControl1.SelectedIndex = setTab;
	}

	/// <summary>
	/// Writes every box back, dependents included, whatever their enabled state. A dependent whose
	/// parent is unchecked is both disabled and unchecked. For example, clearing InStr and pressing
	/// OK stores convertInStr = false and convertInStrNullCoalescing = false together.
	/// </summary>
	private void cmdOK_Click(object eventSender, EventArgs eventArgs)
	{
		Options.VisualBasicNamespace.convertChrWAsc = chkAscW.Checked;
		Options.VisualBasicNamespace.convertChrW = chkChrW.Checked;
		Options.VisualBasicNamespace.convertFormat = chkFormat.Checked;
		Options.VisualBasicNamespace.convertFormatCurrency = chkFormatCurrency.Checked;
		Options.VisualBasicNamespace.convertFormatDateTime = chkFormatDateTime.Checked;
		Options.VisualBasicNamespace.convertFormatNumber = chkFormatNumber.Checked;
		Options.VisualBasicNamespace.convertGetChar = chkGetChar.Checked;
		Options.VisualBasicNamespace.convertInStr = chkInStr.Checked;
		Options.VisualBasicNamespace.convertInStrNullCoalescing = chkInStrNullCoalescing.Checked;
		Options.VisualBasicNamespace.convertInStrRev = chkInStrRev.Checked;
		Options.VisualBasicNamespace.convertInStrRevNullCoalescing = chkInStrRevNullCoalescing.Checked;
		Options.VisualBasicNamespace.convertJoin = chkJoin.Checked;
		Options.VisualBasicNamespace.convertLCase = chkLCase.Checked;
		Options.VisualBasicNamespace.convertLCaseNullCoalescing = chkLCaseNullCoalescing.Checked;
		Options.VisualBasicNamespace.convertLeft = chkLeft.Checked;
		Options.VisualBasicNamespace.convertLeftHelperMethod = chkLeftHelperMethod.Checked;
		Options.VisualBasicNamespace.convertLen = chkLen.Checked;
		Options.VisualBasicNamespace.convertLenNullCoalescing = chkLenNullCoalescing.Checked;
		Options.VisualBasicNamespace.convertLTrim = chkLTrim.Checked;
		Options.VisualBasicNamespace.convertLTrimNullCoalescing = chkLTrimNullCoalescing.Checked;
		Options.VisualBasicNamespace.convertMid = chkMid.Checked;
		Options.VisualBasicNamespace.convertMidHelperMethod = chkMidHelperMethod.Checked;
		Options.VisualBasicNamespace.convertRight = chkRight.Checked;
		Options.VisualBasicNamespace.convertRightHelperMethod = chkRightHelperMethod.Checked;
		Options.VisualBasicNamespace.convertReplace = chkReplace.Checked;
		Options.VisualBasicNamespace.convertReplaceHelperMethod = chkReplaceHelperMethod.Checked;
		Options.VisualBasicNamespace.convertRTrim = chkRTrim.Checked;
		Options.VisualBasicNamespace.convertRTrimNullCoalescing = chkRTrimNullCoalescing.Checked;
		Options.VisualBasicNamespace.convertSpace = chkSpace.Checked;
		Options.VisualBasicNamespace.convertSplit = chkSplit.Checked;
		Options.VisualBasicNamespace.convertSplitNullCoalescing = chkSplitNullCoalescing.Checked;
		Options.VisualBasicNamespace.convertStrComp = chkStrComp.Checked;
		Options.VisualBasicNamespace.convertStrDup = chkStrDup.Checked;
		Options.VisualBasicNamespace.convertTrim = chkTrim.Checked;
		Options.VisualBasicNamespace.convertTrimNullCoalescing = chkTrimNullCoalescing.Checked;
		Options.VisualBasicNamespace.convertUCase = chkUCase.Checked;
		Options.VisualBasicNamespace.convertUCaseNullCoalescing = chkUCaseNullCoalescing.Checked;
		Options.VisualBasicNamespace.convertDateAdd = chkDateAdd.Checked;
		Options.VisualBasicNamespace.convertDateDiff = chkDateDiff.Checked;
		Options.VisualBasicNamespace.convertDatePart = chkDatePart.Checked;
		Options.VisualBasicNamespace.convertDateValue = chkDateValue.Checked;
		Options.VisualBasicNamespace.convertDay = chkDay.Checked;
		Options.VisualBasicNamespace.convertHour = chkHour.Checked;
		Options.VisualBasicNamespace.convertMinute = chkMinute.Checked;
		Options.VisualBasicNamespace.convertMonth = chkMonth.Checked;
		Options.VisualBasicNamespace.convertNow = chkNow.Checked;
		Options.VisualBasicNamespace.convertSecond = chkSecond.Checked;
		Options.VisualBasicNamespace.convertToday = chkToday.Checked;
		Options.VisualBasicNamespace.convertYear = chkYear.Checked;
		Options.VisualBasicNamespace.convertIsNumeric = chkConvertIsNumeric.Checked;
		Options.VisualBasicNamespace.convertIsDate = chkConvertIsDate.Checked;
		Options.VisualBasicNamespace.convertVal = chkConvertVal.Checked;
		Options.VisualBasicNamespace.convertVBCollection = chkConvertVBCollection.Checked;

		// Lets a ShowDialog caller tell OK from Cancel. The Cancel button is set to
		// DialogResult.Cancel in the designer and is also the form's CancelButton, so pressing Esc
		// ends the dialog the same way as Cancel.
		this.DialogResult = DialogResult.OK;
		this.Close();
	}

	/// <summary>
	/// Leaves Options untouched, so any box changes are dropped along with the form.
	/// </summary>
	private void cmdCancel_Click(object eventSender, EventArgs eventArgs)
	{
		this.Close();
	}

	/// <summary>
	/// Runs when the caption-bar help button, enabled by HelpButton = true, is clicked. The base
	/// call raises HelpButtonClicked for any subscribers, and then the key vb-namespace-options is
	/// passed to LoadHTML.LoadWebPage. Setting Cancel stops the form from switching into its
	/// context-help pointer mode.
	/// </summary>
	protected override void OnHelpButtonClicked(System.ComponentModel.CancelEventArgs e)
	{
		base.OnHelpButtonClicked(e);
		LoadHTML.LoadWebPage("vb-namespace-options");
		e.Cancel = true;
	}

	/// <summary>
	/// Keeps a dependent in step with its parent: enabled exactly while the parent is checked, and
	/// unchecked as soon as the parent is. The clearing matters because cmdOK_Click saves
	/// dependents unconditionally; without it, ticking the sub-option and then unchecking InStr
	/// would save the sub-option as true. Re-checking the parent re-enables the box but does not
	/// restore its earlier tick.
	/// </summary>
	private void chkInStr_CheckedChanged(object eventSender, EventArgs eventArgs)
	{

		chkInStrNullCoalescing.Enabled = chkInStr.Checked;
		if (!chkInStr.Checked)
			chkInStrNullCoalescing.Checked = false;
	}

	private void chkInStrRev_CheckedChanged(object eventSender, EventArgs eventArgs)
	{

		chkInStrRevNullCoalescing.Enabled = chkInStrRev.Checked;
		if (!chkInStrRev.Checked)
			chkInStrRevNullCoalescing.Checked = false;
	}

	private void chkLCase_CheckedChanged(object eventSender, EventArgs eventArgs)
	{
		this.chkLCaseNullCoalescing.Enabled = this.chkLCase.Checked;
		if (!this.chkLCase.Checked)
			this.chkLCaseNullCoalescing.Checked = false;
	}

	private void chkLeft_CheckedChanged(object eventSender, EventArgs eventArgs)
	{
		this.chkLeftHelperMethod.Enabled = chkLeft.Checked;
		if (!this.chkLeft.Checked)
			this.chkLeftHelperMethod.Checked = false;
	}

	private void chkLen_CheckedChanged(object eventSender, EventArgs eventArgs)
	{

		chkLenNullCoalescing.Enabled = chkLen.Checked;
		if (!chkLen.Checked)
			chkLenNullCoalescing.Checked = false;
	}

	private void chkLTrim_CheckedChanged(object eventSender, EventArgs eventArgs)
	{

		chkLTrimNullCoalescing.Enabled = chkLTrim.Checked;
		if (!chkLTrim.Checked)
			chkLTrimNullCoalescing.Checked = false;
	}

	private void chkMid_CheckedChanged(object eventSender, EventArgs eventArgs)
	{
		this.chkMidHelperMethod.Enabled = this.chkMid.Checked;
		if (!this.chkMid.Checked)
			this.chkMidHelperMethod.Checked = false;
	}

	private void chkRight_CheckedChanged(object eventSender, EventArgs eventArgs)
	{
		this.chkRightHelperMethod.Enabled = this.chkRight.Checked;
		if (!this.chkRight.Checked)
			this.chkRightHelperMethod.Checked = false;
	}

	private void chkRTrim_CheckedChanged(object eventSender, EventArgs eventArgs)
	{

		chkRTrimNullCoalescing.Enabled = chkRTrim.Checked;
		if (!chkRTrim.Checked)
			chkRTrimNullCoalescing.Checked = false;
	}

	private void chkUCase_CheckedChanged(object eventSender, EventArgs eventArgs)
	{
		this.chkUCaseNullCoalescing.Enabled = this.chkUCase.Checked;
		if (!this.chkUCase.Checked)
			this.chkUCaseNullCoalescing.Checked = false;
	}

	/// <summary>
	/// Same enable-and-clear rule as the InStr handler, applied to the Replace helper-method box;
	/// Left, Mid and Right work the same way for theirs.
	/// </summary>
	private void chkReplace_CheckedChanged(object eventSender, EventArgs eventArgs)
	{
		this.chkReplaceHelperMethod.Enabled = this.chkReplace.Checked;
		if (!this.chkReplace.Checked)
			this.chkReplaceHelperMethod.Checked = false;
	}

	private void chkTrim_CheckedChanged(object eventSender, EventArgs eventArgs)
	{

		chkTrimNullCoalescing.Enabled = chkTrim.Checked;
		if (!chkTrim.Checked)
			chkTrimNullCoalescing.Checked = false;
	}

	private void chkSplit_CheckedChanged(object eventSender, EventArgs eventArgs)
	{

		chkSplitNullCoalescing.Enabled = chkSplit.Checked;
		if (!chkSplit.Checked)
			chkSplitNullCoalescing.Checked = false;
	}

	/// <summary>
	/// Follows the designer disposal pattern. components is disposed only on an explicit Dispose
	/// call (disposing true) and only when it exists. The base call then disposes the form and its
	/// child controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button cmdCancel;
	private System.Windows.Forms.Button cmdOK;
	/// <summary>
	/// The order in which pages are added here fixes the numbering that setTab relies on, so
	/// reordering pages changes what each setTab value opens.
	/// </summary>
	private System.Windows.Forms.TabControl tabControl1;
	/// <summary>
	/// This is the only page with AutoScroll. Its boxes run down to y 1021, while the page is only
	/// 350 high.
	/// </summary>
	private System.Windows.Forms.TabPage tabVBStrings;
	private System.Windows.Forms.CheckBox chkUCaseNullCoalescing;
	private System.Windows.Forms.CheckBox chkUCase;
	private System.Windows.Forms.CheckBox chkTrimNullCoalescing;
	private System.Windows.Forms.CheckBox chkTrim;
	private System.Windows.Forms.CheckBox chkStrDup;
	private System.Windows.Forms.CheckBox chkStrComp;
	private System.Windows.Forms.CheckBox chkSplitNullCoalescing;
	private System.Windows.Forms.CheckBox chkSplit;
	private System.Windows.Forms.CheckBox chkSpace;
	private System.Windows.Forms.CheckBox chkRTrimNullCoalescing;
	private System.Windows.Forms.CheckBox chkRTrim;
	private System.Windows.Forms.CheckBox chkRightHelperMethod;
	private System.Windows.Forms.CheckBox chkRight;
	private System.Windows.Forms.CheckBox chkReplaceHelperMethod;
	private System.Windows.Forms.CheckBox chkReplace;
	/// <summary>
	/// A blank label placed at y 1028, below the last box: chkUCaseNullCoalescing ends at 997 + 24
	/// = 1021. Because the page auto-scrolls, the label's bounds push the scrollable height to
	/// 1048, which leaves a small margin after the last option when scrolled to the bottom.
	/// </summary>
	private System.Windows.Forms.Label lblPadScrolling;
	private System.Windows.Forms.CheckBox chkMidHelperMethod;
	private System.Windows.Forms.CheckBox chkMid;
	private System.Windows.Forms.CheckBox chkLTrimNullCoalescing;
	private System.Windows.Forms.CheckBox chkLTrim;
	private System.Windows.Forms.CheckBox chkLenNullCoalescing;
	private System.Windows.Forms.CheckBox chkLen;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.CheckBox chkLeftHelperMethod;
	private System.Windows.Forms.CheckBox chkLeft;
	private System.Windows.Forms.CheckBox chkLCaseNullCoalescing;
	private System.Windows.Forms.CheckBox chkInStrRevNullCoalescing;
	private System.Windows.Forms.CheckBox chkInStrNullCoalescing;
	private System.Windows.Forms.CheckBox chkLCase;
	private System.Windows.Forms.CheckBox chkJoin;
	private System.Windows.Forms.CheckBox chkInStrRev;
	private System.Windows.Forms.CheckBox chkInStr;
	private System.Windows.Forms.CheckBox chkGetChar;
	private System.Windows.Forms.CheckBox chkFormatDateTime;
	private System.Windows.Forms.CheckBox chkFormatNumber;
	private System.Windows.Forms.CheckBox chkFormatCurrency;
	private System.Windows.Forms.CheckBox chkFormat;
	private System.Windows.Forms.CheckBox chkChrW;
	private System.Windows.Forms.CheckBox chkAscW;
	/// <summary>
	/// Unlike tabVBStrings, this page has no AutoScroll. Its last box, chkYear, ends at 312 + 24 =
	/// 336, inside the 350-high page, so an added box would need scrolling turned on or a new
	/// layout.
	/// </summary>
	private System.Windows.Forms.TabPage tabVBDateAndTime;
	private System.Windows.Forms.CheckBox chkSecond;
	private System.Windows.Forms.CheckBox chkNow;
	private System.Windows.Forms.CheckBox chkMonth;
	private System.Windows.Forms.CheckBox chkMinute;
	private System.Windows.Forms.CheckBox chkHour;
	private System.Windows.Forms.CheckBox chkDay;
	private System.Windows.Forms.CheckBox chkDateValue;
	private System.Windows.Forms.CheckBox chkDatePart;
	private System.Windows.Forms.CheckBox chkDateDiff;
	private System.Windows.Forms.CheckBox chkDateAdd;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.CheckBox chkToday;
	private System.Windows.Forms.CheckBox chkYear;
	private System.Windows.Forms.TabPage tabOther;
	private System.Windows.Forms.CheckBox chkConvertVBCollection;
	private System.Windows.Forms.CheckBox chkConvertVal;
	private System.Windows.Forms.CheckBox chkConvertIsDate;
	private System.Windows.Forms.CheckBox chkConvertIsNumeric;
	/// <summary>
	/// Builds the three pages and their boxes. Parents sit at x 12 and dependents are indented to x
	/// 42 just below them, and CheckedChanged handlers go only to the thirteen parents that have
	/// dependents. Layout is in pixels designed at 120 DPI with AutoScaleMode.Dpi, so at 96 DPI
	/// everything is scaled by 96/120 = 0.8; the 100-by-32 buttons, for example, become 80 by about
	/// 26. No box's Checked is set here, so every box starts unchecked until the constructor loads
	/// it.
	/// </summary>
	private void InitializeComponent()
	{
		this.cmdCancel = new System.Windows.Forms.Button();
		this.cmdOK = new System.Windows.Forms.Button();
		this.tabControl1 = new System.Windows.Forms.TabControl();
		this.tabVBStrings = new System.Windows.Forms.TabPage();
		this.chkUCaseNullCoalescing = new System.Windows.Forms.CheckBox();
		this.chkUCase = new System.Windows.Forms.CheckBox();
		this.chkTrimNullCoalescing = new System.Windows.Forms.CheckBox();
		this.chkTrim = new System.Windows.Forms.CheckBox();
		this.chkStrDup = new System.Windows.Forms.CheckBox();
		this.chkStrComp = new System.Windows.Forms.CheckBox();
		this.chkSplitNullCoalescing = new System.Windows.Forms.CheckBox();
		this.chkSplit = new System.Windows.Forms.CheckBox();
		this.chkSpace = new System.Windows.Forms.CheckBox();
		this.chkRTrimNullCoalescing = new System.Windows.Forms.CheckBox();
		this.chkRTrim = new System.Windows.Forms.CheckBox();
		this.chkRightHelperMethod = new System.Windows.Forms.CheckBox();
		this.chkRight = new System.Windows.Forms.CheckBox();
		this.chkReplaceHelperMethod = new System.Windows.Forms.CheckBox();
		this.chkReplace = new System.Windows.Forms.CheckBox();
		this.lblPadScrolling = new System.Windows.Forms.Label();
		this.chkMidHelperMethod = new System.Windows.Forms.CheckBox();
		this.chkMid = new System.Windows.Forms.CheckBox();
		this.chkLTrimNullCoalescing = new System.Windows.Forms.CheckBox();
		this.chkLTrim = new System.Windows.Forms.CheckBox();
		this.chkLenNullCoalescing = new System.Windows.Forms.CheckBox();
		this.chkLen = new System.Windows.Forms.CheckBox();
		this.label5 = new System.Windows.Forms.Label();
		this.chkLeftHelperMethod = new System.Windows.Forms.CheckBox();
		this.chkLeft = new System.Windows.Forms.CheckBox();
		this.chkLCaseNullCoalescing = new System.Windows.Forms.CheckBox();
		this.chkInStrRevNullCoalescing = new System.Windows.Forms.CheckBox();
		this.chkInStrNullCoalescing = new System.Windows.Forms.CheckBox();
		this.chkLCase = new System.Windows.Forms.CheckBox();
		this.chkJoin = new System.Windows.Forms.CheckBox();
		this.chkInStrRev = new System.Windows.Forms.CheckBox();
		this.chkInStr = new System.Windows.Forms.CheckBox();
		this.chkGetChar = new System.Windows.Forms.CheckBox();
		this.chkFormatDateTime = new System.Windows.Forms.CheckBox();
		this.chkFormatNumber = new System.Windows.Forms.CheckBox();
		this.chkFormatCurrency = new System.Windows.Forms.CheckBox();
		this.chkFormat = new System.Windows.Forms.CheckBox();
		this.chkChrW = new System.Windows.Forms.CheckBox();
		this.chkAscW = new System.Windows.Forms.CheckBox();
		this.tabVBDateAndTime = new System.Windows.Forms.TabPage();
		this.chkYear = new System.Windows.Forms.CheckBox();
		this.chkToday = new System.Windows.Forms.CheckBox();
		this.chkSecond = new System.Windows.Forms.CheckBox();
		this.chkNow = new System.Windows.Forms.CheckBox();
		this.chkMonth = new System.Windows.Forms.CheckBox();
		this.chkMinute = new System.Windows.Forms.CheckBox();
		this.chkHour = new System.Windows.Forms.CheckBox();
		this.chkDay = new System.Windows.Forms.CheckBox();
		this.chkDateValue = new System.Windows.Forms.CheckBox();
		this.chkDatePart = new System.Windows.Forms.CheckBox();
		this.chkDateDiff = new System.Windows.Forms.CheckBox();
		this.chkDateAdd = new System.Windows.Forms.CheckBox();
		this.label6 = new System.Windows.Forms.Label();
		this.tabOther = new System.Windows.Forms.TabPage();
		this.chkConvertVBCollection = new System.Windows.Forms.CheckBox();
		this.chkConvertVal = new System.Windows.Forms.CheckBox();
		this.chkConvertIsDate = new System.Windows.Forms.CheckBox();
		this.chkConvertIsNumeric = new System.Windows.Forms.CheckBox();
		this.tabControl1.SuspendLayout();
		this.tabVBStrings.SuspendLayout();
		this.tabVBDateAndTime.SuspendLayout();
		this.tabOther.SuspendLayout();
		this.SuspendLayout();
		//
		//cmdCancel
		//
		this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cmdCancel.Location = new System.Drawing.Point(471, 400);
		this.cmdCancel.Name = "cmdCancel";
		this.cmdCancel.Size = new System.Drawing.Size(100, 32);
		this.cmdCancel.TabIndex = 12;
		this.cmdCancel.Text = "Cancel";
		this.cmdCancel.UseVisualStyleBackColor = true;
		this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
		//
		//cmdOK
		//
		this.cmdOK.Location = new System.Drawing.Point(366, 400);
		this.cmdOK.Name = "cmdOK";
		this.cmdOK.Size = new System.Drawing.Size(100, 32);
		this.cmdOK.TabIndex = 11;
		this.cmdOK.Text = "OK";
		this.cmdOK.UseVisualStyleBackColor = true;
		this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
		//
		//tabControl1
		//
		this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
		this.tabControl1.Controls.Add(this.tabVBStrings);
		this.tabControl1.Controls.Add(this.tabVBDateAndTime);
		this.tabControl1.Controls.Add(this.tabOther);
		this.tabControl1.Location = new System.Drawing.Point(12, 12);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new System.Drawing.Size(563, 382);
		this.tabControl1.TabIndex = 0;
		//
		//tabVBStrings
		//
		this.tabVBStrings.AutoScroll = true;
		this.tabVBStrings.BackColor = System.Drawing.SystemColors.Window;
		this.tabVBStrings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tabVBStrings.Controls.Add(this.chkUCaseNullCoalescing);
		this.tabVBStrings.Controls.Add(this.chkUCase);
		this.tabVBStrings.Controls.Add(this.chkTrimNullCoalescing);
		this.tabVBStrings.Controls.Add(this.chkTrim);
		this.tabVBStrings.Controls.Add(this.chkStrDup);
		this.tabVBStrings.Controls.Add(this.chkStrComp);
		this.tabVBStrings.Controls.Add(this.chkSplitNullCoalescing);
		this.tabVBStrings.Controls.Add(this.chkSplit);
		this.tabVBStrings.Controls.Add(this.chkSpace);
		this.tabVBStrings.Controls.Add(this.chkRTrimNullCoalescing);
		this.tabVBStrings.Controls.Add(this.chkRTrim);
		this.tabVBStrings.Controls.Add(this.chkRightHelperMethod);
		this.tabVBStrings.Controls.Add(this.chkRight);
		this.tabVBStrings.Controls.Add(this.chkReplaceHelperMethod);
		this.tabVBStrings.Controls.Add(this.chkReplace);
		this.tabVBStrings.Controls.Add(this.lblPadScrolling);
		this.tabVBStrings.Controls.Add(this.chkMidHelperMethod);
		this.tabVBStrings.Controls.Add(this.chkMid);
		this.tabVBStrings.Controls.Add(this.chkLTrimNullCoalescing);
		this.tabVBStrings.Controls.Add(this.chkLTrim);
		this.tabVBStrings.Controls.Add(this.chkLenNullCoalescing);
		this.tabVBStrings.Controls.Add(this.chkLen);
		this.tabVBStrings.Controls.Add(this.label5);
		this.tabVBStrings.Controls.Add(this.chkLeftHelperMethod);
		this.tabVBStrings.Controls.Add(this.chkLeft);
		this.tabVBStrings.Controls.Add(this.chkLCaseNullCoalescing);
		this.tabVBStrings.Controls.Add(this.chkInStrRevNullCoalescing);
		this.tabVBStrings.Controls.Add(this.chkInStrNullCoalescing);
		this.tabVBStrings.Controls.Add(this.chkLCase);
		this.tabVBStrings.Controls.Add(this.chkJoin);
		this.tabVBStrings.Controls.Add(this.chkInStrRev);
		this.tabVBStrings.Controls.Add(this.chkInStr);
		this.tabVBStrings.Controls.Add(this.chkGetChar);
		this.tabVBStrings.Controls.Add(this.chkFormatDateTime);
		this.tabVBStrings.Controls.Add(this.chkFormatNumber);
		this.tabVBStrings.Controls.Add(this.chkFormatCurrency);
		this.tabVBStrings.Controls.Add(this.chkFormat);
		this.tabVBStrings.Controls.Add(this.chkChrW);
		this.tabVBStrings.Controls.Add(this.chkAscW);
		this.tabVBStrings.Location = new System.Drawing.Point(4, 28);
		this.tabVBStrings.Name = "tabVBStrings";
		this.tabVBStrings.Padding = new System.Windows.Forms.Padding(3);
		this.tabVBStrings.Size = new System.Drawing.Size(555, 350);
		this.tabVBStrings.TabIndex = 0;
		this.tabVBStrings.Text = "VisualBasic.Strings";
		//
		//chkUCaseNullCoalescing
		//
		this.chkUCaseNullCoalescing.Location = new System.Drawing.Point(42, 997);
		this.chkUCaseNullCoalescing.Name = "chkUCaseNullCoalescing";
		this.chkUCaseNullCoalescing.Size = new System.Drawing.Size(433, 24);
		this.chkUCaseNullCoalescing.TabIndex = 37;
		this.chkUCaseNullCoalescing.Text = "Use null coalescing for strict equivalence";
		this.chkUCaseNullCoalescing.UseVisualStyleBackColor = true;
		//
		//chkUCase
		//
		this.chkUCase.Location = new System.Drawing.Point(12, 972);
		this.chkUCase.Name = "chkUCase";
		this.chkUCase.Size = new System.Drawing.Size(126, 24);
		this.chkUCase.TabIndex = 36;
		this.chkUCase.Text = "UCase";
		this.chkUCase.UseVisualStyleBackColor = true;
		this.chkUCase.CheckedChanged += new System.EventHandler(this.chkUCase_CheckedChanged);
		//
		//chkTrimNullCoalescing
		//
		this.chkTrimNullCoalescing.Location = new System.Drawing.Point(42, 942);
		this.chkTrimNullCoalescing.Name = "chkTrimNullCoalescing";
		this.chkTrimNullCoalescing.Size = new System.Drawing.Size(433, 24);
		this.chkTrimNullCoalescing.TabIndex = 35;
		this.chkTrimNullCoalescing.Text = "Use null coalescing for strict equivalence";
		this.chkTrimNullCoalescing.UseVisualStyleBackColor = true;
		//
		//chkTrim
		//
		this.chkTrim.Location = new System.Drawing.Point(12, 917);
		this.chkTrim.Name = "chkTrim";
		this.chkTrim.Size = new System.Drawing.Size(126, 24);
		this.chkTrim.TabIndex = 34;
		this.chkTrim.Text = "Trim";
		this.chkTrim.UseVisualStyleBackColor = true;
		this.chkTrim.CheckedChanged += new System.EventHandler(this.chkTrim_CheckedChanged);
		//
		//chkStrDup
		//
		this.chkStrDup.Location = new System.Drawing.Point(12, 892);
		this.chkStrDup.Name = "chkStrDup";
		this.chkStrDup.Size = new System.Drawing.Size(139, 24);
		this.chkStrDup.TabIndex = 33;
		this.chkStrDup.Text = "StrDup";
		this.chkStrDup.UseVisualStyleBackColor = true;
		//
		//chkStrComp
		//
		this.chkStrComp.Location = new System.Drawing.Point(12, 867);
		this.chkStrComp.Name = "chkStrComp";
		this.chkStrComp.Size = new System.Drawing.Size(139, 24);
		this.chkStrComp.TabIndex = 32;
		this.chkStrComp.Text = "StrComp";
		this.chkStrComp.UseVisualStyleBackColor = true;
		//
		//chkSplitNullCoalescing
		//
		this.chkSplitNullCoalescing.Location = new System.Drawing.Point(42, 837);
		this.chkSplitNullCoalescing.Name = "chkSplitNullCoalescing";
		this.chkSplitNullCoalescing.Size = new System.Drawing.Size(433, 24);
		this.chkSplitNullCoalescing.TabIndex = 31;
		this.chkSplitNullCoalescing.Text = "Use null coalescing for strict equivalence";
		this.chkSplitNullCoalescing.UseVisualStyleBackColor = true;
		//
		//chkSplit
		//
		this.chkSplit.Location = new System.Drawing.Point(12, 812);
		this.chkSplit.Name = "chkSplit";
		this.chkSplit.Size = new System.Drawing.Size(126, 24);
		this.chkSplit.TabIndex = 30;
		this.chkSplit.Text = "Split";
		this.chkSplit.UseVisualStyleBackColor = true;
		this.chkSplit.CheckedChanged += new System.EventHandler(this.chkSplit_CheckedChanged);
		//
		//chkSpace
		//
		this.chkSpace.Location = new System.Drawing.Point(12, 787);
		this.chkSpace.Name = "chkSpace";
		this.chkSpace.Size = new System.Drawing.Size(139, 24);
		this.chkSpace.TabIndex = 29;
		this.chkSpace.Text = "Space";
		this.chkSpace.UseVisualStyleBackColor = true;
		//
		//chkRTrimNullCoalescing
		//
		this.chkRTrimNullCoalescing.Location = new System.Drawing.Point(42, 757);
		this.chkRTrimNullCoalescing.Name = "chkRTrimNullCoalescing";
		this.chkRTrimNullCoalescing.Size = new System.Drawing.Size(433, 24);
		this.chkRTrimNullCoalescing.TabIndex = 28;
		this.chkRTrimNullCoalescing.Text = "Use null coalescing for strict equivalence";
		this.chkRTrimNullCoalescing.UseVisualStyleBackColor = true;
		//
		//chkRTrim
		//
		this.chkRTrim.Location = new System.Drawing.Point(12, 732);
		this.chkRTrim.Name = "chkRTrim";
		this.chkRTrim.Size = new System.Drawing.Size(126, 24);
		this.chkRTrim.TabIndex = 27;
		this.chkRTrim.Text = "RTrim";
		this.chkRTrim.UseVisualStyleBackColor = true;
		this.chkRTrim.CheckedChanged += new System.EventHandler(this.chkRTrim_CheckedChanged);
		//
		//chkRightHelperMethod
		//
		this.chkRightHelperMethod.Location = new System.Drawing.Point(42, 702);
		this.chkRightHelperMethod.Name = "chkRightHelperMethod";
		this.chkRightHelperMethod.Size = new System.Drawing.Size(433, 24);
		this.chkRightHelperMethod.TabIndex = 26;
		this.chkRightHelperMethod.Text = "Use a helper method for strict equivalence";
		this.chkRightHelperMethod.UseVisualStyleBackColor = true;
		//
		//chkRight
		//
		this.chkRight.Location = new System.Drawing.Point(12, 677);
		this.chkRight.Name = "chkRight";
		this.chkRight.Size = new System.Drawing.Size(126, 24);
		this.chkRight.TabIndex = 25;
		this.chkRight.Text = "Right";
		this.chkRight.UseVisualStyleBackColor = true;
		this.chkRight.CheckedChanged += new System.EventHandler(this.chkRight_CheckedChanged);
		//
		//chkReplaceHelperMethod
		//
		this.chkReplaceHelperMethod.Location = new System.Drawing.Point(42, 647);
		this.chkReplaceHelperMethod.Name = "chkReplaceHelperMethod";
		this.chkReplaceHelperMethod.Size = new System.Drawing.Size(433, 24);
		this.chkReplaceHelperMethod.TabIndex = 24;
		this.chkReplaceHelperMethod.Text = "Use a helper method for strict equivalence";
		this.chkReplaceHelperMethod.UseVisualStyleBackColor = true;
		//
		//chkReplace
		//
		this.chkReplace.Location = new System.Drawing.Point(12, 622);
		this.chkReplace.Name = "chkReplace";
		this.chkReplace.Size = new System.Drawing.Size(126, 24);
		this.chkReplace.TabIndex = 23;
		this.chkReplace.Text = "Replace";
		this.chkReplace.UseVisualStyleBackColor = true;
		this.chkReplace.CheckedChanged += new System.EventHandler(this.chkReplace_CheckedChanged);
		//
		//lblPadScrolling
		//
		this.lblPadScrolling.Location = new System.Drawing.Point(12, 1028);
		this.lblPadScrolling.Name = "lblPadScrolling";
		this.lblPadScrolling.Size = new System.Drawing.Size(402, 20);
		this.lblPadScrolling.TabIndex = 50;
		this.lblPadScrolling.Text = " ";
		this.lblPadScrolling.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		//
		//chkMidHelperMethod
		//
		this.chkMidHelperMethod.Location = new System.Drawing.Point(42, 592);
		this.chkMidHelperMethod.Name = "chkMidHelperMethod";
		this.chkMidHelperMethod.Size = new System.Drawing.Size(433, 24);
		this.chkMidHelperMethod.TabIndex = 21;
		this.chkMidHelperMethod.Text = "Use a helper method for strict equivalence";
		this.chkMidHelperMethod.UseVisualStyleBackColor = true;
		//
		//chkMid
		//
		this.chkMid.Location = new System.Drawing.Point(12, 567);
		this.chkMid.Name = "chkMid";
		this.chkMid.Size = new System.Drawing.Size(126, 24);
		this.chkMid.TabIndex = 20;
		this.chkMid.Text = "Mid";
		this.chkMid.UseVisualStyleBackColor = true;
		this.chkMid.CheckedChanged += new System.EventHandler(this.chkMid_CheckedChanged);
		//
		//chkLTrimNullCoalescing
		//
		this.chkLTrimNullCoalescing.Location = new System.Drawing.Point(42, 537);
		this.chkLTrimNullCoalescing.Name = "chkLTrimNullCoalescing";
		this.chkLTrimNullCoalescing.Size = new System.Drawing.Size(433, 24);
		this.chkLTrimNullCoalescing.TabIndex = 19;
		this.chkLTrimNullCoalescing.Text = "Use null coalescing for strict equivalence";
		this.chkLTrimNullCoalescing.UseVisualStyleBackColor = true;
		//
		//chkLTrim
		//
		this.chkLTrim.Location = new System.Drawing.Point(12, 512);
		this.chkLTrim.Name = "chkLTrim";
		this.chkLTrim.Size = new System.Drawing.Size(126, 24);
		this.chkLTrim.TabIndex = 18;
		this.chkLTrim.Text = "LTrim";
		this.chkLTrim.UseVisualStyleBackColor = true;
		this.chkLTrim.CheckedChanged += new System.EventHandler(this.chkLTrim_CheckedChanged);
		//
		//chkLenNullCoalescing
		//
		this.chkLenNullCoalescing.Location = new System.Drawing.Point(42, 482);
		this.chkLenNullCoalescing.Name = "chkLenNullCoalescing";
		this.chkLenNullCoalescing.Size = new System.Drawing.Size(433, 24);
		this.chkLenNullCoalescing.TabIndex = 17;
		this.chkLenNullCoalescing.Text = "Use null coalescing for strict equivalence";
		this.chkLenNullCoalescing.UseVisualStyleBackColor = true;
		//
		//chkLen
		//
		this.chkLen.Location = new System.Drawing.Point(12, 457);
		this.chkLen.Name = "chkLen";
		this.chkLen.Size = new System.Drawing.Size(126, 24);
		this.chkLen.TabIndex = 16;
		this.chkLen.Text = "Len";
		this.chkLen.UseVisualStyleBackColor = true;
		this.chkLen.CheckedChanged += new System.EventHandler(this.chkLen_CheckedChanged);
		//
		//label5
		//
		this.label5.Location = new System.Drawing.Point(12, 12);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(516, 20);
		this.label5.TabIndex = 0;
		this.label5.Text = "Convert these VB Strings methods to the .NET equivalent";
		this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		//
		//chkLeftHelperMethod
		//
		this.chkLeftHelperMethod.Location = new System.Drawing.Point(42, 427);
		this.chkLeftHelperMethod.Name = "chkLeftHelperMethod";
		this.chkLeftHelperMethod.Size = new System.Drawing.Size(433, 24);
		this.chkLeftHelperMethod.TabIndex = 15;
		this.chkLeftHelperMethod.Text = "Use a helper method for strict equivalence";
		this.chkLeftHelperMethod.UseVisualStyleBackColor = true;
		//
		//chkLeft
		//
		this.chkLeft.Location = new System.Drawing.Point(12, 402);
		this.chkLeft.Name = "chkLeft";
		this.chkLeft.Size = new System.Drawing.Size(126, 24);
		this.chkLeft.TabIndex = 14;
		this.chkLeft.Text = "Left";
		this.chkLeft.UseVisualStyleBackColor = true;
		this.chkLeft.CheckedChanged += new System.EventHandler(this.chkLeft_CheckedChanged);
		//
		//chkLCaseNullCoalescing
		//
		this.chkLCaseNullCoalescing.Location = new System.Drawing.Point(42, 372);
		this.chkLCaseNullCoalescing.Name = "chkLCaseNullCoalescing";
		this.chkLCaseNullCoalescing.Size = new System.Drawing.Size(433, 24);
		this.chkLCaseNullCoalescing.TabIndex = 13;
		this.chkLCaseNullCoalescing.Text = "Use null coalescing for strict equivalence";
		this.chkLCaseNullCoalescing.UseVisualStyleBackColor = true;
		//
		//chkInStrRevNullCoalescing
		//
		this.chkInStrRevNullCoalescing.Location = new System.Drawing.Point(42, 292);
		this.chkInStrRevNullCoalescing.Name = "chkInStrRevNullCoalescing";
		this.chkInStrRevNullCoalescing.Size = new System.Drawing.Size(433, 24);
		this.chkInStrRevNullCoalescing.TabIndex = 10;
		this.chkInStrRevNullCoalescing.Text = "Use null coalescing for strict equivalence";
		this.chkInStrRevNullCoalescing.UseVisualStyleBackColor = true;
		//
		//chkInStrNullCoalescing
		//
		this.chkInStrNullCoalescing.Location = new System.Drawing.Point(42, 237);
		this.chkInStrNullCoalescing.Name = "chkInStrNullCoalescing";
		this.chkInStrNullCoalescing.Size = new System.Drawing.Size(433, 24);
		this.chkInStrNullCoalescing.TabIndex = 8;
		this.chkInStrNullCoalescing.Text = "Use null coalescing for strict equivalence";
		this.chkInStrNullCoalescing.UseVisualStyleBackColor = true;
		//
		//chkLCase
		//
		this.chkLCase.Location = new System.Drawing.Point(12, 347);
		this.chkLCase.Name = "chkLCase";
		this.chkLCase.Size = new System.Drawing.Size(126, 24);
		this.chkLCase.TabIndex = 12;
		this.chkLCase.Text = "LCase";
		this.chkLCase.UseVisualStyleBackColor = true;
		this.chkLCase.CheckedChanged += new System.EventHandler(this.chkLCase_CheckedChanged);
		//
		//chkJoin
		//
		this.chkJoin.Location = new System.Drawing.Point(12, 322);
		this.chkJoin.Name = "chkJoin";
		this.chkJoin.Size = new System.Drawing.Size(139, 24);
		this.chkJoin.TabIndex = 11;
		this.chkJoin.Text = "Join";
		this.chkJoin.UseVisualStyleBackColor = true;
		//
		//chkInStrRev
		//
		this.chkInStrRev.Location = new System.Drawing.Point(12, 267);
		this.chkInStrRev.Name = "chkInStrRev";
		this.chkInStrRev.Size = new System.Drawing.Size(139, 24);
		this.chkInStrRev.TabIndex = 9;
		this.chkInStrRev.Text = "InStrRev";
		this.chkInStrRev.UseVisualStyleBackColor = true;
		this.chkInStrRev.CheckedChanged += new System.EventHandler(this.chkInStrRev_CheckedChanged);
		//
		//chkInStr
		//
		this.chkInStr.Location = new System.Drawing.Point(12, 212);
		this.chkInStr.Name = "chkInStr";
		this.chkInStr.Size = new System.Drawing.Size(120, 24);
		this.chkInStr.TabIndex = 7;
		this.chkInStr.Text = "InStr";
		this.chkInStr.UseVisualStyleBackColor = true;
		this.chkInStr.CheckedChanged += new System.EventHandler(this.chkInStr_CheckedChanged);
		//
		//chkGetChar
		//
		this.chkGetChar.Location = new System.Drawing.Point(12, 187);
		this.chkGetChar.Name = "chkGetChar";
		this.chkGetChar.Size = new System.Drawing.Size(139, 24);
		this.chkGetChar.TabIndex = 6;
		this.chkGetChar.Text = "GetChar";
		this.chkGetChar.UseVisualStyleBackColor = true;
		//
		//chkFormatDateTime
		//
		this.chkFormatDateTime.Location = new System.Drawing.Point(12, 137);
		this.chkFormatDateTime.Name = "chkFormatDateTime";
		this.chkFormatDateTime.Size = new System.Drawing.Size(208, 24);
		this.chkFormatDateTime.TabIndex = 4;
		this.chkFormatDateTime.Text = "FormatDateTime";
		this.chkFormatDateTime.UseVisualStyleBackColor = true;
		//
		//chkFormatNumber
		//
		this.chkFormatNumber.Location = new System.Drawing.Point(12, 162);
		this.chkFormatNumber.Name = "chkFormatNumber";
		this.chkFormatNumber.Size = new System.Drawing.Size(208, 24);
		this.chkFormatNumber.TabIndex = 5;
		this.chkFormatNumber.Text = "FormatNumber";
		this.chkFormatNumber.UseVisualStyleBackColor = true;
		//
		//chkFormatCurrency
		//
		this.chkFormatCurrency.Location = new System.Drawing.Point(12, 112);
		this.chkFormatCurrency.Name = "chkFormatCurrency";
		this.chkFormatCurrency.Size = new System.Drawing.Size(208, 24);
		this.chkFormatCurrency.TabIndex = 3;
		this.chkFormatCurrency.Text = "FormatCurrency";
		this.chkFormatCurrency.UseVisualStyleBackColor = true;
		//
		//chkFormat
		//
		this.chkFormat.Location = new System.Drawing.Point(12, 87);
		this.chkFormat.Name = "chkFormat";
		this.chkFormat.Size = new System.Drawing.Size(139, 24);
		this.chkFormat.TabIndex = 2;
		this.chkFormat.Text = "Format";
		this.chkFormat.UseVisualStyleBackColor = true;
		//
		//chkChrW
		//
		this.chkChrW.Location = new System.Drawing.Point(12, 62);
		this.chkChrW.Name = "chkChrW";
		this.chkChrW.Size = new System.Drawing.Size(139, 24);
		this.chkChrW.TabIndex = 1;
		this.chkChrW.Text = "ChrW";
		this.chkChrW.UseVisualStyleBackColor = true;
		//
		//chkAscW
		//
		this.chkAscW.Location = new System.Drawing.Point(12, 37);
		this.chkAscW.Name = "chkAscW";
		this.chkAscW.Size = new System.Drawing.Size(139, 24);
		this.chkAscW.TabIndex = 0;
		this.chkAscW.Text = "AscW";
		this.chkAscW.UseVisualStyleBackColor = true;
		//
		//tabVBDateAndTime
		//
		this.tabVBDateAndTime.BackColor = System.Drawing.SystemColors.Window;
		this.tabVBDateAndTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tabVBDateAndTime.Controls.Add(this.chkYear);
		this.tabVBDateAndTime.Controls.Add(this.chkToday);
		this.tabVBDateAndTime.Controls.Add(this.chkSecond);
		this.tabVBDateAndTime.Controls.Add(this.chkNow);
		this.tabVBDateAndTime.Controls.Add(this.chkMonth);
		this.tabVBDateAndTime.Controls.Add(this.chkMinute);
		this.tabVBDateAndTime.Controls.Add(this.chkHour);
		this.tabVBDateAndTime.Controls.Add(this.chkDay);
		this.tabVBDateAndTime.Controls.Add(this.chkDateValue);
		this.tabVBDateAndTime.Controls.Add(this.chkDatePart);
		this.tabVBDateAndTime.Controls.Add(this.chkDateDiff);
		this.tabVBDateAndTime.Controls.Add(this.chkDateAdd);
		this.tabVBDateAndTime.Controls.Add(this.label6);
		this.tabVBDateAndTime.Location = new System.Drawing.Point(4, 28);
		this.tabVBDateAndTime.Name = "tabVBDateAndTime";
		this.tabVBDateAndTime.Padding = new System.Windows.Forms.Padding(3);
		this.tabVBDateAndTime.Size = new System.Drawing.Size(555, 350);
		this.tabVBDateAndTime.TabIndex = 1;
		this.tabVBDateAndTime.Text = "VisualBasic.DateAndTime";
		//
		//chkYear
		//
		this.chkYear.Location = new System.Drawing.Point(12, 312);
		this.chkYear.Name = "chkYear";
		this.chkYear.Size = new System.Drawing.Size(139, 24);
		this.chkYear.TabIndex = 12;
		this.chkYear.Text = "Year";
		this.chkYear.UseVisualStyleBackColor = true;
		//
		//chkToday
		//
		this.chkToday.Location = new System.Drawing.Point(12, 287);
		this.chkToday.Name = "chkToday";
		this.chkToday.Size = new System.Drawing.Size(139, 24);
		this.chkToday.TabIndex = 11;
		this.chkToday.Text = "Today";
		this.chkToday.UseVisualStyleBackColor = true;
		//
		//chkSecond
		//
		this.chkSecond.Location = new System.Drawing.Point(12, 262);
		this.chkSecond.Name = "chkSecond";
		this.chkSecond.Size = new System.Drawing.Size(139, 24);
		this.chkSecond.TabIndex = 10;
		this.chkSecond.Text = "Second";
		this.chkSecond.UseVisualStyleBackColor = true;
		//
		//chkNow
		//
		this.chkNow.Location = new System.Drawing.Point(12, 237);
		this.chkNow.Name = "chkNow";
		this.chkNow.Size = new System.Drawing.Size(139, 24);
		this.chkNow.TabIndex = 9;
		this.chkNow.Text = "Now";
		this.chkNow.UseVisualStyleBackColor = true;
		//
		//chkMonth
		//
		this.chkMonth.Location = new System.Drawing.Point(12, 212);
		this.chkMonth.Name = "chkMonth";
		this.chkMonth.Size = new System.Drawing.Size(139, 24);
		this.chkMonth.TabIndex = 8;
		this.chkMonth.Text = "Month";
		this.chkMonth.UseVisualStyleBackColor = true;
		//
		//chkMinute
		//
		this.chkMinute.Location = new System.Drawing.Point(12, 187);
		this.chkMinute.Name = "chkMinute";
		this.chkMinute.Size = new System.Drawing.Size(139, 24);
		this.chkMinute.TabIndex = 7;
		this.chkMinute.Text = "Minute";
		this.chkMinute.UseVisualStyleBackColor = true;
		//
		//chkHour
		//
		this.chkHour.Location = new System.Drawing.Point(12, 162);
		this.chkHour.Name = "chkHour";
		this.chkHour.Size = new System.Drawing.Size(139, 24);
		this.chkHour.TabIndex = 6;
		this.chkHour.Text = "Hour";
		this.chkHour.UseVisualStyleBackColor = true;
		//
		//chkDay
		//
		this.chkDay.Location = new System.Drawing.Point(12, 137);
		this.chkDay.Name = "chkDay";
		this.chkDay.Size = new System.Drawing.Size(139, 24);
		this.chkDay.TabIndex = 5;
		this.chkDay.Text = "Day";
		this.chkDay.UseVisualStyleBackColor = true;
		//
		//chkDateValue
		//
		this.chkDateValue.Location = new System.Drawing.Point(12, 112);
		this.chkDateValue.Name = "chkDateValue";
		this.chkDateValue.Size = new System.Drawing.Size(139, 24);
		this.chkDateValue.TabIndex = 4;
		this.chkDateValue.Text = "DateValue";
		this.chkDateValue.UseVisualStyleBackColor = true;
		//
		//chkDatePart
		//
		this.chkDatePart.Location = new System.Drawing.Point(12, 87);
		this.chkDatePart.Name = "chkDatePart";
		this.chkDatePart.Size = new System.Drawing.Size(139, 24);
		this.chkDatePart.TabIndex = 3;
		this.chkDatePart.Text = "DatePart";
		this.chkDatePart.UseVisualStyleBackColor = true;
		//
		//chkDateDiff
		//
		this.chkDateDiff.Location = new System.Drawing.Point(12, 62);
		this.chkDateDiff.Name = "chkDateDiff";
		this.chkDateDiff.Size = new System.Drawing.Size(414, 24);
		this.chkDateDiff.TabIndex = 2;
		this.chkDateDiff.Text = "DateDiff (converts using a helper method)";
		this.chkDateDiff.UseVisualStyleBackColor = true;
		//
		//chkDateAdd
		//
		this.chkDateAdd.Location = new System.Drawing.Point(12, 37);
		this.chkDateAdd.Name = "chkDateAdd";
		this.chkDateAdd.Size = new System.Drawing.Size(139, 24);
		this.chkDateAdd.TabIndex = 1;
		this.chkDateAdd.Text = "DateAdd";
		this.chkDateAdd.UseVisualStyleBackColor = true;
		//
		//label6
		//
		this.label6.Location = new System.Drawing.Point(12, 12);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(533, 20);
		this.label6.TabIndex = 0;
		this.label6.Text = "Convert these VB DateAndTime members to the .NET equivalent";
		this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		//
		//tabOther
		//
		this.tabOther.BackColor = System.Drawing.SystemColors.Window;
		this.tabOther.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tabOther.Controls.Add(this.chkConvertVBCollection);
		this.tabOther.Controls.Add(this.chkConvertVal);
		this.tabOther.Controls.Add(this.chkConvertIsDate);
		this.tabOther.Controls.Add(this.chkConvertIsNumeric);
		this.tabOther.Location = new System.Drawing.Point(4, 28);
		this.tabOther.Name = "tabOther";
		this.tabOther.Size = new System.Drawing.Size(555, 350);
		this.tabOther.TabIndex = 2;
		this.tabOther.Text = "Other";
		//
		//chkConvertVBCollection
		//
		this.chkConvertVBCollection.Location = new System.Drawing.Point(12, 87);
		this.chkConvertVBCollection.Name = "chkConvertVBCollection";
		this.chkConvertVBCollection.Size = new System.Drawing.Size(448, 24);
		this.chkConvertVBCollection.TabIndex = 3;
		this.chkConvertVBCollection.Text = "Convert the VB Collection type using a helper class";
		this.chkConvertVBCollection.UseVisualStyleBackColor = true;
		//
		//chkConvertVal
		//
		this.chkConvertVal.Location = new System.Drawing.Point(12, 62);
		this.chkConvertVal.Name = "chkConvertVal";
		this.chkConvertVal.Size = new System.Drawing.Size(379, 24);
		this.chkConvertVal.TabIndex = 2;
		this.chkConvertVal.Text = "Convert VB Val using a helper method";
		this.chkConvertVal.UseVisualStyleBackColor = true;
		//
		//chkConvertIsDate
		//
		this.chkConvertIsDate.Location = new System.Drawing.Point(12, 37);
		this.chkConvertIsDate.Name = "chkConvertIsDate";
		this.chkConvertIsDate.Size = new System.Drawing.Size(398, 24);
		this.chkConvertIsDate.TabIndex = 1;
		this.chkConvertIsDate.Text = "Convert VB IsDate using a helper method";
		this.chkConvertIsDate.UseVisualStyleBackColor = true;
		//
		//chkConvertIsNumeric
		//
		this.chkConvertIsNumeric.Location = new System.Drawing.Point(12, 12);
		this.chkConvertIsNumeric.Name = "chkConvertIsNumeric";
		this.chkConvertIsNumeric.Size = new System.Drawing.Size(431, 24);
		this.chkConvertIsNumeric.TabIndex = 0;
		this.chkConvertIsNumeric.Text = "Convert VB IsNumeric using a helper method";
		this.chkConvertIsNumeric.UseVisualStyleBackColor = true;
		//
		//frmVBNamespaceOptions
		//
		this.AcceptButton = this.cmdOK;
		this.AutoScaleDimensions = new System.Drawing.SizeF(120f, 120f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.CancelButton = this.cmdCancel;
		this.ClientSize = new System.Drawing.Size(586, 444);
		this.Controls.Add(this.tabControl1);
		this.Controls.Add(this.cmdCancel);
		this.Controls.Add(this.cmdOK);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "frmVBNamespaceOptions";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "<set at runtime>";
		this.tabControl1.ResumeLayout(false);
		this.tabVBStrings.ResumeLayout(false);
		this.tabVBDateAndTime.ResumeLayout(false);
		this.tabOther.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	#endregion
}

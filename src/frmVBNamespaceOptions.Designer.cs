using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class frmVBNamespaceOptions : BaseDialog
{
    #region Windows Form Designer generated code

    private IContainer components;
    private Button cmdCancel;
    private Button cmdOK;
    private TabControl tabControl1;
    private TabPage tabVBStrings;
    private CheckBox chkFormatDateTime;
    private CheckBox chkFormatNumber;
    private CheckBox chkFormatCurrency;
    private CheckBox chkFormat;
    private CheckBox chkChrW;
    private CheckBox chkAscW;
    private TabPage tabVBDateAndTime;
    private TabPage tabOther;
    private CheckBox chkInStr;
    private CheckBox chkGetChar;
    private CheckBox chkLCase;
    private CheckBox chkJoin;
    private CheckBox chkInStrRev;
    private CheckBox chkLCaseNullCoalescing;
    private CheckBox chkInStrRevNullCoalescing;
    private CheckBox chkInStrNullCoalescing;
    private CheckBox chkLeftHelperMethod;
    private CheckBox chkLeft;
    private RadioButton optSlashRSlashN;
    private RadioButton optEnvironmentNewLine;
    private CheckBox chkConvertVal;
    private CheckBox chkConvertIsDate;
    private CheckBox chkConvertIsNumeric;
    private Label label1;
    private Label label5;
    private Label label6;
    private CheckBox chkYear;
    private CheckBox chkToday;
    private CheckBox chkSecond;
    private CheckBox chkNow;
    private CheckBox chkMonth;
    private CheckBox chkMinute;
    private CheckBox chkHour;
    private CheckBox chkDay;
    private CheckBox chkDateValue;
    private CheckBox chkDatePart;
    private CheckBox chkDateDiff;
    private CheckBox chkDateAdd;
    private CheckBox chkLTrimNullCoalescing;
    private CheckBox chkLTrim;
    private CheckBox chkLenNullCoalescing;
    private CheckBox chkLen;
    private CheckBox chkMidHelperMethod;
    private CheckBox chkMid;
    private CheckBox chkReplaceHelperMethod;
    private CheckBox chkReplace;
    private Label lblPadScrolling;
    private CheckBox chkRightHelperMethod;
    private CheckBox chkRight;
    private CheckBox chkRTrimNullCoalescing;
    private CheckBox chkRTrim;
    private CheckBox chkSpace;
    private CheckBox chkSplitNullCoalescing;
    private CheckBox chkSplit;
    private CheckBox chkStrDup;
    private CheckBox chkStrComp;
    private CheckBox chkTrimNullCoalescing;
    private CheckBox chkTrim;
    private CheckBox chkUCaseNullCoalescing;
    private CheckBox chkUCase;

    #endregion

    public frmVBNamespaceOptions(int initialTab)
    {
        InitializeComponent();
        this.Text = "Microsoft.VisualBasic Namespace Options";

        chkAscW.Checked = Options.Current.ConvertAscW;
        chkChrW.Checked = Options.Current.ConvertChrW;
        chkFormat.Checked = Options.Current.ConvertFormat;
        chkFormatCurrency.Checked = Options.Current.ConvertFormatCurrency;
        chkFormatDateTime.Checked = Options.Current.ConvertFormatDateTime;
        chkFormatNumber.Checked = Options.Current.ConvertFormatNumber;
        chkGetChar.Checked = Options.Current.ConvertGetChar;

        chkInStr.Checked = Options.Current.ConvertInStr;
        if (Options.Current.ConvertInStr)
            chkInStrNullCoalescing.Checked = Options.Current.InStrNullCoalescing;
        else
            chkInStrNullCoalescing.Enabled = false;

        chkInStrRev.Checked = Options.Current.ConvertInStrRev;
        if (Options.Current.ConvertInStrRev)
            chkInStrRevNullCoalescing.Checked = Options.Current.InStrRevNullCoalescing;
        else
            chkInStrRevNullCoalescing.Enabled = false;

        chkJoin.Checked = Options.Current.ConvertJoin;

        chkLCase.Checked = Options.Current.ConvertLCase;
        if (Options.Current.ConvertLCase)
            chkLCaseNullCoalescing.Checked = Options.Current.LCaseNullCoalescing;
        else
            chkLCaseNullCoalescing.Enabled = false;

        chkLeft.Checked = Options.Current.ConvertLeft;
        if (Options.Current.ConvertLeft)
            chkLeftHelperMethod.Checked = Options.Current.LeftHelperMethod;
        else
            chkLeftHelperMethod.Enabled = false;

        chkLen.Checked = Options.Current.ConvertLen;
        if (Options.Current.ConvertLen)
            chkLenNullCoalescing.Checked = Options.Current.LenNullCoalescing;
        else
            chkLenNullCoalescing.Enabled = false;

        chkLTrim.Checked = Options.Current.ConvertLTrim;
        if (Options.Current.ConvertLTrim)
            chkLTrimNullCoalescing.Checked = Options.Current.LTrimNullCoalescing;
        else
            chkLTrimNullCoalescing.Enabled = false;

        chkMid.Checked = Options.Current.ConvertMid;
        if (Options.Current.ConvertMid)
            chkMidHelperMethod.Checked = Options.Current.MidHelperMethod;
        else
            chkMidHelperMethod.Enabled = false;

        chkReplace.Checked = Options.Current.ConvertReplace;
        if (Options.Current.ConvertReplace)
            chkReplaceHelperMethod.Checked = Options.Current.ReplaceHelperMethod;
        else
            chkReplaceHelperMethod.Enabled = false;

        chkRight.Checked = Options.Current.ConvertRight;
        if (Options.Current.ConvertRight)
            chkRightHelperMethod.Checked = Options.Current.RightHelperMethod;
        else
            chkRightHelperMethod.Enabled = false;

        chkRTrim.Checked = Options.Current.ConvertRTrim;
        if (Options.Current.ConvertRTrim)
            chkRTrimNullCoalescing.Checked = Options.Current.RTrimNullCoalescing;
        else
            chkRTrimNullCoalescing.Enabled = false;

        chkSpace.Checked = Options.Current.ConvertSpace;

        chkSplit.Checked = Options.Current.ConvertSplit;
        if (Options.Current.ConvertSplit)
            chkSplitNullCoalescing.Checked = Options.Current.SplitNullCoalescing;
        else
            chkSplitNullCoalescing.Enabled = false;

        chkStrComp.Checked = Options.Current.ConvertStrComp;
        chkStrDup.Checked = Options.Current.ConvertStrDup;

        chkTrim.Checked = Options.Current.ConvertTrim;
        if (Options.Current.ConvertTrim)
            chkTrimNullCoalescing.Checked = Options.Current.TrimNullCoalescing;
        else
            chkTrimNullCoalescing.Enabled = false;

        chkUCase.Checked = Options.Current.ConvertUCase;
        if (Options.Current.ConvertUCase)
            chkUCaseNullCoalescing.Checked = Options.Current.UCaseNullCoalescing;
        else
            chkUCaseNullCoalescing.Enabled = false;

        chkDateAdd.Checked = Options.Current.ConvertDateAdd;
        chkDateDiff.Checked = Options.Current.ConvertDateDiff;
        chkDatePart.Checked = Options.Current.ConvertDatePart;
        chkDateValue.Checked = Options.Current.ConvertDateValue;
        chkDay.Checked = Options.Current.ConvertDay;
        chkHour.Checked = Options.Current.ConvertHour;
        chkMinute.Checked = Options.Current.ConvertMinute;
        chkMonth.Checked = Options.Current.ConvertMonth;
        chkNow.Checked = Options.Current.ConvertNow;
        chkSecond.Checked = Options.Current.ConvertSecond;
        chkToday.Checked = Options.Current.ConvertToday;
        chkYear.Checked = Options.Current.ConvertYear;

        chkConvertIsNumeric.Checked = Options.Current.ConvertIsNumeric;
        chkConvertIsDate.Checked = Options.Current.ConvertIsDate;
        chkConvertVal.Checked = Options.Current.ConvertVal;

        if (Options.Current.CrLfConversion == CrLfConversionMode.CrLfToNewLine)
            optEnvironmentNewLine.Checked = true;
        else
            optSlashRSlashN.Checked = true;

        if (initialTab > -1)
            tabControl1.SelectedIndex = initialTab;
    }

    private void cmdOK_Click(object sender, System.EventArgs e)
    {
        Options.Current.ConvertAscW = chkAscW.Checked;
        Options.Current.ConvertChrW = chkChrW.Checked;
        Options.Current.ConvertFormat = chkFormat.Checked;
        Options.Current.ConvertFormatCurrency = chkFormatCurrency.Checked;
        Options.Current.ConvertFormatDateTime = chkFormatDateTime.Checked;
        Options.Current.ConvertFormatNumber = chkFormatNumber.Checked;
        Options.Current.ConvertGetChar = chkGetChar.Checked;
        Options.Current.ConvertInStr = chkInStr.Checked;
        Options.Current.InStrNullCoalescing = chkInStrNullCoalescing.Checked;
        Options.Current.ConvertInStrRev = chkInStrRev.Checked;
        Options.Current.InStrRevNullCoalescing = chkInStrRevNullCoalescing.Checked;
        Options.Current.ConvertJoin = chkJoin.Checked;
        Options.Current.ConvertLCase = chkLCase.Checked;
        Options.Current.LCaseNullCoalescing = chkLCaseNullCoalescing.Checked;
        Options.Current.ConvertLeft = chkLeft.Checked;
        Options.Current.LeftHelperMethod = chkLeftHelperMethod.Checked;
        Options.Current.ConvertLen = chkLen.Checked;
        Options.Current.LenNullCoalescing = chkLenNullCoalescing.Checked;
        Options.Current.ConvertLTrim = chkLTrim.Checked;
        Options.Current.LTrimNullCoalescing = chkLTrimNullCoalescing.Checked;
        Options.Current.ConvertMid = chkMid.Checked;
        Options.Current.MidHelperMethod = chkMidHelperMethod.Checked;
        Options.Current.ConvertReplace = chkReplace.Checked;
        Options.Current.ReplaceHelperMethod = chkReplaceHelperMethod.Checked;
        Options.Current.ConvertRight = chkRight.Checked;
        Options.Current.RightHelperMethod = chkRightHelperMethod.Checked;
        Options.Current.ConvertRTrim = chkRTrim.Checked;
        Options.Current.RTrimNullCoalescing = chkRTrimNullCoalescing.Checked;
        Options.Current.ConvertSpace = chkSpace.Checked;
        Options.Current.ConvertSplit = chkSplit.Checked;
        Options.Current.SplitNullCoalescing = chkSplitNullCoalescing.Checked;
        Options.Current.ConvertStrComp = chkStrComp.Checked;
        Options.Current.ConvertStrDup = chkStrDup.Checked;
        Options.Current.ConvertTrim = chkTrim.Checked;
        Options.Current.TrimNullCoalescing = chkTrimNullCoalescing.Checked;
        Options.Current.ConvertUCase = chkUCase.Checked;
        Options.Current.UCaseNullCoalescing = chkUCaseNullCoalescing.Checked;

        Options.Current.ConvertDateAdd = chkDateAdd.Checked;
        Options.Current.ConvertDateDiff = chkDateDiff.Checked;
        Options.Current.ConvertDatePart = chkDatePart.Checked;
        Options.Current.ConvertDateValue = chkDateValue.Checked;
        Options.Current.ConvertDay = chkDay.Checked;
        Options.Current.ConvertHour = chkHour.Checked;
        Options.Current.ConvertMinute = chkMinute.Checked;
        Options.Current.ConvertMonth = chkMonth.Checked;
        Options.Current.ConvertNow = chkNow.Checked;
        Options.Current.ConvertSecond = chkSecond.Checked;
        Options.Current.ConvertToday = chkToday.Checked;
        Options.Current.ConvertYear = chkYear.Checked;

        Options.Current.ConvertIsNumeric = chkConvertIsNumeric.Checked;
        Options.Current.ConvertIsDate = chkConvertIsDate.Checked;
        Options.Current.ConvertVal = chkConvertVal.Checked;

        if (optEnvironmentNewLine.Checked)
            Options.Current.CrLfConversion = CrLfConversionMode.CrLfToNewLine;
        else
            Options.Current.CrLfConversion = CrLfConversionMode.CrLfToBackslashRBackslashN;

        Options.Current.Save();

        DialogResult = DialogResult.OK;
        Close();
    }

    private void cmdCancel_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    protected override void OnHelpButtonClicked(CancelEventArgs e)
    {
        base.OnHelpButtonClicked(e);
        App.ShowHelp("vb-namespace-options");
        e.Cancel = true;
    }

    private void chkInStr_CheckedChanged(object sender, System.EventArgs e)
    {
        chkInStrNullCoalescing.Enabled = chkInStr.Checked;
        if (!chkInStr.Checked)
            chkInStrNullCoalescing.Checked = false;
    }

    private void chkInStrRev_CheckedChanged(object sender, System.EventArgs e)
    {
        chkInStrRevNullCoalescing.Enabled = chkInStrRev.Checked;
        if (!chkInStrRev.Checked)
            chkInStrRevNullCoalescing.Checked = false;
    }

    private void chkLCase_CheckedChanged(object sender, System.EventArgs e)
    {
        chkLCaseNullCoalescing.Enabled = chkLCase.Checked;
        if (!chkLCase.Checked)
            chkLCaseNullCoalescing.Checked = false;
    }

    private void chkLeft_CheckedChanged(object sender, System.EventArgs e)
    {
        chkLeftHelperMethod.Enabled = chkLeft.Checked;
        if (!chkLeft.Checked)
            chkLeftHelperMethod.Checked = false;
    }

    private void chkLen_CheckedChanged(object sender, System.EventArgs e)
    {
        chkLenNullCoalescing.Enabled = chkLen.Checked;
        if (!chkLen.Checked)
            chkLenNullCoalescing.Checked = false;
    }

    private void chkLTrim_CheckedChanged(object sender, System.EventArgs e)
    {
        chkLTrimNullCoalescing.Enabled = chkLTrim.Checked;
        if (!chkLTrim.Checked)
            chkLTrimNullCoalescing.Checked = false;
    }

    private void chkMid_CheckedChanged(object sender, System.EventArgs e)
    {
        chkMidHelperMethod.Enabled = chkMid.Checked;
        if (!chkMid.Checked)
            chkMidHelperMethod.Checked = false;
    }

    private void chkReplace_CheckedChanged(object sender, System.EventArgs e)
    {
        chkReplaceHelperMethod.Enabled = chkReplace.Checked;
        if (!chkReplace.Checked)
            chkReplaceHelperMethod.Checked = false;
    }

    private void chkRight_CheckedChanged(object sender, System.EventArgs e)
    {
        chkRightHelperMethod.Enabled = chkRight.Checked;
        if (!chkRight.Checked)
            chkRightHelperMethod.Checked = false;
    }

    private void chkRTrim_CheckedChanged(object sender, System.EventArgs e)
    {
        chkRTrimNullCoalescing.Enabled = chkRTrim.Checked;
        if (!chkRTrim.Checked)
            chkRTrimNullCoalescing.Checked = false;
    }

    private void chkSplit_CheckedChanged(object sender, System.EventArgs e)
    {
        chkSplitNullCoalescing.Enabled = chkSplit.Checked;
        if (!chkSplit.Checked)
            chkSplitNullCoalescing.Checked = false;
    }

    private void chkTrim_CheckedChanged(object sender, System.EventArgs e)
    {
        chkTrimNullCoalescing.Enabled = chkTrim.Checked;
        if (!chkTrim.Checked)
            chkTrimNullCoalescing.Checked = false;
    }

    private void chkUCase_CheckedChanged(object sender, System.EventArgs e)
    {
        chkUCaseNullCoalescing.Enabled = chkUCase.Checked;
        if (!chkUCase.Checked)
            chkUCaseNullCoalescing.Checked = false;
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.cmdCancel = new Button();
            this.cmdOK = new Button();
            this.tabControl1 = new TabControl();
            this.tabVBStrings = new TabPage();
            this.chkUCaseNullCoalescing = new CheckBox();
            this.chkUCase = new CheckBox();
            this.chkTrimNullCoalescing = new CheckBox();
            this.chkTrim = new CheckBox();
            this.chkStrDup = new CheckBox();
            this.chkStrComp = new CheckBox();
            this.chkSplitNullCoalescing = new CheckBox();
            this.chkSplit = new CheckBox();
            this.chkSpace = new CheckBox();
            this.chkRTrimNullCoalescing = new CheckBox();
            this.chkRTrim = new CheckBox();
            this.chkRightHelperMethod = new CheckBox();
            this.chkRight = new CheckBox();
            this.chkReplaceHelperMethod = new CheckBox();
            this.chkReplace = new CheckBox();
            this.lblPadScrolling = new Label();
            this.chkMidHelperMethod = new CheckBox();
            this.chkMid = new CheckBox();
            this.chkLTrimNullCoalescing = new CheckBox();
            this.chkLTrim = new CheckBox();
            this.chkLenNullCoalescing = new CheckBox();
            this.chkLen = new CheckBox();
            this.label5 = new Label();
            this.chkLeftHelperMethod = new CheckBox();
            this.chkLeft = new CheckBox();
            this.chkLCaseNullCoalescing = new CheckBox();
            this.chkInStrRevNullCoalescing = new CheckBox();
            this.chkInStrNullCoalescing = new CheckBox();
            this.chkLCase = new CheckBox();
            this.chkJoin = new CheckBox();
            this.chkInStrRev = new CheckBox();
            this.chkInStr = new CheckBox();
            this.chkGetChar = new CheckBox();
            this.chkFormatDateTime = new CheckBox();
            this.chkFormatNumber = new CheckBox();
            this.chkFormatCurrency = new CheckBox();
            this.chkFormat = new CheckBox();
            this.chkChrW = new CheckBox();
            this.chkAscW = new CheckBox();
            this.tabVBDateAndTime = new TabPage();
            this.chkYear = new CheckBox();
            this.chkToday = new CheckBox();
            this.chkSecond = new CheckBox();
            this.chkNow = new CheckBox();
            this.chkMonth = new CheckBox();
            this.chkMinute = new CheckBox();
            this.chkHour = new CheckBox();
            this.chkDay = new CheckBox();
            this.chkDateValue = new CheckBox();
            this.chkDatePart = new CheckBox();
            this.chkDateDiff = new CheckBox();
            this.chkDateAdd = new CheckBox();
            this.label6 = new Label();
            this.tabOther = new TabPage();
            this.optSlashRSlashN = new RadioButton();
            this.optEnvironmentNewLine = new RadioButton();
            this.chkConvertVal = new CheckBox();
            this.chkConvertIsDate = new CheckBox();
            this.chkConvertIsNumeric = new CheckBox();
            this.label1 = new Label();
            this.tabControl1.SuspendLayout();
            this.tabVBStrings.SuspendLayout();
            this.tabVBDateAndTime.SuspendLayout();
            this.tabOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(481, 400);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(90, 32);
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new Point(386, 400);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(90, 32);
            this.cmdOK.TabIndex = 11;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabVBStrings);
            this.tabControl1.Controls.Add(this.tabVBDateAndTime);
            this.tabControl1.Controls.Add(this.tabOther);
            this.tabControl1.Location = new Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(563, 382);
            this.tabControl1.TabIndex = 0;
            // 
            // tabVBStrings
            // 
            this.tabVBStrings.AutoScroll = true;
            this.tabVBStrings.BackColor = SystemColors.Window;
            this.tabVBStrings.BorderStyle = BorderStyle.FixedSingle;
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
            this.tabVBStrings.Location = new Point(4, 32);
            this.tabVBStrings.Name = "tabVBStrings";
            this.tabVBStrings.Padding = new Padding(3);
            this.tabVBStrings.Size = new Size(555, 346);
            this.tabVBStrings.TabIndex = 0;
            this.tabVBStrings.Text = "VisualBasic.Strings";
            // 
            // chkUCaseNullCoalescing
            // 
            this.chkUCaseNullCoalescing.Location = new Point(42, 997);
            this.chkUCaseNullCoalescing.Name = "chkUCaseNullCoalescing";
            this.chkUCaseNullCoalescing.Size = new Size(433, 24);
            this.chkUCaseNullCoalescing.TabIndex = 37;
            this.chkUCaseNullCoalescing.Text = "Use null coalescing for strict equivalence";
            this.chkUCaseNullCoalescing.UseVisualStyleBackColor = true;
            // 
            // chkUCase
            // 
            this.chkUCase.Location = new Point(12, 972);
            this.chkUCase.Name = "chkUCase";
            this.chkUCase.Size = new Size(126, 24);
            this.chkUCase.TabIndex = 36;
            this.chkUCase.Text = "UCase";
            this.chkUCase.UseVisualStyleBackColor = true;
            this.chkUCase.CheckedChanged += new System.EventHandler(this.chkUCase_CheckedChanged);
            // 
            // chkTrimNullCoalescing
            // 
            this.chkTrimNullCoalescing.Location = new Point(42, 942);
            this.chkTrimNullCoalescing.Name = "chkTrimNullCoalescing";
            this.chkTrimNullCoalescing.Size = new Size(433, 24);
            this.chkTrimNullCoalescing.TabIndex = 35;
            this.chkTrimNullCoalescing.Text = "Use null coalescing for strict equivalence";
            this.chkTrimNullCoalescing.UseVisualStyleBackColor = true;
            // 
            // chkTrim
            // 
            this.chkTrim.Location = new Point(12, 917);
            this.chkTrim.Name = "chkTrim";
            this.chkTrim.Size = new Size(126, 24);
            this.chkTrim.TabIndex = 34;
            this.chkTrim.Text = "Trim";
            this.chkTrim.UseVisualStyleBackColor = true;
            this.chkTrim.CheckedChanged += new System.EventHandler(this.chkTrim_CheckedChanged);
            // 
            // chkStrDup
            // 
            this.chkStrDup.Location = new Point(12, 892);
            this.chkStrDup.Name = "chkStrDup";
            this.chkStrDup.Size = new Size(139, 24);
            this.chkStrDup.TabIndex = 33;
            this.chkStrDup.Text = "StrDup";
            this.chkStrDup.UseVisualStyleBackColor = true;
            // 
            // chkStrComp
            // 
            this.chkStrComp.Location = new Point(12, 867);
            this.chkStrComp.Name = "chkStrComp";
            this.chkStrComp.Size = new Size(139, 24);
            this.chkStrComp.TabIndex = 32;
            this.chkStrComp.Text = "StrComp";
            this.chkStrComp.UseVisualStyleBackColor = true;
            // 
            // chkSplitNullCoalescing
            // 
            this.chkSplitNullCoalescing.Location = new Point(42, 837);
            this.chkSplitNullCoalescing.Name = "chkSplitNullCoalescing";
            this.chkSplitNullCoalescing.Size = new Size(433, 24);
            this.chkSplitNullCoalescing.TabIndex = 31;
            this.chkSplitNullCoalescing.Text = "Use null coalescing for strict equivalence";
            this.chkSplitNullCoalescing.UseVisualStyleBackColor = true;
            // 
            // chkSplit
            // 
            this.chkSplit.Location = new Point(12, 812);
            this.chkSplit.Name = "chkSplit";
            this.chkSplit.Size = new Size(126, 24);
            this.chkSplit.TabIndex = 30;
            this.chkSplit.Text = "Split";
            this.chkSplit.UseVisualStyleBackColor = true;
            this.chkSplit.CheckedChanged += new System.EventHandler(this.chkSplit_CheckedChanged);
            // 
            // chkSpace
            // 
            this.chkSpace.Location = new Point(12, 787);
            this.chkSpace.Name = "chkSpace";
            this.chkSpace.Size = new Size(139, 24);
            this.chkSpace.TabIndex = 29;
            this.chkSpace.Text = "Space";
            this.chkSpace.UseVisualStyleBackColor = true;
            // 
            // chkRTrimNullCoalescing
            // 
            this.chkRTrimNullCoalescing.Location = new Point(42, 757);
            this.chkRTrimNullCoalescing.Name = "chkRTrimNullCoalescing";
            this.chkRTrimNullCoalescing.Size = new Size(433, 24);
            this.chkRTrimNullCoalescing.TabIndex = 28;
            this.chkRTrimNullCoalescing.Text = "Use null coalescing for strict equivalence";
            this.chkRTrimNullCoalescing.UseVisualStyleBackColor = true;
            // 
            // chkRTrim
            // 
            this.chkRTrim.Location = new Point(12, 732);
            this.chkRTrim.Name = "chkRTrim";
            this.chkRTrim.Size = new Size(126, 24);
            this.chkRTrim.TabIndex = 27;
            this.chkRTrim.Text = "RTrim";
            this.chkRTrim.UseVisualStyleBackColor = true;
            this.chkRTrim.CheckedChanged += new System.EventHandler(this.chkRTrim_CheckedChanged);
            // 
            // chkRightHelperMethod
            // 
            this.chkRightHelperMethod.Location = new Point(42, 702);
            this.chkRightHelperMethod.Name = "chkRightHelperMethod";
            this.chkRightHelperMethod.Size = new Size(433, 24);
            this.chkRightHelperMethod.TabIndex = 26;
            this.chkRightHelperMethod.Text = "Use a helper method for strict equivalence";
            this.chkRightHelperMethod.UseVisualStyleBackColor = true;
            // 
            // chkRight
            // 
            this.chkRight.Location = new Point(12, 677);
            this.chkRight.Name = "chkRight";
            this.chkRight.Size = new Size(126, 24);
            this.chkRight.TabIndex = 25;
            this.chkRight.Text = "Right";
            this.chkRight.UseVisualStyleBackColor = true;
            this.chkRight.CheckedChanged += new System.EventHandler(this.chkRight_CheckedChanged);
            // 
            // chkReplaceHelperMethod
            // 
            this.chkReplaceHelperMethod.Location = new Point(42, 647);
            this.chkReplaceHelperMethod.Name = "chkReplaceHelperMethod";
            this.chkReplaceHelperMethod.Size = new Size(433, 24);
            this.chkReplaceHelperMethod.TabIndex = 24;
            this.chkReplaceHelperMethod.Text = "Use a helper method for strict equivalence";
            this.chkReplaceHelperMethod.UseVisualStyleBackColor = true;
            // 
            // chkReplace
            // 
            this.chkReplace.Location = new Point(12, 622);
            this.chkReplace.Name = "chkReplace";
            this.chkReplace.Size = new Size(126, 24);
            this.chkReplace.TabIndex = 23;
            this.chkReplace.Text = "Replace";
            this.chkReplace.UseVisualStyleBackColor = true;
            this.chkReplace.CheckedChanged += new System.EventHandler(this.chkReplace_CheckedChanged);
            // 
            // lblPadScrolling
            // 
            this.lblPadScrolling.Location = new Point(12, 1028);
            this.lblPadScrolling.Name = "lblPadScrolling";
            this.lblPadScrolling.Size = new Size(402, 20);
            this.lblPadScrolling.TabIndex = 50;
            this.lblPadScrolling.Text = " ";
            this.lblPadScrolling.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chkMidHelperMethod
            // 
            this.chkMidHelperMethod.Location = new Point(42, 592);
            this.chkMidHelperMethod.Name = "chkMidHelperMethod";
            this.chkMidHelperMethod.Size = new Size(433, 24);
            this.chkMidHelperMethod.TabIndex = 21;
            this.chkMidHelperMethod.Text = "Use a helper method for strict equivalence";
            this.chkMidHelperMethod.UseVisualStyleBackColor = true;
            // 
            // chkMid
            // 
            this.chkMid.Location = new Point(12, 567);
            this.chkMid.Name = "chkMid";
            this.chkMid.Size = new Size(126, 24);
            this.chkMid.TabIndex = 20;
            this.chkMid.Text = "Mid";
            this.chkMid.UseVisualStyleBackColor = true;
            this.chkMid.CheckedChanged += new System.EventHandler(this.chkMid_CheckedChanged);
            // 
            // chkLTrimNullCoalescing
            // 
            this.chkLTrimNullCoalescing.Location = new Point(42, 537);
            this.chkLTrimNullCoalescing.Name = "chkLTrimNullCoalescing";
            this.chkLTrimNullCoalescing.Size = new Size(433, 24);
            this.chkLTrimNullCoalescing.TabIndex = 19;
            this.chkLTrimNullCoalescing.Text = "Use null coalescing for strict equivalence";
            this.chkLTrimNullCoalescing.UseVisualStyleBackColor = true;
            // 
            // chkLTrim
            // 
            this.chkLTrim.Location = new Point(12, 512);
            this.chkLTrim.Name = "chkLTrim";
            this.chkLTrim.Size = new Size(126, 24);
            this.chkLTrim.TabIndex = 18;
            this.chkLTrim.Text = "LTrim";
            this.chkLTrim.UseVisualStyleBackColor = true;
            this.chkLTrim.CheckedChanged += new System.EventHandler(this.chkLTrim_CheckedChanged);
            // 
            // chkLenNullCoalescing
            // 
            this.chkLenNullCoalescing.Location = new Point(42, 482);
            this.chkLenNullCoalescing.Name = "chkLenNullCoalescing";
            this.chkLenNullCoalescing.Size = new Size(433, 24);
            this.chkLenNullCoalescing.TabIndex = 17;
            this.chkLenNullCoalescing.Text = "Use null coalescing for strict equivalence";
            this.chkLenNullCoalescing.UseVisualStyleBackColor = true;
            // 
            // chkLen
            // 
            this.chkLen.Location = new Point(12, 457);
            this.chkLen.Name = "chkLen";
            this.chkLen.Size = new Size(126, 24);
            this.chkLen.TabIndex = 16;
            this.chkLen.Text = "Len";
            this.chkLen.UseVisualStyleBackColor = true;
            this.chkLen.CheckedChanged += new System.EventHandler(this.chkLen_CheckedChanged);
            // 
            // label5
            // 
            this.label5.Location = new Point(12, 12);
            this.label5.Name = "label5";
            this.label5.Size = new Size(516, 20);
            this.label5.TabIndex = 0;
            this.label5.Text = "Convert these VB Strings methods to the .NET equivalent:";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chkLeftHelperMethod
            // 
            this.chkLeftHelperMethod.Location = new Point(42, 427);
            this.chkLeftHelperMethod.Name = "chkLeftHelperMethod";
            this.chkLeftHelperMethod.Size = new Size(433, 24);
            this.chkLeftHelperMethod.TabIndex = 15;
            this.chkLeftHelperMethod.Text = "Use a helper method for strict equivalence";
            this.chkLeftHelperMethod.UseVisualStyleBackColor = true;
            // 
            // chkLeft
            // 
            this.chkLeft.Location = new Point(12, 402);
            this.chkLeft.Name = "chkLeft";
            this.chkLeft.Size = new Size(126, 24);
            this.chkLeft.TabIndex = 14;
            this.chkLeft.Text = "Left";
            this.chkLeft.UseVisualStyleBackColor = true;
            this.chkLeft.CheckedChanged += new System.EventHandler(this.chkLeft_CheckedChanged);
            // 
            // chkLCaseNullCoalescing
            // 
            this.chkLCaseNullCoalescing.Location = new Point(42, 372);
            this.chkLCaseNullCoalescing.Name = "chkLCaseNullCoalescing";
            this.chkLCaseNullCoalescing.Size = new Size(433, 24);
            this.chkLCaseNullCoalescing.TabIndex = 13;
            this.chkLCaseNullCoalescing.Text = "Use null coalescing for strict equivalence";
            this.chkLCaseNullCoalescing.UseVisualStyleBackColor = true;
            // 
            // chkInStrRevNullCoalescing
            // 
            this.chkInStrRevNullCoalescing.Location = new Point(42, 292);
            this.chkInStrRevNullCoalescing.Name = "chkInStrRevNullCoalescing";
            this.chkInStrRevNullCoalescing.Size = new Size(433, 24);
            this.chkInStrRevNullCoalescing.TabIndex = 10;
            this.chkInStrRevNullCoalescing.Text = "Use null coalescing for strict equivalence";
            this.chkInStrRevNullCoalescing.UseVisualStyleBackColor = true;
            // 
            // chkInStrNullCoalescing
            // 
            this.chkInStrNullCoalescing.Location = new Point(42, 237);
            this.chkInStrNullCoalescing.Name = "chkInStrNullCoalescing";
            this.chkInStrNullCoalescing.Size = new Size(433, 24);
            this.chkInStrNullCoalescing.TabIndex = 8;
            this.chkInStrNullCoalescing.Text = "Use null coalescing for strict equivalence";
            this.chkInStrNullCoalescing.UseVisualStyleBackColor = true;
            // 
            // chkLCase
            // 
            this.chkLCase.Location = new Point(12, 347);
            this.chkLCase.Name = "chkLCase";
            this.chkLCase.Size = new Size(126, 24);
            this.chkLCase.TabIndex = 12;
            this.chkLCase.Text = "LCase";
            this.chkLCase.UseVisualStyleBackColor = true;
            this.chkLCase.CheckedChanged += new System.EventHandler(this.chkLCase_CheckedChanged);
            // 
            // chkJoin
            // 
            this.chkJoin.Location = new Point(12, 322);
            this.chkJoin.Name = "chkJoin";
            this.chkJoin.Size = new Size(139, 24);
            this.chkJoin.TabIndex = 11;
            this.chkJoin.Text = "Join";
            this.chkJoin.UseVisualStyleBackColor = true;
            // 
            // chkInStrRev
            // 
            this.chkInStrRev.Location = new Point(12, 267);
            this.chkInStrRev.Name = "chkInStrRev";
            this.chkInStrRev.Size = new Size(139, 24);
            this.chkInStrRev.TabIndex = 9;
            this.chkInStrRev.Text = "InStrRev";
            this.chkInStrRev.UseVisualStyleBackColor = true;
            this.chkInStrRev.CheckedChanged += new System.EventHandler(this.chkInStrRev_CheckedChanged);
            // 
            // chkInStr
            // 
            this.chkInStr.Location = new Point(12, 212);
            this.chkInStr.Name = "chkInStr";
            this.chkInStr.Size = new Size(120, 24);
            this.chkInStr.TabIndex = 7;
            this.chkInStr.Text = "InStr";
            this.chkInStr.UseVisualStyleBackColor = true;
            this.chkInStr.CheckedChanged += new System.EventHandler(this.chkInStr_CheckedChanged);
            // 
            // chkGetChar
            // 
            this.chkGetChar.Location = new Point(12, 187);
            this.chkGetChar.Name = "chkGetChar";
            this.chkGetChar.Size = new Size(139, 24);
            this.chkGetChar.TabIndex = 6;
            this.chkGetChar.Text = "GetChar";
            this.chkGetChar.UseVisualStyleBackColor = true;
            // 
            // chkFormatDateTime
            // 
            this.chkFormatDateTime.Location = new Point(12, 137);
            this.chkFormatDateTime.Name = "chkFormatDateTime";
            this.chkFormatDateTime.Size = new Size(208, 24);
            this.chkFormatDateTime.TabIndex = 4;
            this.chkFormatDateTime.Text = "FormatDateTime";
            this.chkFormatDateTime.UseVisualStyleBackColor = true;
            // 
            // chkFormatNumber
            // 
            this.chkFormatNumber.Location = new Point(12, 162);
            this.chkFormatNumber.Name = "chkFormatNumber";
            this.chkFormatNumber.Size = new Size(208, 24);
            this.chkFormatNumber.TabIndex = 5;
            this.chkFormatNumber.Text = "FormatNumber";
            this.chkFormatNumber.UseVisualStyleBackColor = true;
            // 
            // chkFormatCurrency
            // 
            this.chkFormatCurrency.Location = new Point(12, 112);
            this.chkFormatCurrency.Name = "chkFormatCurrency";
            this.chkFormatCurrency.Size = new Size(208, 24);
            this.chkFormatCurrency.TabIndex = 3;
            this.chkFormatCurrency.Text = "FormatCurrency";
            this.chkFormatCurrency.UseVisualStyleBackColor = true;
            // 
            // chkFormat
            // 
            this.chkFormat.Location = new Point(12, 87);
            this.chkFormat.Name = "chkFormat";
            this.chkFormat.Size = new Size(139, 24);
            this.chkFormat.TabIndex = 2;
            this.chkFormat.Text = "Format";
            this.chkFormat.UseVisualStyleBackColor = true;
            // 
            // chkChrW
            // 
            this.chkChrW.Location = new Point(12, 62);
            this.chkChrW.Name = "chkChrW";
            this.chkChrW.Size = new Size(139, 24);
            this.chkChrW.TabIndex = 1;
            this.chkChrW.Text = "ChrW";
            this.chkChrW.UseVisualStyleBackColor = true;
            // 
            // chkAscW
            // 
            this.chkAscW.Location = new Point(12, 37);
            this.chkAscW.Name = "chkAscW";
            this.chkAscW.Size = new Size(139, 24);
            this.chkAscW.TabIndex = 0;
            this.chkAscW.Text = "AscW";
            this.chkAscW.UseVisualStyleBackColor = true;
            // 
            // tabVBDateAndTime
            // 
            this.tabVBDateAndTime.BackColor = SystemColors.Window;
            this.tabVBDateAndTime.BorderStyle = BorderStyle.FixedSingle;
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
            this.tabVBDateAndTime.Location = new Point(4, 32);
            this.tabVBDateAndTime.Name = "tabVBDateAndTime";
            this.tabVBDateAndTime.Padding = new Padding(3);
            this.tabVBDateAndTime.Size = new Size(555, 346);
            this.tabVBDateAndTime.TabIndex = 1;
            this.tabVBDateAndTime.Text = "VisualBasic.DateAndTime";
            // 
            // chkYear
            // 
            this.chkYear.Location = new Point(12, 312);
            this.chkYear.Name = "chkYear";
            this.chkYear.Size = new Size(139, 24);
            this.chkYear.TabIndex = 12;
            this.chkYear.Text = "Year";
            this.chkYear.UseVisualStyleBackColor = true;
            // 
            // chkToday
            // 
            this.chkToday.Location = new Point(12, 287);
            this.chkToday.Name = "chkToday";
            this.chkToday.Size = new Size(139, 24);
            this.chkToday.TabIndex = 11;
            this.chkToday.Text = "Today";
            this.chkToday.UseVisualStyleBackColor = true;
            // 
            // chkSecond
            // 
            this.chkSecond.Location = new Point(12, 262);
            this.chkSecond.Name = "chkSecond";
            this.chkSecond.Size = new Size(139, 24);
            this.chkSecond.TabIndex = 10;
            this.chkSecond.Text = "Second";
            this.chkSecond.UseVisualStyleBackColor = true;
            // 
            // chkNow
            // 
            this.chkNow.Location = new Point(12, 237);
            this.chkNow.Name = "chkNow";
            this.chkNow.Size = new Size(139, 24);
            this.chkNow.TabIndex = 9;
            this.chkNow.Text = "Now";
            this.chkNow.UseVisualStyleBackColor = true;
            // 
            // chkMonth
            // 
            this.chkMonth.Location = new Point(12, 212);
            this.chkMonth.Name = "chkMonth";
            this.chkMonth.Size = new Size(139, 24);
            this.chkMonth.TabIndex = 8;
            this.chkMonth.Text = "Month";
            this.chkMonth.UseVisualStyleBackColor = true;
            // 
            // chkMinute
            // 
            this.chkMinute.Location = new Point(12, 187);
            this.chkMinute.Name = "chkMinute";
            this.chkMinute.Size = new Size(139, 24);
            this.chkMinute.TabIndex = 7;
            this.chkMinute.Text = "Minute";
            this.chkMinute.UseVisualStyleBackColor = true;
            // 
            // chkHour
            // 
            this.chkHour.Location = new Point(12, 162);
            this.chkHour.Name = "chkHour";
            this.chkHour.Size = new Size(139, 24);
            this.chkHour.TabIndex = 6;
            this.chkHour.Text = "Hour";
            this.chkHour.UseVisualStyleBackColor = true;
            // 
            // chkDay
            // 
            this.chkDay.Location = new Point(12, 137);
            this.chkDay.Name = "chkDay";
            this.chkDay.Size = new Size(139, 24);
            this.chkDay.TabIndex = 5;
            this.chkDay.Text = "Day";
            this.chkDay.UseVisualStyleBackColor = true;
            // 
            // chkDateValue
            // 
            this.chkDateValue.Location = new Point(12, 112);
            this.chkDateValue.Name = "chkDateValue";
            this.chkDateValue.Size = new Size(139, 24);
            this.chkDateValue.TabIndex = 4;
            this.chkDateValue.Text = "DateValue";
            this.chkDateValue.UseVisualStyleBackColor = true;
            // 
            // chkDatePart
            // 
            this.chkDatePart.Location = new Point(12, 87);
            this.chkDatePart.Name = "chkDatePart";
            this.chkDatePart.Size = new Size(139, 24);
            this.chkDatePart.TabIndex = 3;
            this.chkDatePart.Text = "DatePart";
            this.chkDatePart.UseVisualStyleBackColor = true;
            // 
            // chkDateDiff
            // 
            this.chkDateDiff.Location = new Point(12, 62);
            this.chkDateDiff.Name = "chkDateDiff";
            this.chkDateDiff.Size = new Size(414, 24);
            this.chkDateDiff.TabIndex = 2;
            this.chkDateDiff.Text = "DateDiff (converts using a helper method)";
            this.chkDateDiff.UseVisualStyleBackColor = true;
            // 
            // chkDateAdd
            // 
            this.chkDateAdd.Location = new Point(12, 37);
            this.chkDateAdd.Name = "chkDateAdd";
            this.chkDateAdd.Size = new Size(139, 24);
            this.chkDateAdd.TabIndex = 1;
            this.chkDateAdd.Text = "DateAdd";
            this.chkDateAdd.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.Location = new Point(12, 12);
            this.label6.Name = "label6";
            this.label6.Size = new Size(533, 20);
            this.label6.TabIndex = 0;
            this.label6.Text = "Convert these VB DateAndTime members to the .NET equivalent:";
            this.label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tabOther
            // 
            this.tabOther.BackColor = SystemColors.Window;
            this.tabOther.BorderStyle = BorderStyle.FixedSingle;
            this.tabOther.Controls.Add(this.optSlashRSlashN);
            this.tabOther.Controls.Add(this.optEnvironmentNewLine);
            this.tabOther.Controls.Add(this.chkConvertVal);
            this.tabOther.Controls.Add(this.chkConvertIsDate);
            this.tabOther.Controls.Add(this.chkConvertIsNumeric);
            this.tabOther.Controls.Add(this.label1);
            this.tabOther.Location = new Point(4, 32);
            this.tabOther.Name = "tabOther";
            this.tabOther.Size = new Size(555, 346);
            this.tabOther.TabIndex = 2;
            this.tabOther.Text = "Other";
            // 
            // optSlashRSlashN
            // 
            this.optSlashRSlashN.Location = new Point(42, 131);
            this.optSlashRSlashN.Name = "optSlashRSlashN";
            this.optSlashRSlashN.Size = new Size(90, 24);
            this.optSlashRSlashN.TabIndex = 4;
            this.optSlashRSlashN.Text = "\\r\\n";
            this.optSlashRSlashN.UseVisualStyleBackColor = true;
            // 
            // optEnvironmentNewLine
            // 
            this.optEnvironmentNewLine.Location = new Point(144, 131);
            this.optEnvironmentNewLine.Name = "optEnvironmentNewLine";
            this.optEnvironmentNewLine.Size = new Size(247, 24);
            this.optEnvironmentNewLine.TabIndex = 5;
            this.optEnvironmentNewLine.Text = "Environment.NewLine";
            this.optEnvironmentNewLine.UseVisualStyleBackColor = true;
            // 
            // chkConvertVal
            // 
            this.chkConvertVal.Location = new Point(12, 62);
            this.chkConvertVal.Name = "chkConvertVal";
            this.chkConvertVal.Size = new Size(379, 24);
            this.chkConvertVal.TabIndex = 2;
            this.chkConvertVal.Text = "Convert VB Val using a helper method";
            this.chkConvertVal.UseVisualStyleBackColor = true;
            // 
            // chkConvertIsDate
            // 
            this.chkConvertIsDate.Location = new Point(12, 37);
            this.chkConvertIsDate.Name = "chkConvertIsDate";
            this.chkConvertIsDate.Size = new Size(398, 24);
            this.chkConvertIsDate.TabIndex = 1;
            this.chkConvertIsDate.Text = "Convert VB IsDate using a helper method";
            this.chkConvertIsDate.UseVisualStyleBackColor = true;
            // 
            // chkConvertIsNumeric
            // 
            this.chkConvertIsNumeric.Location = new Point(12, 12);
            this.chkConvertIsNumeric.Name = "chkConvertIsNumeric";
            this.chkConvertIsNumeric.Size = new Size(431, 24);
            this.chkConvertIsNumeric.TabIndex = 0;
            this.chkConvertIsNumeric.Text = "Convert VB IsNumeric using a helper method";
            this.chkConvertIsNumeric.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new Point(12, 101);
            this.label1.Name = "label1";
            this.label1.Size = new Size(503, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Conversion of Constants.vbCrLf and ControlChars.CrLf:";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // frmVBNamespaceOptions
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(586, 444);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVBNamespaceOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "<set at runtime>";
            this.tabControl1.ResumeLayout(false);
            this.tabVBStrings.ResumeLayout(false);
            this.tabVBDateAndTime.ResumeLayout(false);
            this.tabOther.ResumeLayout(false);
            this.ResumeLayout(false);

    }
    #endregion
}

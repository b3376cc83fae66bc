using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The layout of the snippet colours dialog: one tab per code category, each with the Default,
/// Plain and Custom choices, the colour list (named colours) and a sample in the chosen colour.
/// </summary>
partial class SnippetColorsDialog
{
    public SnippetColorsDialog()
    {
        InitializeComponent();
        ShowStoredColor(SnippetColorItem.KeywordItems, keywordsColorComboBox, keywordsDefaultRadioButton, keywordsPlainRadioButton, keywordsCustomRadioButton);
        ShowStoredColor(SnippetColorItem.TypeItems, typesColorComboBox, typesDefaultRadioButton, typesPlainRadioButton, typesCustomRadioButton);
        ShowStoredColor(SnippetColorItem.CommentItems, thirdColorComboBox, thirdDefaultRadioButton, thirdPlainRadioButton, thirdCustomRadioButton);
        ShowStoredColor(SnippetColorItem.StringLiteralItems, fourthColorComboBox, fourthDefaultRadioButton, fourthPlainRadioButton, fourthCustomRadioButton);
        ShowStoredColor(SnippetColorItem.PreprocessorTermItems, fifthColorComboBox, fifthDefaultRadioButton, fifthPlainRadioButton, fifthCustomRadioButton);
        ShowStoredColor(SnippetColorItem.IncludeFilesOrModuleNames, sixthColorComboBox, sixthDefaultRadioButton, sixthPlainRadioButton, sixthCustomRadioButton);
    }

    /// <summary>
    /// Selects the stored colour in the list (the first colour stays selected when it is not
    /// listed, so Custom always has one) and checks the stored choice, whose handler shows the
    /// sample in it.
    /// </summary>
    private static void ShowStoredColor(SnippetColorItem item, ComboBox colors, RadioButton defaultButton, RadioButton plainButton, RadioButton customButton)
    {
        Color color = _g2669._g2703(item);
        colors.SelectedIndex = 0;
        colors.SelectedItem = color;
        if (_g2669.HasDefaultColor(item))
            defaultButton.Checked = true;
        else if (color.IsEmpty)
            plainButton.Checked = true;
        else
            customButton.Checked = true;
    }

    private void SnippetColorsDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        App.ShowHelp("snippet-syntax-coloring");
        e.Cancel = true;
    }

    private void InitializeComponent()
    {
        okButton = new Button();
        cancelButton = new Button();
        tabControl = new TabControl();
        keywordsTabPage = new TabPage();
        keywordsSampleLabel = new Label();
        keywordsColorComboBox = new ComboBox();
        keywordsCustomRadioButton = new RadioButton();
        keywordsPlainRadioButton = new RadioButton();
        keywordsDefaultRadioButton = new RadioButton();
        typesTabPage = new TabPage();
        typesSampleLabel = new Label();
        typesColorComboBox = new ComboBox();
        typesCustomRadioButton = new RadioButton();
        typesPlainRadioButton = new RadioButton();
        typesDefaultRadioButton = new RadioButton();
        thirdTabPage = new TabPage();
        thirdSampleLabel = new Label();
        thirdColorComboBox = new ComboBox();
        thirdCustomRadioButton = new RadioButton();
        thirdPlainRadioButton = new RadioButton();
        thirdDefaultRadioButton = new RadioButton();
        fourthTabPage = new TabPage();
        fourthSampleLabel = new Label();
        fourthColorComboBox = new ComboBox();
        fourthCustomRadioButton = new RadioButton();
        fourthPlainRadioButton = new RadioButton();
        fourthDefaultRadioButton = new RadioButton();
        fifthTabPage = new TabPage();
        fifthSampleLabel = new Label();
        fifthColorComboBox = new ComboBox();
        fifthCustomRadioButton = new RadioButton();
        fifthPlainRadioButton = new RadioButton();
        fifthDefaultRadioButton = new RadioButton();
        sixthTabPage = new TabPage();
        sixthSampleLabel = new Label();
        sixthColorComboBox = new ComboBox();
        sixthCustomRadioButton = new RadioButton();
        sixthPlainRadioButton = new RadioButton();
        sixthDefaultRadioButton = new RadioButton();
        tabControl.SuspendLayout();
        SuspendLayout();

        LayOutTab(keywordsTabPage, "Keywords", keywordsDefaultRadioButton, keywordsPlainRadioButton, keywordsCustomRadioButton, keywordsColorComboBox, keywordsSampleLabel, "Public Sub Main()");
        keywordsDefaultRadioButton.CheckedChanged += KeywordsDefaultRadioButton_CheckedChanged;
        keywordsPlainRadioButton.CheckedChanged += KeywordsPlainRadioButton_CheckedChanged;
        keywordsCustomRadioButton.CheckedChanged += KeywordsCustomRadioButton_CheckedChanged;
        keywordsColorComboBox.SelectedIndexChanged += KeywordsColorComboBox_SelectedIndexChanged;

        LayOutTab(typesTabPage, "Types", typesDefaultRadioButton, typesPlainRadioButton, typesCustomRadioButton, typesColorComboBox, typesSampleLabel, "Integer, String, Object");
        typesDefaultRadioButton.CheckedChanged += TypesDefaultRadioButton_CheckedChanged;
        typesPlainRadioButton.CheckedChanged += TypesPlainRadioButton_CheckedChanged;
        typesCustomRadioButton.CheckedChanged += TypesCustomRadioButton_CheckedChanged;
        typesColorComboBox.SelectedIndexChanged += TypesColorComboBox_SelectedIndexChanged;

        LayOutTab(thirdTabPage, "Comments", thirdDefaultRadioButton, thirdPlainRadioButton, thirdCustomRadioButton, thirdColorComboBox, thirdSampleLabel, "' A comment");
        thirdDefaultRadioButton.CheckedChanged += ThirdDefaultRadioButton_CheckedChanged;
        thirdPlainRadioButton.CheckedChanged += ThirdPlainRadioButton_CheckedChanged;
        thirdCustomRadioButton.CheckedChanged += ThirdCustomRadioButton_CheckedChanged;
        thirdColorComboBox.SelectedIndexChanged += ThirdColorComboBox_SelectedIndexChanged;

        LayOutTab(fourthTabPage, "String Literals", fourthDefaultRadioButton, fourthPlainRadioButton, fourthCustomRadioButton, fourthColorComboBox, fourthSampleLabel, "\"Hello World\"");
        fourthDefaultRadioButton.CheckedChanged += FourthDefaultRadioButton_CheckedChanged;
        fourthPlainRadioButton.CheckedChanged += FourthPlainRadioButton_CheckedChanged;
        fourthCustomRadioButton.CheckedChanged += FourthCustomRadioButton_CheckedChanged;
        fourthColorComboBox.SelectedIndexChanged += FourthColorComboBox_SelectedIndexChanged;

        LayOutTab(fifthTabPage, "Preprocessor", fifthDefaultRadioButton, fifthPlainRadioButton, fifthCustomRadioButton, fifthColorComboBox, fifthSampleLabel, "#If DEBUG Then");
        fifthDefaultRadioButton.CheckedChanged += FifthDefaultRadioButton_CheckedChanged;
        fifthPlainRadioButton.CheckedChanged += FifthPlainRadioButton_CheckedChanged;
        fifthCustomRadioButton.CheckedChanged += FifthCustomRadioButton_CheckedChanged;
        fifthColorComboBox.SelectedIndexChanged += FifthColorComboBox_SelectedIndexChanged;

        LayOutTab(sixthTabPage, "Module Names", sixthDefaultRadioButton, sixthPlainRadioButton, sixthCustomRadioButton, sixthColorComboBox, sixthSampleLabel, "Microsoft.VisualBasic");
        sixthDefaultRadioButton.CheckedChanged += SixthDefaultRadioButton_CheckedChanged;
        sixthPlainRadioButton.CheckedChanged += SixthPlainRadioButton_CheckedChanged;
        sixthCustomRadioButton.CheckedChanged += SixthCustomRadioButton_CheckedChanged;
        sixthColorComboBox.SelectedIndexChanged += SixthColorComboBox_SelectedIndexChanged;

        tabControl.Controls.AddRange(new Control[] { keywordsTabPage, typesTabPage, thirdTabPage, fourthTabPage, fifthTabPage, sixthTabPage });
        tabControl.Location = new Point(12, 12);
        tabControl.Size = new Size(556, 230);
        //
        // okButton
        //
        okButton.Location = new Point(392, 252);
        okButton.Size = new Size(85, 28);
        okButton.Text = "OK";
        okButton.Click += OkButton_Click;
        //
        // cancelButton
        //
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(483, 252);
        cancelButton.Size = new Size(85, 28);
        cancelButton.Text = "Cancel";
        cancelButton.Click += CancelButton_Click;
        //
        // SnippetColorsDialog
        //
        AcceptButton = okButton;
        CancelButton = cancelButton;
        ClientSize = new Size(580, 292);
        Controls.Add(tabControl);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        HelpButton = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SnippetColorsDialog";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Snippet Syntax Coloring";
        HelpButtonClicked += SnippetColorsDialog_HelpButtonClicked;
        tabControl.ResumeLayout(false);
        ResumeLayout(false);
    }

    /// <summary>Places one category's choices, colour list (the named, opaque colours) and sample on its tab.</summary>
    private static void LayOutTab(TabPage page, string title, RadioButton defaultButton, RadioButton plainButton, RadioButton customButton, ComboBox colors, Label sample, string sampleText)
    {
        page.Text = title;
        defaultButton.Text = "Default";
        defaultButton.Location = new Point(16, 16);
        defaultButton.Size = new Size(120, 24);
        plainButton.Text = "Plain (no color)";
        plainButton.Location = new Point(16, 44);
        plainButton.Size = new Size(160, 24);
        customButton.Text = "Custom:";
        customButton.Location = new Point(16, 72);
        customButton.Size = new Size(90, 24);
        colors.DropDownStyle = ComboBoxStyle.DropDownList;
        colors.Location = new Point(110, 72);
        colors.Size = new Size(200, 24);
        colors.FormattingEnabled = true;
        colors.Format += (s, e) => e.Value = ((Color)e.ListItem).Name;
        foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
        {
            Color color = Color.FromKnownColor(known);
            if (!color.IsSystemColor && color.A == 255)
                colors.Items.Add(color);
        }
        // Setting SelectedItem to a colour the list lacks (plain text's Color.Empty) keeps the
        // selection on .NET, which the tabs' handlers rely on; Mono clears it, so the last
        // selection is put back before those handlers run.
        int lastIndex = 0;
        colors.SelectedIndexChanged += (s, e) =>
        {
            if (colors.SelectedIndex < 0)
                colors.SelectedIndex = lastIndex;
            else
                lastIndex = colors.SelectedIndex;
        };
        sample.Text = sampleText;
        sample.Font = new Font(FontFamily.GenericMonospace, 12f);
        sample.BorderStyle = BorderStyle.FixedSingle;
        sample.BackColor = SystemColors.Window;
        sample.Location = new Point(16, 120);
        sample.Size = new Size(516, 60);
        sample.TextAlign = ContentAlignment.MiddleCenter;
        page.Controls.AddRange(new Control[] { defaultButton, plainButton, customButton, colors, sample });
    }
}

partial class SnippetColorsDialog : BaseForm
{
    private System.ComponentModel.Container components = null;

    private System.Windows.Forms.Button okButton;

    private System.Windows.Forms.Button cancelButton;

    /// <summary>
    /// Holds six tab pages, one per snippet color category, and each page has the same controls: a
    /// sample label, a color combo box, and three radio buttons for default, plain and custom.
    /// </summary>
    private System.Windows.Forms.TabControl tabControl;

    /// <summary>
    /// Keywords tab. OkButton_Click writes its choice for SnippetColorItem.KeywordItems, except
    /// that the default branch passes the Module1.aco value cast to SnippetColorItem.
    /// </summary>
    private System.Windows.Forms.TabPage keywordsTabPage;

    /// <summary>
    /// Preview text whose ForeColor shows the color that the checked option would give.
    /// </summary>
    private System.Windows.Forms.Label keywordsSampleLabel;

    /// <summary>
    /// Wherever its items are read, they are unboxed to System.Drawing.Color. It must hold only
    /// Color values and have a selection whenever custom is checked.
    /// </summary>
    private System.Windows.Forms.ComboBox keywordsColorComboBox;

    /// <summary>
    /// Checking custom enables the combo box. Each of the three radio buttons calls
    /// UpdateKeywordsTab from its CheckedChanged handler.
    /// </summary>
    private System.Windows.Forms.RadioButton keywordsCustomRadioButton;

    private System.Windows.Forms.RadioButton keywordsPlainRadioButton;

    private System.Windows.Forms.RadioButton keywordsDefaultRadioButton;

    /// <summary>
    /// Types tab, which OkButton_Click and UpdateTypesTab tie to SnippetColorItem.TypeItems.
    /// </summary>
    private System.Windows.Forms.TabPage typesTabPage;

    private System.Windows.Forms.Label typesSampleLabel;

    private System.Windows.Forms.ComboBox typesColorComboBox;

    private System.Windows.Forms.RadioButton typesCustomRadioButton;

    private System.Windows.Forms.RadioButton typesPlainRadioButton;

    private System.Windows.Forms.RadioButton typesDefaultRadioButton;

    /// <summary>
    /// Tab whose controls map to SnippetColorItem.CommentItems.
    /// </summary>
    private System.Windows.Forms.TabPage thirdTabPage;

    private System.Windows.Forms.Label thirdSampleLabel;

    private System.Windows.Forms.ComboBox thirdColorComboBox;

    private System.Windows.Forms.RadioButton thirdCustomRadioButton;

    private System.Windows.Forms.RadioButton thirdPlainRadioButton;

    private System.Windows.Forms.RadioButton thirdDefaultRadioButton;

    /// <summary>
    /// Tab whose controls map to SnippetColorItem.StringLiteralItems.
    /// </summary>
    private System.Windows.Forms.TabPage fourthTabPage;

    private System.Windows.Forms.Label fourthSampleLabel;

    private System.Windows.Forms.ComboBox fourthColorComboBox;

    private System.Windows.Forms.RadioButton fourthCustomRadioButton;

    private System.Windows.Forms.RadioButton fourthPlainRadioButton;

    private System.Windows.Forms.RadioButton fourthDefaultRadioButton;

    /// <summary>
    /// Tab whose controls map to SnippetColorItem.PreprocessorTermItems.
    /// </summary>
    private System.Windows.Forms.TabPage fifthTabPage;

    private System.Windows.Forms.Label fifthSampleLabel;

    private System.Windows.Forms.ComboBox fifthColorComboBox;

    private System.Windows.Forms.RadioButton fifthCustomRadioButton;

    private System.Windows.Forms.RadioButton fifthPlainRadioButton;

    private System.Windows.Forms.RadioButton fifthDefaultRadioButton;

    /// <summary>
    /// Tab whose controls map to SnippetColorItem.IncludeFilesOrModuleNames.
    /// </summary>
    private System.Windows.Forms.TabPage sixthTabPage;

    private System.Windows.Forms.Label sixthSampleLabel;

    private System.Windows.Forms.ComboBox sixthColorComboBox;

    private System.Windows.Forms.RadioButton sixthCustomRadioButton;

    private System.Windows.Forms.RadioButton sixthPlainRadioButton;

    private System.Windows.Forms.RadioButton sixthDefaultRadioButton;

    /// <summary>
    /// Closes the form without writing any setting, so choices made on any tab are dropped.
    /// DialogResult is never set to OK here, so a caller can tell this path from OkButton_Click.
    /// </summary>
    private void CancelButton_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Handles the six categories in a fixed order, each with the same three-way choice. Default
    /// removes that category's stored coding through UserSettingsV2.RemoveSnippetColorCoding. Plain
    /// stores default(Color), which is Color.Empty, through a _g2669 method. Custom stores the
    /// combo box's selected Color through that same method. If none of a group's radio buttons is
    /// checked, that category is left unchanged. Settings are written one category at a time, so an
    /// exception in a later group leaves the earlier categories already changed.
    /// </summary>
    private void OkButton_Click(object sender, System.EventArgs e)
    {
        if (keywordsDefaultRadioButton.Checked)
        {
            InstantCSharp.UserSettingsV2.RemoveSnippetColorCoding((SnippetColorItem)Module1.aco);
        }
        else if (keywordsPlainRadioButton.Checked)
        {
            _g2669.Copyright_LorriVik_g2706(SnippetColorItem.KeywordItems, default(System.Drawing.Color));
        }
        else if (keywordsCustomRadioButton.Checked)
        {
            // Unboxing SelectedItem to Color throws if the combo box has no selection. This is why
            // custom needs a chosen item before OK is pressed.
            _g2669.Copyright_LorriVik_g2706(SnippetColorItem.KeywordItems, (System.Drawing.Color)keywordsColorComboBox.SelectedItem);
        }

        // Second category. Its branches mirror the first, with TypeItems as the target.
        if (typesDefaultRadioButton.Checked)
        {
            InstantCSharp.UserSettingsV2.RemoveSnippetColorCoding(SnippetColorItem.TypeItems);
        }
        else if (typesPlainRadioButton.Checked)
        {
            _g2669.Copyright_LorriVik_g2706(SnippetColorItem.TypeItems, default(System.Drawing.Color));
        }
        else if (typesCustomRadioButton.Checked)
        {
            _g2669.Copyright_LorriVik_g2706(SnippetColorItem.TypeItems, (System.Drawing.Color)typesColorComboBox.SelectedItem);
        }

        if (thirdDefaultRadioButton.Checked)
        {
            InstantCSharp.UserSettingsV2.RemoveSnippetColorCoding(SnippetColorItem.CommentItems);
        }
        else if (thirdPlainRadioButton.Checked)
        {
            _g2669.Copyright_LorriVik_g2706(SnippetColorItem.CommentItems, default(System.Drawing.Color));
        }
        else if (thirdCustomRadioButton.Checked)
        {
            _g2669.Copyright_LorriVik_g2706(SnippetColorItem.CommentItems, (System.Drawing.Color)thirdColorComboBox.SelectedItem);
        }

        if (fourthDefaultRadioButton.Checked)
        {
            InstantCSharp.UserSettingsV2.RemoveSnippetColorCoding(SnippetColorItem.StringLiteralItems);
        }
        else if (fourthPlainRadioButton.Checked)
        {
            _g2669.Copyright_LorriVik_g2706(SnippetColorItem.StringLiteralItems, default(System.Drawing.Color));
        }
        else if (fourthCustomRadioButton.Checked)
        {
            _g2669.Copyright_LorriVik_g2706(SnippetColorItem.StringLiteralItems, (System.Drawing.Color)fourthColorComboBox.SelectedItem);
        }

        if (fifthDefaultRadioButton.Checked)
        {
            InstantCSharp.UserSettingsV2.RemoveSnippetColorCoding(SnippetColorItem.PreprocessorTermItems);
        }
        else if (fifthPlainRadioButton.Checked)
        {
            _g2669.Copyright_LorriVik_g2706(SnippetColorItem.PreprocessorTermItems, default(System.Drawing.Color));
        }
        else if (fifthCustomRadioButton.Checked)
        {
            _g2669.Copyright_LorriVik_g2706(SnippetColorItem.PreprocessorTermItems, (System.Drawing.Color)fifthColorComboBox.SelectedItem);
        }

        // Last category. After it, every group's choice has been applied.
        if (sixthDefaultRadioButton.Checked)
        {
            InstantCSharp.UserSettingsV2.RemoveSnippetColorCoding(SnippetColorItem.IncludeFilesOrModuleNames);
        }
        else if (sixthPlainRadioButton.Checked)
        {
            _g2669.Copyright_LorriVik_g2706(SnippetColorItem.IncludeFilesOrModuleNames, default(System.Drawing.Color));
        }
        else if (sixthCustomRadioButton.Checked)
        {
            _g2669.Copyright_LorriVik_g2706(SnippetColorItem.IncludeFilesOrModuleNames, (System.Drawing.Color)sixthColorComboBox.SelectedItem);
        }

        // DialogResult is set before Close, so a caller of ShowDialog receives OK and knows the
        // settings were written.
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
    }

    /// <summary>
    /// All three radio handlers of a tab call one refresh method. CheckedChanged fires both for the
    /// button losing its check and for the one gaining it. The refresh reads only the current
    /// Checked states, so running it twice per switch gives the same result.
    /// </summary>
    private void KeywordsCustomRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateKeywordsTab();
    }

    private void KeywordsPlainRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateKeywordsTab();
    }

    private void KeywordsDefaultRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateKeywordsTab();
    }

    /// <summary>
    /// Previews the picked color. This handler also fires when UpdateKeywordsTab assigns
    /// SelectedItem and the index changes, which happens before that method sets the label itself.
    /// </summary>
    private void KeywordsColorComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        keywordsSampleLabel.ForeColor = (System.Drawing.Color)keywordsColorComboBox.SelectedItem;
    }

    /// <summary>
    /// Keeps the keywords tab's combo box and preview in step with the checked radio button. The
    /// combo box is enabled only for custom. Custom preselects the combo box with the color that
    /// _g2703 returns for the Module1.acp value cast to SnippetColorItem. The label is set
    /// afterwards, so the color it finally shows comes from _g2703 for KeywordItems, not from the
    /// SelectedIndexChanged handler. Default previews that same _g2703 color.
    /// </summary>
    private void UpdateKeywordsTab()
    {
        keywordsColorComboBox.Enabled = keywordsCustomRadioButton.Checked;
        if (keywordsCustomRadioButton.Checked)
        {
            keywordsColorComboBox.SelectedItem = _g2669._g2703((SnippetColorItem)Module1.acp);
            keywordsSampleLabel.ForeColor = _g2669._g2703(SnippetColorItem.KeywordItems);
        }
        else if (keywordsDefaultRadioButton.Checked)
        {
            keywordsSampleLabel.ForeColor = _g2669._g2703(SnippetColorItem.KeywordItems);
        }
        else if (keywordsPlainRadioButton.Checked)
        {
            // Color.Empty makes a WinForms control take its ForeColor from its parent, so the
            // sample looks like plain, uncolored text.
            keywordsSampleLabel.ForeColor = default(System.Drawing.Color);
        }
    }

    /// <summary>
    /// Like the keyword handlers, each types radio button triggers a full refresh of the tab.
    /// </summary>
    private void TypesCustomRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateTypesTab();
    }

    private void TypesPlainRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateTypesTab();
    }

    private void TypesDefaultRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateTypesTab();
    }

    /// <summary>
    /// Previews the picked type color, and also runs when UpdateTypesTab preselects an item.
    /// </summary>
    private void TypesColorComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        typesSampleLabel.ForeColor = (System.Drawing.Color)typesColorComboBox.SelectedItem;
    }

    /// <summary>
    /// Same steps as UpdateKeywordsTab. It preselects using the Module1.acq value and previews
    /// _g2703 for TypeItems. The combo box is enabled only while custom is checked.
    /// </summary>
    private void UpdateTypesTab()
    {
        typesColorComboBox.Enabled = typesCustomRadioButton.Checked;
        if (typesCustomRadioButton.Checked)
        {
            typesColorComboBox.SelectedItem = _g2669._g2703((SnippetColorItem)Module1.acq);
            typesSampleLabel.ForeColor = _g2669._g2703(SnippetColorItem.TypeItems);
        }
        else if (typesDefaultRadioButton.Checked)
        {
            typesSampleLabel.ForeColor = _g2669._g2703(SnippetColorItem.TypeItems);
        }
        else if (typesPlainRadioButton.Checked)
        {
            typesSampleLabel.ForeColor = default(System.Drawing.Color);
        }
    }

    private void ThirdCustomRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateThirdTab();
    }

    private void ThirdPlainRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateThirdTab();
    }

    private void ThirdDefaultRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateThirdTab();
    }

    /// <summary>
    /// Live preview for the CommentItems tab. The cast fails if SelectedItem is null.
    /// </summary>
    private void ThirdColorComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        thirdSampleLabel.ForeColor = (System.Drawing.Color)thirdColorComboBox.SelectedItem;
    }

    /// <summary>
    /// Same steps as UpdateKeywordsTab. It preselects from Module1.acr, and for default and custom
    /// it previews the CommentItems color.
    /// </summary>
    private void UpdateThirdTab()
    {
        thirdColorComboBox.Enabled = thirdCustomRadioButton.Checked;
        if (thirdCustomRadioButton.Checked)
        {
            thirdColorComboBox.SelectedItem = _g2669._g2703((SnippetColorItem)Module1.acr);
            thirdSampleLabel.ForeColor = _g2669._g2703(SnippetColorItem.CommentItems);
        }
        else if (thirdDefaultRadioButton.Checked)
        {
            thirdSampleLabel.ForeColor = _g2669._g2703(SnippetColorItem.CommentItems);
        }
        else if (thirdPlainRadioButton.Checked)
        {
            // Empty color lets the label inherit its parent's ForeColor.
            thirdSampleLabel.ForeColor = default(System.Drawing.Color);
        }
    }

    private void FourthCustomRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateFourthTab();
    }

    private void FourthPlainRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateFourthTab();
    }

    private void FourthDefaultRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateFourthTab();
    }

    /// <summary>
    /// Live preview for the StringLiteralItems tab.
    /// </summary>
    private void FourthColorComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        fourthSampleLabel.ForeColor = (System.Drawing.Color)fourthColorComboBox.SelectedItem;
    }

    /// <summary>
    /// Same steps as UpdateKeywordsTab. It preselects from Module1.acs and previews the
    /// StringLiteralItems color, and the label assignment comes last so it wins over the combo
    /// handler.
    /// </summary>
    private void UpdateFourthTab()
    {
        fourthColorComboBox.Enabled = fourthCustomRadioButton.Checked;
        if (fourthCustomRadioButton.Checked)
        {
            fourthColorComboBox.SelectedItem = _g2669._g2703((SnippetColorItem)Module1.acs);
            fourthSampleLabel.ForeColor = _g2669._g2703(SnippetColorItem.StringLiteralItems);
        }
        else if (fourthDefaultRadioButton.Checked)
        {
            fourthSampleLabel.ForeColor = _g2669._g2703(SnippetColorItem.StringLiteralItems);
        }
        else if (fourthPlainRadioButton.Checked)
        {
            fourthSampleLabel.ForeColor = default(System.Drawing.Color);
        }
    }

    private void FifthCustomRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateFifthTab();
    }

    private void FifthPlainRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateFifthTab();
    }

    private void FifthDefaultRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateFifthTab();
    }

    /// <summary>
    /// Live preview for the PreprocessorTermItems tab.
    /// </summary>
    private void FifthColorComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        fifthSampleLabel.ForeColor = (System.Drawing.Color)fifthColorComboBox.SelectedItem;
    }

    /// <summary>
    /// Same steps as UpdateKeywordsTab. It preselects from Module1.act and previews the
    /// PreprocessorTermItems color, and plain clears the preview to the inherited color.
    /// </summary>
    private void UpdateFifthTab()
    {
        fifthColorComboBox.Enabled = fifthCustomRadioButton.Checked;
        if (fifthCustomRadioButton.Checked)
        {
            fifthColorComboBox.SelectedItem = _g2669._g2703((SnippetColorItem)Module1.act);
            fifthSampleLabel.ForeColor = _g2669._g2703(SnippetColorItem.PreprocessorTermItems);
        }
        else if (fifthDefaultRadioButton.Checked)
        {
            fifthSampleLabel.ForeColor = _g2669._g2703(SnippetColorItem.PreprocessorTermItems);
        }
        else if (fifthPlainRadioButton.Checked)
        {
            fifthSampleLabel.ForeColor = default(System.Drawing.Color);
        }
    }

    private void SixthCustomRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateSixthTab();
    }

    private void SixthPlainRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateSixthTab();
    }

    private void SixthDefaultRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateSixthTab();
    }

    /// <summary>
    /// Live preview for the IncludeFilesOrModuleNames tab.
    /// </summary>
    private void SixthColorComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        sixthSampleLabel.ForeColor = (System.Drawing.Color)sixthColorComboBox.SelectedItem;
    }

    /// <summary>
    /// Same steps as UpdateKeywordsTab. It preselects from Module1.acu and previews the
    /// IncludeFilesOrModuleNames color, and the combo box is disabled unless custom is checked.
    /// </summary>
    private void UpdateSixthTab()
    {
        sixthColorComboBox.Enabled = sixthCustomRadioButton.Checked;
        if (sixthCustomRadioButton.Checked)
        {
            sixthColorComboBox.SelectedItem = _g2669._g2703((SnippetColorItem)Module1.acu);
            sixthSampleLabel.ForeColor = _g2669._g2703(SnippetColorItem.IncludeFilesOrModuleNames);
        }
        else if (sixthDefaultRadioButton.Checked)
        {
            sixthSampleLabel.ForeColor = _g2669._g2703(SnippetColorItem.IncludeFilesOrModuleNames);
        }
        else if (sixthPlainRadioButton.Checked)
        {
            sixthSampleLabel.ForeColor = default(System.Drawing.Color);
        }
    }

    /// <summary>
    /// Managed components are released only when disposing is true, and the null check covers a
    /// form whose components container was never created. base.Dispose runs in both cases, so
    /// BaseForm and the form's child controls are still disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }
}

/*
 * Copies the checkbox, radio-button and numeric-field states of the settings dialog into the
 * Options.General, Options.Conversion and Options.Fields groups when Save is pressed. While the
 * user edits, it keeps one preview text box per tab up to date. Each change handler calls its
 * group's regeneration method, which passes the live control states (not the stored Options) to an
 * Options sample builder and puts the returned string into that group's preview box. Each
 * regeneration method first checks one readonly bool guard and returns early when it is true.
 * Master checkboxes enable or disable their dependent controls before the preview is rebuilt, and
 * disabled controls still keep their Checked or Value state.
 */
using System;
using System.Windows.Forms;

namespace QuataVan_to_CSConverter
{
	internal partial class ConversionSettings : BaseForm
	{
		/// <summary>
		/// Writes all control states to Options in one pass, straight from the controls, so a
		/// disabled dependent control still supplies its last state unless a line says otherwise.
		/// NumericUpDown.Value is a decimal, and each (int) cast truncates toward zero: 12.7
		/// becomes 12.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
            Options.General.ConditionalExpressionLineLength = (int)numConditionalExpressionLineLen.Value;
			// Only optToForLoop is read, so ToForLoop is false whenever optToWhileLoop or neither
			// radio is selected.
			Options.General.ToForLoop = optToForLoop.Checked;

			// Literals And Namespaces
			Options.Conversion.FileScopedNamespaces = optFileScopedNamespaces.Checked;
			Options.Conversion.IntegerEnumConversion = chkIntEnumImplConv.Checked;
			Options.Conversion.SelectCaseEnumTypeMemberAccess = chkSelectCaseEnum.Checked;
			Options.Conversion.LiteralsExtra = chkLiteralsExtra.Checked;
			Options.Conversion.LiteralsOption = chkLiteralsOption.Checked;
			// The sub-option is saved as true only when its parent is also checked. With
			// chkLiteralsOption cleared, LiteralsSubOption becomes false even if
			// chkLiteralsSubOption is still ticked.
			Options.Conversion.LiteralsSubOption = Options.Conversion.LiteralsOption && chkLiteralsSubOption.Checked;
			// END Literals And Namespaces

			// Constructs
			Options.Conversion.FullIIFConversion = chkIIFFullConversion.Checked;
			Options.Conversion.IIFFunctions = chkIIFFuncs.Checked;
			Options.Conversion.OverflowCheckingIIFConversion = chkIIFOverflowChecking.Checked;
			Options.Conversion.NullCheckingIIFConversion = chkIIFNullChecking.Checked;
			Options.Conversion.NoBracesForIIFConversion = chkNoBraces.Checked;
			Options.Conversion.LabelsDisplayedOnOwnLine = chkLabelsOwnLine.Checked;
			Options.Conversion.ExtraParenthesesForIIFFunctions = chkIIFExtraParentheses.Checked;
			// END Constructs

			// XmlDocTag
			Options.General.XmlDocTag = chkXmlDocTag.Checked;
			// optXmlDocTagTextKeep is not read; the setting is true only when the convert radio is
			// selected.
			Options.General.XmlDocTagGuide = optXmlDocTagTextConvert.Checked;
			// In restricted mode these three one-line XML doc settings are not written, so Options
			// keeps its earlier values and the checkbox states on the form are dropped.
			if (!App.RestrictedMode)
			{
				Options.General.OneLineXmlDocComment = chkOneLineXmlDocCommentField.Checked;
				Options.General.OneLineXmlDocCommentTag = chkOneLineXmlDocCommentTag.Checked;
				Options.General.SingleLineXmlDocCommentSummaryTags = chkSingleLineXmlDocCommentSummaryTags.Checked;
			}
			Options.General.XmlDocTagValue = (int)numXmlDocTag.Value;
			Options.General.XmlDocPanelValue = (int)numXmlDocPanel.Value;
			// Stored as a bool that is true only when optXmlDocPanelSecond is selected;
			// optXmlDocPanelFirst is not read.
			Options.General.XmlDocPanelOption = optXmlDocPanelSecond.Checked;
			// END XmlDocTag

			// Comments
			Options.General.ProcessRemComments = chkRemComments.Checked;
			Options.General.ProcessRemDocumentationComments = chkRemDocumentationComments.Checked;
			Options.General.RemCommentsOption = chkRemOption.Checked;
			Options.General.RemCommentsSubOption = chkRemSubOption.Checked;
			Options.General.RemCommentsSecondValue = (int)numRemSecond.Value;
			Options.General.RemCommentsFirstValue = (int)numRemFirst.Value;
			// END Comments

			// Leading Comments
			Options.General.ProcessRemLeadingApos = chkRemLeadingApos.Checked;
			Options.General.LeadingSingleLeadingApos = chkLeadingSingleLeadingApos.Checked;
			Options.General.LeadingMultilineComments = chkLeadingMultilineComments.Checked;
			Options.General.LeadingOneLineComments = chkLeadingOneLineComments.Checked;
			Options.General.LeadingCommentsSecondValue = (int)numLeadingSecond.Value;
			Options.General.LeadingCommentsFirstValue = (int)numLeadingFirst.Value;
			// END Leading Comments

			Options.General.ObjectStatic = chkObjectStatic.Checked;
			// As with the panel radios, only the widest radio is read; the narrow choice is stored
			// as false.
			Options.General.ObjectStaticWidest = optObjectStaticWidest.Checked;
			Options.General.ObjectComparisonValue = (int)numObject.Value;

			// Fields
			Options.Fields.FieldInit = chkFldInit.Checked;
			Options.Fields.FieldInitByMethodOnly = chkFldInitByMethodOnly.Checked;
			// END Fields

			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Closes without writing to Options, so all edits made on the form are discarded.
		/// </summary>
		private void btnCloseSaveSettings_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// ////////////////////////////////////////////////// Literals and Namespaces
		/// </summary>
		private void GenerateRegenerateOutputSample_usingBtnSave() // Literals and Namespace
		{
			// When this guard is true the literals preview is left as it is. Because the flag is
			// readonly, its value is fixed once construction ends, so it blocks this preview for
			// the form's whole lifetime or not at all.
			if (RegenerateOutputSample_usingBtnSave)
				return;

            // The five states are passed by position, so their order must match the builder's
            // parameters. chkLiteralsExtra is not an argument, and the sub-option is passed even
            // while its parent is unchecked.
            txtOutputSample.Text = Options.Conversion.IntegerEnumsAndSelectCases(chkIntEnumImplConv.Checked,
                                                                optFileScopedNamespaces.Checked,
                                                                chkSelectCaseEnum.Checked,
                                                                chkLiteralsOption.Checked,
                                                                chkLiteralsSubOption.Checked);
		}

		private void OptFileScopedNamespaces_CheckedChanged(object sender, EventArgs e)
		{
			// Moving the selection between the two namespace radios raises CheckedChanged on both,
			// once for the radio losing the check and once for the one gaining it. Acting only
			// when Checked is true rebuilds the preview once per switch instead of twice.
			if (optFileScopedNamespaces.Checked)
				GenerateRegenerateOutputSample_usingBtnSave();
		}

		private void OptBlockScopeNamespaces_CheckedChanged(object sender, EventArgs e)
		{
			if (optBlockScopeNamespaces.Checked)
				GenerateRegenerateOutputSample_usingBtnSave();
		}

		private void ChkIntEnumImplConv_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingBtnSave();
		}

		private void ChkLiteralsOption_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingBtnSave();
			// Enabled is set after the preview is rebuilt. The preview reads only Checked, so this
			// order does not change its text.
			chkLiteralsSubOption.Enabled = chkLiteralsOption.Checked;
		}

		private void ChkSelectCaseEnum_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingBtnSave();
		}

		private void ChkLiteralsSubOption_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingBtnSave();
		}

		/// <summary>
		/// WinForms raises Load once, before the form is first shown, so LoadSettings runs before
		/// the user can edit anything.
		/// </summary>
		private void ConversionSettings_Load(object sender, EventArgs e)
		{
			LoadSettings();
		}

		/// <summary>
		/// ////////////////////////////////////////////////// Constructs
		/// </summary>
		private void GenerateRegenerateOutputSample_usingChkIIFExtraParentheses()
		{
			// This preview uses a different guard flag from the literals preview, so each preview
			// can be suppressed on its own.
			if (RegenerateOutputSample_usingOptToForLoop)
				return;

            // Seven bools are passed by position to the constructs sample builder. Any one toggle
            // rebuilds the whole sample from all seven current states.
            txtIIFOutputSample.Text = Options.Conversion.ConditionalExpressionEvaluation

                (chkIIFFullConversion.Checked,
                 chkIIFFuncs.Checked,
                 chkIIFOverflowChecking.Checked,
                 chkIIFNullChecking.Checked,
                 chkIIFExtraParentheses.Checked,
                 chkNoBraces.Checked,
                 chkLabelsOwnLine.Checked);
		}

		private void ChkIIFNullChecking_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingChkIIFExtraParentheses();
		}

		private void ChkIIFExtraParentheses_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingChkIIFExtraParentheses();
		}

		private void ChkNoBraces_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingChkIIFExtraParentheses();
		}

		private void ChkIIFFuncs_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingChkIIFExtraParentheses();
		}

		private void ChkIIFOverflowChecking_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingChkIIFExtraParentheses();
		}

		private void ChkIIFFullConversion_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingChkIIFExtraParentheses();
		}

		private void ChkLabelsOwnLine_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingChkIIFExtraParentheses();
		}

		/// <summary>
		/// ////////////////////////////////////////////////// XmlDocTag
		/// </summary>
		private void GenerateRegenerateOutputSample_usingChkXmlDocTag()
		{
			// This XML doc guard is separate from the constructs guard above.
			if (RegenerateOutputSample_usingChkNoBraces)
				return;

			// The two numeric fields are cast to int here. The panel radio choice is not one of
			// the arguments, so switching optXmlDocPanelSecond does not change this preview.
			txtXmlDocTagOutputSample.Text = Options.General.XmlDocTagCommentRemarks(chkXmlDocTag.Checked,
                                                                                     optXmlDocTagTextConvert.Checked,
                                                                                     chkOneLineXmlDocCommentField.Checked,
                                                                                     chkOneLineXmlDocCommentTag.Checked,
                                                                                     chkSingleLineXmlDocCommentSummaryTags.Checked, 
                                                                                     (int)numXmlDocTag.Value,
                                                                                     (int)numXmlDocPanel.Value);
        }

		private void RegenerateRemCommentsSample()
		{
			if (RegenerateOutputSample_usingChkIIFExtraParentheses)
				return;

			// numRemFirst is passed before numRemSecond, while btnSave_Click writes the second
			// value first. The builder's parameter order decides which value is which.
			txtRemOutputSample.Text = Options.General.RemCommentsSample(chkRemComments.Checked,
                                                                         chkRemDocumentationComments.Checked,
                                                                         chkRemOption.Checked,
                                                                         chkRemSubOption.Checked,
                                                                         (int)numRemFirst.Value,
                                                                         (int)numRemSecond.Value);
		}

		private void RegenerateLeadingCommentsSample()
		{
			if (RegenerateOutputSample_usingChkIIFFuncs)
				return;

			// As in the Rem sample, the first numeric value comes before the second, and the four
			// checkbox states come first in the order the builder expects.
			txtLeadingCommentsOutputSample.Text = Options.General.LeadingCommentsSample(chkRemLeadingApos.Checked,
                                                                                         chkLeadingSingleLeadingApos.Checked,
                                                                                         chkLeadingMultilineComments.Checked,
                                                                                         chkLeadingOneLineComments.Checked,
                                                                                         (int)numLeadingFirst.Value,
                                                                                         (int)numLeadingSecond.Value);
		}

		private void RegenerateObjectSample()
		{
			if (RegenerateOutputSample_usingChkLineContinuation)
				return;

			txtObjectOutputSample.Text = Options.General.ObjectComparisonSample(chkObjectStatic.Checked,
                                                                                 optObjectStaticWidest.Checked,
                                                                                 (int)numObject.Value);
		}

		/// <summary>
		/// Toggles the whole XML doc group together, including
		/// chkSingleLineXmlDocCommentSummaryTags, which ChkXmlDocTag_CheckedChanged may disable
		/// again right after. chkXmlDocTag is not in this list, so this method never disables it.
		/// </summary>
		private void EnableXmlDocTagControls(bool enabled)
		{
			txtXmlDocTagOutputSample.Enabled = enabled;
			chkOneLineXmlDocCommentField.Enabled = enabled;
			label17.Enabled = enabled;
			chkOneLineXmlDocCommentTag.Enabled = enabled;
			chkSingleLineXmlDocCommentSummaryTags.Enabled = enabled;
			optXmlDocTagTextKeep.Enabled = enabled;
			numXmlDocTag.Enabled = enabled;
			lblXmlDocPanel.Enabled = enabled;
			numXmlDocPanel.Enabled = enabled;
			optXmlDocPanelSecond.Enabled = enabled;
			optXmlDocPanelFirst.Enabled = enabled;
			optXmlDocTagTextConvert.Enabled = enabled;
		}

		/// <summary>
		/// chkRemComments is not in this list, so the master switch stays usable while its group is
		/// off.
		/// </summary>
		private void EnableRemCommentsControls(bool enabled)
		{
			txtRemOutputSample.Enabled = enabled;
			chkRemSubOption.Enabled = enabled;
			lblRemFirst.Enabled = enabled;
			lblRemSecond.Enabled = enabled;
			numRemSecond.Enabled = enabled;
			chkRemDocumentationComments.Enabled = enabled;
			numRemFirst.Enabled = enabled;
			chkRemOption.Enabled = enabled;
		}

		private void EnableLeadingCommentsControls(bool enabled)
		{
			txtLeadingCommentsOutputSample.Enabled = enabled;
			chkLeadingOneLineComments.Enabled = enabled;
			lblLeadingFirst.Enabled = enabled;
			lblLeadingSecond.Enabled = enabled;
			numLeadingSecond.Enabled = enabled;
			chkLeadingSingleLeadingApos.Enabled = enabled;
			numLeadingFirst.Enabled = enabled;
			chkLeadingMultilineComments.Enabled = enabled;
		}

		private void EnableObjectControls(bool enabled)
		{
			txtObjectOutputSample.Enabled = enabled;
			lblObject.Enabled = enabled;
			optObjectStaticNarrow.Enabled = enabled;
			numObject.Enabled = enabled;
			optObjectStaticWidest.Enabled = enabled;
		}

        /// <summary>
        /// The order matters here. Enabling the group first turns
        /// chkSingleLineXmlDocCommentSummaryTags on, and the branch then forces the convert radio
        /// on and disables that checkbox again. Turning the tag on therefore leaves summary-tag
        /// single-line disabled until chkOneLineXmlDocCommentTag changes.
        /// </summary>
        private void ChkXmlDocTag_CheckedChanged(object sender, EventArgs e)
		{
			EnableXmlDocTagControls(chkXmlDocTag.Checked);
			if (chkXmlDocTag.Checked)
			{
				optXmlDocTagTextConvert.Checked = true;
				chkSingleLineXmlDocCommentSummaryTags.Enabled = false;
			}
			GenerateRegenerateOutputSample_usingChkXmlDocTag();
		}

		private void ChkOneLineXmlDocCommentField_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingChkXmlDocTag();
		}

		private void ChkOneLineXmlDocComment_CheckedChanged(object sender, EventArgs e)
		{
			// The summary-tag option is usable only while the one-line tag option is checked. Its
			// Checked state is kept while disabled and still goes to the preview and to Options on
			// save.
			chkSingleLineXmlDocCommentSummaryTags.Enabled = chkOneLineXmlDocCommentTag.Checked;
			GenerateRegenerateOutputSample_usingChkXmlDocTag();
		}

		private void ChkSingleLineXmlDocCommentSummaryTags_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingChkXmlDocTag();
		}

		private void OptXmlDocTagTextConvert_CheckedChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingChkXmlDocTag();
		}

		private void NumXmlDocTag_ValueChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingChkXmlDocTag();
		}

		private void NumXmlDocPanel_ValueChanged(object sender, EventArgs e)
		{
			GenerateRegenerateOutputSample_usingChkXmlDocTag();
		}

		/// <summary>
		/// ////////////////////////////////////////////////// Comments
		/// </summary>
		private void ChkRemComments_CheckedChanged(object sender, EventArgs e)
		{
			// This follows the XML doc pattern. Enabling the group also enables chkRemSubOption,
			// and the next lines disable it again until ChkRemOption_CheckedChanged runs, even if
			// chkRemOption is already checked.
			EnableRemCommentsControls(chkRemComments.Checked);
			if (chkRemComments.Checked)
				chkRemSubOption.Enabled = false;
			RegenerateRemCommentsSample();
		}

		private void ChkRemDocumentationComments_CheckedChanged(object sender, EventArgs e)
		{
			RegenerateRemCommentsSample();
		}

		private void ChkRemOption_CheckedChanged(object sender, EventArgs e)
		{
			// The sub-option can be changed only while chkRemOption is checked, though its value
			// is saved either way.
			chkRemSubOption.Enabled = chkRemOption.Checked;
			RegenerateRemCommentsSample();
		}

		private void ChkRemSubOption_CheckedChanged(object sender, EventArgs e)
		{
			RegenerateRemCommentsSample();
		}

		private void NumRemFirst_ValueChanged(object sender, EventArgs e)
		{
			RegenerateRemCommentsSample();
		}

		private void NumRemSecond_ValueChanged(object sender, EventArgs e)
		{
			RegenerateRemCommentsSample();
		}

		/// <summary>
		/// Has the standard event signature, so any control event can be pointed here to refresh
		/// the Rem preview.
		/// </summary>
		private void RemCommentsSample_Changed(object sender, EventArgs e)
		{
			RegenerateRemCommentsSample();
		}

		/// <summary>
		/// ////////////////////////////////////////////////// Leading Comments
		/// </summary>
		private void ChkRemLeadingApos_CheckedChanged(object sender, EventArgs e)
		{
			// Uses the same pattern as the Rem tab: chkLeadingOneLineComments is disabled again
			// after the group is enabled, until the multiline checkbox changes.
			EnableLeadingCommentsControls(chkRemLeadingApos.Checked);
			if (chkRemLeadingApos.Checked)
				chkLeadingOneLineComments.Enabled = false;
			RegenerateLeadingCommentsSample();
		}

		private void ChkLeadingSingleLeadingApos_CheckedChanged(object sender, EventArgs e)
		{
			RegenerateLeadingCommentsSample();
		}

		private void ChkLeadingMultilineComments_CheckedChanged(object sender, EventArgs e)
		{
			// One-line leading comments can be changed only while multiline leading comments are
			// checked.
			chkLeadingOneLineComments.Enabled = chkLeadingMultilineComments.Checked;
			RegenerateLeadingCommentsSample();
		}

		private void ChkLeadingOneLineComments_CheckedChanged(object sender, EventArgs e)
		{
			RegenerateLeadingCommentsSample();
		}

		private void NumLeadingFirst_ValueChanged(object sender, EventArgs e)
		{
			RegenerateLeadingCommentsSample();
		}

		private void NumLeadingSecond_ValueChanged(object sender, EventArgs e)
		{
			RegenerateLeadingCommentsSample();
		}

		/// <summary>
		/// Has the standard event signature, so any control event can be pointed here to refresh
		/// the leading-comments preview.
		/// </summary>
		private void LeadingCommentsSample_Changed(object sender, EventArgs e)
		{
			RegenerateLeadingCommentsSample();
		}

		/// <summary>
		/// ////////////////////////////////////////////////// Object Comparison
		/// </summary>
		private void ChkObjectStatic_CheckedChanged(object sender, EventArgs e)
		{
			// Unlike the other master checkboxes, no dependent control is disabled again
			// afterwards, so both radios and numObject follow chkObjectStatic directly.
			EnableObjectControls(chkObjectStatic.Checked);
			RegenerateObjectSample();
		}

		private void OptObjectStaticNarrow_CheckedChanged(object sender, EventArgs e)
		{
			RegenerateObjectSample();
		}

		private void OptObjectStaticWidest_CheckedChanged(object sender, EventArgs e)
		{
			RegenerateObjectSample();
		}

		private void NumObject_ValueChanged(object sender, EventArgs e)
		{
			RegenerateObjectSample();
		}
	}
}

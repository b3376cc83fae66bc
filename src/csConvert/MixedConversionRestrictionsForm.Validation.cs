namespace csConvert
{
	internal partial class MixedConversionRestrictionsForm
	{
		/// <summary>The choices are complete unless the target option is picked with no target
		/// chosen from its list.</summary>
		private bool ValidateInput()
		{
			return !targetRadioButton.Checked || targetComboBox.SelectedIndex >= 0;
		}
	}
}

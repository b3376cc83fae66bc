/*
 * Declares the settings dialog's state: six readonly bool guards read by the preview regeneration
 * methods, the designer component container, and the controls the handlers read and toggle.
 * Dispose releases the component container, when one exists, before the base form's own cleanup.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace QuataVan_to_CSConverter
{
	partial class ConversionSettings : BaseForm
	{
		/// <summary>
		/// Readonly fields can be assigned only in an initializer or a constructor, and with no
		/// initializer each starts false, which lets its preview run. Each preview method checks
		/// one of these flags. BtnSave guards the literals preview, OptToForLoop the constructs
		/// preview, ChkNoBraces the XML doc preview, ChkIIFExtraParentheses the Rem preview,
		/// ChkIIFFuncs the leading-comments preview and ChkLineContinuation the object preview.
		/// </summary>
		private readonly bool RegenerateOutputSample_usingBtnSave;
		private readonly bool RegenerateOutputSample_usingOptToForLoop;
		private readonly bool RegenerateOutputSample_usingChkNoBraces;
		private readonly bool RegenerateOutputSample_usingChkIIFExtraParentheses;
		private readonly bool RegenerateOutputSample_usingChkIIFFuncs;
		private readonly bool RegenerateOutputSample_usingChkLineContinuation;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components stays null unless the designer created it. disposing is false on the
			// finalizer path, where managed objects must not be touched, so both conditions are
			// needed before components.Dispose is called.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Runs on every path, whatever the condition above, so the base form always releases
			// its own window handle and child controls.
			base.Dispose(disposing);
		}

		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCloseSaveSettings;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tpLiterals;
		private System.Windows.Forms.CheckBox chkLiteralsSubOption;
		private System.Windows.Forms.CheckBox chkLiteralsExtra;
		private System.Windows.Forms.CheckBox chkSelectCaseEnum;
		private System.Windows.Forms.CheckBox chkLiteralsOption;
		/// <summary>
		/// Literals preview; its whole text is replaced on each relevant change, so manual edits in
		/// it are lost.
		/// </summary>
		private System.Windows.Forms.TextBox txtOutputSample;
		private System.Windows.Forms.CheckBox chkIntEnumImplConv;
		private System.Windows.Forms.RadioButton optBlockScopeNamespaces;
		private System.Windows.Forms.RadioButton optFileScopedNamespaces;
		private System.Windows.Forms.TabPage tpConstructs;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.RadioButton optToWhileLoop;
		private System.Windows.Forms.RadioButton optToForLoop;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Its decimal Value is truncated to int when saved as ConditionalExpressionLineLength.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numConditionalExpressionLineLen;
		private System.Windows.Forms.TabPage tpUnusedEvaluations;
		/// <summary>
		/// Constructs preview, filled from all seven construct checkbox states at once.
		/// </summary>
		private System.Windows.Forms.TextBox txtIIFOutputSample;
		private System.Windows.Forms.CheckBox chkIIFNullChecking;
		private System.Windows.Forms.CheckBox chkIIFExtraParentheses;
		private System.Windows.Forms.CheckBox chkNoBraces;
		private System.Windows.Forms.CheckBox chkIIFFuncs;
		private System.Windows.Forms.CheckBox chkIIFOverflowChecking;
		private System.Windows.Forms.CheckBox chkIIFFullConversion;
		private System.Windows.Forms.TabPage tpUnboundNum;
		private System.Windows.Forms.RadioButton optVarAndFieldDec;
		private System.Windows.Forms.RadioButton optUnsignedLiterals;
		private System.Windows.Forms.TabPage tpLabels;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton rdoCommentOutUnusedLabels;
		private System.Windows.Forms.RadioButton rdoEscReservedKeywords;
		private System.Windows.Forms.CheckBox chkLabelsOwnLine;
		private System.Windows.Forms.TabPage tpFields;
		private System.Windows.Forms.TabPage tpXmlDocTag;
		private System.Windows.Forms.TabPage tpComments;
		private System.Windows.Forms.TabPage tpLeadingComments;
		private System.Windows.Forms.CheckBox chkFldInit;
		private System.Windows.Forms.CheckBox chkFldInitByMethodOnly;
		private System.Windows.Forms.CheckBox chkLeadingSingleLeadingApos;
		private System.Windows.Forms.TextBox txtLeadingCommentsOutputSample;
		private System.Windows.Forms.Label lblLeadingFirst;
		private System.Windows.Forms.NumericUpDown numLeadingFirst;
		private System.Windows.Forms.CheckBox chkLeadingOneLineComments;
		private System.Windows.Forms.CheckBox chkLeadingMultilineComments;
		private System.Windows.Forms.CheckBox chkRemLeadingApos;
		private System.Windows.Forms.CheckBox chkRemDocumentationComments;
		private System.Windows.Forms.TextBox txtRemOutputSample;
		private System.Windows.Forms.Label lblRemFirst;
		private System.Windows.Forms.NumericUpDown numRemFirst;
		private System.Windows.Forms.CheckBox chkRemSubOption;
		private System.Windows.Forms.CheckBox chkRemOption;
		private System.Windows.Forms.CheckBox chkRemComments;
		private System.Windows.Forms.Panel panxmlDocTag;
		private System.Windows.Forms.RadioButton optXmlDocPanelFirst;
		private System.Windows.Forms.RadioButton optXmlDocPanelSecond;
		private System.Windows.Forms.Label lblXmlDocPanel;
		private System.Windows.Forms.NumericUpDown numXmlDocPanel;
		private System.Windows.Forms.CheckBox chkOneLineXmlDocCommentField;
		/// <summary>
		/// XML doc preview; it is enabled and disabled with the rest of the XML doc group.
		/// </summary>
		private System.Windows.Forms.TextBox txtXmlDocTagOutputSample;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.NumericUpDown numXmlDocTag;
		private System.Windows.Forms.CheckBox chkSingleLineXmlDocCommentSummaryTags;
		private System.Windows.Forms.CheckBox chkOneLineXmlDocCommentTag;
		private System.Windows.Forms.CheckBox chkXmlDocTag;
		/// <summary>
		/// Only enabled and disabled by the form; the saved text setting is true only when
		/// optXmlDocTagTextConvert is the checked radio.
		/// </summary>
		private System.Windows.Forms.RadioButton optXmlDocTagTextKeep;
		private System.Windows.Forms.RadioButton optXmlDocTagTextConvert;
		private System.Windows.Forms.TabPage tpObject;
		private System.Windows.Forms.Label lblObject;
		private System.Windows.Forms.NumericUpDown numObject;
		private System.Windows.Forms.TextBox txtObjectOutputSample;
		private System.Windows.Forms.CheckBox chkObjectStatic;
		private System.Windows.Forms.RadioButton optObjectStaticNarrow;
		/// <summary>
		/// Saved as ObjectStaticWidest; optObjectStaticNarrow being selected is stored as false.
		/// </summary>
		private System.Windows.Forms.RadioButton optObjectStaticWidest;
		private System.Windows.Forms.Label lblObjectNote;
		private System.Windows.Forms.TabPage tpFieldInit;
		private System.Windows.Forms.CheckBox chkFldInitInd;
		private System.Windows.Forms.CheckBox chkFldInitSQLText;
		private System.Windows.Forms.Label lblRemSecond;
		/// <summary>
		/// Saved as RemCommentsSecondValue but passed after numRemFirst to the Rem sample builder.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numRemSecond;
		private System.Windows.Forms.Label lblLeadingSecond;
		/// <summary>
		/// Saved as LeadingCommentsSecondValue and passed last to the leading-comments sample
		/// builder.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numLeadingSecond;
		private System.Windows.Forms.TabPage tpFieldInitOther;
		private System.Windows.Forms.CheckBox chkFldInitXml;
		private System.Windows.Forms.CheckBox chkFldInitGeneric;
	}
}

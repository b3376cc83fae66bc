/*
 * Shows a modal dialog listing referenced assemblies that could not be resolved, leaving out names
 * in a colon-delimited ignore list read from user settings or, failing that, option settings. For
 * each listed assembly the user can browse to a dll/exe, ignore it for this run, or add it to the
 * stored ignore list. A successful pick records the path for the current file and under
 * "lastused", then tries same-named .dll and .exe files in that folder for the remaining items.
 * The constructor shows the dialog and writes the Closing handler's decision back through its ref
 * parameter.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

internal class frmAssemblyResolution : Form
{
	private bool m_continueConversion = true;
	private const string NO_RESOLUTION_KEY = "Ignored assemblies";
	private string m_currentFile;

	private sResizer m_resizer;

	private ListView lsvUnresolved;
	private TextBox txtAssemblyPath;
	private Button cmdAssemblyPath;
	private Button cmdClose;
	private Label lblIntro;
	private Label lblAssemblyPath;
	private ColumnHeader colUnresolved;
	private Button cmdIgnoreThisConversion;
	private Button cmdIgnoreForAllConversions;
	private Container components;

	public frmAssemblyResolution(Form parent, string currentFile, string projectName, 
	List<clsCSharpAssemblyList> unresolvedAssemblies, ref bool continueConversion)
	{
		InitializeComponent();
		// Built after InitializeComponent so the list view and form it is given already exist.
		m_resizer = new sResizer(lsvUnresolved, this);

		if (projectName.Length > 0)
		{
			Text += " in " + projectName;
		}
		lblIntro.Text = "Some referenced assemblies could not be resolved by name or bin path alone. For the best possible conversion, specify the path where " + App.ProductName + " can find the following assemblies referenced by the original project.";

		m_currentFile = currentFile;

		// The user value takes precedence; the option value is read only when the user value is
		// empty.
		var ignoredAssemblies = DorbevoSettings.GetUserValue(NO_RESOLUTION_KEY, "");
		if (ignoredAssemblies.Length == 0)
		{
			ignoredAssemblies = DorbevoSettings.GetOptionValue(NO_RESOLUTION_KEY, "");
		}

		string referenceName;
		string referenceInclude;
		bool isInBinPath;

		foreach (var assemblyList in unresolvedAssemblies)
		{
			assemblyList.GetIdentifyingInformation(out referenceName, out referenceInclude, out isInBinPath);

			// Entries are wrapped in colons, so ":Foo:" matches only the whole name Foo in
			// ":Foo:Bar:" and not a name like Fo.
			if (ignoredAssemblies.IndexOf(":" + referenceName + ":") <= - 1)
			{
				var item = new ListViewItem();

				// When both the name and the include are empty, the item is added with empty text.
				if (referenceName.Length > 0)
				{
					item.Text = referenceName;
				}
				else if (referenceInclude.Length > 0)
				{
					item.Text = referenceInclude;
				}

				// Stores the bin-path flag, which is later cast back to bool and passed to the
				// assembly loader.
				item.Tag = isInBinPath;
				lsvUnresolved.Items.Add(item);
			}
		}

		if (lsvUnresolved.Items.Count == 1)
		{
			lsvUnresolved.Items[0].Selected = true;
		}
		else if (lsvUnresolved.Items.Count == 0)
		{
			// With nothing left to resolve, the dialog is never shown and continueConversion keeps
			// the caller's value.
			return;
		}

		// Blocks until the dialog closes; by then the Closing handler has set
		// m_continueConversion.
		this.ShowDialog(parent);
		continueConversion = m_continueConversion;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAssemblyResolution));
		this.lsvUnresolved = new ListView();
		this.colUnresolved = new ColumnHeader();
		this.txtAssemblyPath = new TextBox();
		this.lblAssemblyPath = new Label();
		this.cmdAssemblyPath = new Button();
		this.cmdClose = new Button();
		this.lblIntro = new Label();
		this.cmdIgnoreThisConversion = new Button();
		this.cmdIgnoreForAllConversions = new Button();
		this.SuspendLayout();
		//
		// lsvUnresolved
		//
		this.lsvUnresolved.Anchor = (System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		this.lsvUnresolved.Columns.AddRange(new ColumnHeader[]{this.colUnresolved});
		this.lsvUnresolved.HeaderStyle = ColumnHeaderStyle.Nonclickable;
		this.lsvUnresolved.HideSelection = false;
		this.lsvUnresolved.Location = new Point(12, 77);
		this.lsvUnresolved.MultiSelect = false;
		this.lsvUnresolved.Name = "lsvUnresolved";
		this.lsvUnresolved.Size = new Size(549, 126);
		this.lsvUnresolved.TabIndex = 2;
		this.lsvUnresolved.UseCompatibleStateImageBehavior = false;
		this.lsvUnresolved.View = View.Details;
		this.lsvUnresolved.DoubleClick += new System.EventHandler(this.lsvUnresolved_DoubleClick);
		//
		// colUnresolved
		//
		this.colUnresolved.Text = "Unresolved Assembly References";
		this.colUnresolved.Width = 545;
		//
		// txtAssemblyPath
		//
		this.txtAssemblyPath.Anchor = ((AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		this.txtAssemblyPath.Location = new Point(12, 227);
		this.txtAssemblyPath.Name = "txtAssemblyPath";
		this.txtAssemblyPath.ReadOnly = true;
		this.txtAssemblyPath.Size = new Size(468, 22);
		this.txtAssemblyPath.TabIndex = 4;
		//
		// lblAssemblyPath
		//
		this.lblAssemblyPath.Anchor = (AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.lblAssemblyPath.Location = new Point(12, 208);
		this.lblAssemblyPath.Name = "lblAssemblyPath";
		this.lblAssemblyPath.Size = new Size(160, 17);
		this.lblAssemblyPath.TabIndex = 3;
		this.lblAssemblyPath.Text = "Assembly path:";
		//
		// cmdAssemblyPath
		//
		this.cmdAssemblyPath.Anchor = ((AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
		this.cmdAssemblyPath.Location = new Point(486, 226);
		this.cmdAssemblyPath.Name = "cmdAssemblyPath";
		this.cmdAssemblyPath.Size = new Size(75, 26);
		this.cmdAssemblyPath.TabIndex = 5;
		this.cmdAssemblyPath.Text = "&Browse...";
		this.cmdAssemblyPath.UseVisualStyleBackColor = true;
		this.cmdAssemblyPath.Click += new System.EventHandler(this.cmdAssemblyPath_Click);
		//
		// cmdClose
		//
		this.cmdClose.Anchor = (AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.cmdClose.DialogResult = DialogResult.Cancel;
		this.cmdClose.Location = new Point(486, 285);
		this.cmdClose.Name = "cmdClose";
		this.cmdClose.Size = new Size(75, 26);
		this.cmdClose.TabIndex = 8;
		this.cmdClose.Text = "Close";
		this.cmdClose.UseVisualStyleBackColor = true;
		this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
		//
		// lblIntro
		//
		this.lblIntro.Anchor = (AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.lblIntro.Location = new Point(12, 12);
		this.lblIntro.Name = "lblIntro";
		this.lblIntro.Size = new Size(546, 62);
		this.lblIntro.TabIndex = 1;
		this.lblIntro.Text = resources.GetString("lblIntro.Text");
		//
		// cmdIgnoreThisConversion
		//
		this.cmdIgnoreThisConversion.Anchor = (AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.cmdIgnoreThisConversion.Location = new Point(12, 264);
		this.cmdIgnoreThisConversion.Name = "cmdIgnoreThisConversion";
		this.cmdIgnoreThisConversion.Size = new Size(200, 26);
		this.cmdIgnoreThisConversion.TabIndex = 6;
		this.cmdIgnoreThisConversion.Text = "Ignore - &This Conversion";
		this.cmdIgnoreThisConversion.UseVisualStyleBackColor = true;
		this.cmdIgnoreThisConversion.Click += new System.EventHandler(this.cmdIgnoreThisConversion_Click);
		//
		// cmdIgnoreForAllConversions
		//
		this.cmdIgnoreForAllConversions.Anchor = (AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.cmdIgnoreForAllConversions.Location = new Point(219, 264);
		this.cmdIgnoreForAllConversions.Name = "cmdIgnoreForAllConversions";
		this.cmdIgnoreForAllConversions.Size = new Size(200, 26);
		this.cmdIgnoreForAllConversions.TabIndex = 7;
		this.cmdIgnoreForAllConversions.Text = "Ignore - &All Conversions";
		this.cmdIgnoreForAllConversions.UseVisualStyleBackColor = true;
		this.cmdIgnoreForAllConversions.Click += new System.EventHandler(this.cmdIgnoreForAllConversions_Click);
		//
		// frmAssemblyResolution
		//
		this.AutoScaleDimensions = new SizeF(120f, 120f);
		this.AutoScaleMode = AutoScaleMode.Dpi;
		this.BackColor = SystemColors.Control;
		this.CancelButton = this.cmdClose;
		this.ClientSize = new Size(570, 319);
		this.Controls.Add(this.cmdIgnoreForAllConversions);
		this.Controls.Add(this.cmdIgnoreThisConversion);
		this.Controls.Add(this.lblIntro);
		this.Controls.Add(this.cmdClose);
		this.Controls.Add(this.cmdAssemblyPath);
		this.Controls.Add(this.lblAssemblyPath);
		this.Controls.Add(this.txtAssemblyPath);
		this.Controls.Add(this.lsvUnresolved);
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new Size(500, 300);
		this.Name = "frmAssemblyResolution";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Resolution of Referenced Assemblies";
		this.HelpButtonClicked += new CancelEventHandler(this.frmAssemblyResolution_HelpButtonClicked);
		this.Closing += new CancelEventHandler(this.frmAssemblyResolution_Closing);
		this.Load += new System.EventHandler(this.frmAssemblyResolution_Load);
		this.Shown += new System.EventHandler(this.frmAssemblyResolution_Shown);
		this.Resize += new System.EventHandler(this.Form_Resize);
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	private void cmdClose_Click(object sender, EventArgs e)
	{
		this.Close();
	}

	private void cmdAssemblyPath_Click(object sender, EventArgs e)
	{
		AssemblyResolutionSetAssemblyPath();
	}

	private void frmAssemblyResolution_Closing(object sender, CancelEventArgs e)
	{
		// Also runs when resolving or ignoring empties the list and calls Close, so that path
		// always yields true without asking.
		if (lsvUnresolved.Items.Count > 0)
		{
			if (AppUI.confirmDialog(this, "Some assemblies have not been resolved. Continue with the conversion anyway?", true))
			{
				m_continueConversion = true;
			}
			else
			{
				m_continueConversion = false;
			}
		}
		else
		{
			m_continueConversion = true;
		}
	}

	private void lsvUnresolved_DoubleClick(object sender, EventArgs e)
	{
		AssemblyResolutionSetAssemblyPath();
	}

	private void AssemblyResolutionSetAssemblyPath()
	{
		// The list view has MultiSelect off, so this rejects only the case where nothing is
		// selected.
		if (lsvUnresolved.SelectedItems.Count != 1)
		{
			AppUI.DisplayMessageBox(this, "Select an assembly.");
			lsvUnresolved.Focus();
			return;
		}

		var fname = AppUI.OpenFileSelected("Select the dll/exe for the assembly: " + lsvUnresolved.SelectedItems[0].Text, "Assemblies (*.dll;*.exe)|*.dll;*.exe", ".dll",
			"", "", this);

		if (fname.Length > 0)
		{
			try
			{
				// Paired with SettingsManager.Remove in the finally block, so it is undone even
				// when loading throws.
				SettingsManager.Add();
				var item = lsvUnresolved.SelectedItems[0];

				if (clsAssemblyUtil.Loader.GetAssembly(fname, (bool) item.Tag))
				{
					txtAssemblyPath.Text = fname;
					lsvUnresolved.Items.Remove(item);
					DorbevoSettings.AddResolvedAssembly(m_currentFile, item.Text, txtAssemblyPath.Text);
					DorbevoSettings.AddResolvedAssembly("lastused", item.Text, txtAssemblyPath.Text);

					clsAssemblyUtil.m_lastPath = Path.GetDirectoryName(fname);

					var dir = Path.GetDirectoryName(fname);
					// After RemoveAt, i-- keeps the index on the item that moved into the removed
					// slot.
					for (int i = 0; i < lsvUnresolved.Items.Count; i++)
					{
						// For example, a pick in C:\libs and a remaining item "Util" tries
						// C:\libs\Util.dll first, then C:\libs\Util.exe.
						var fname2 = dir + Path.DirectorySeparatorChar + lsvUnresolved.Items[i].Text + ".dll";
						if (File.Exists(fname2) && clsAssemblyUtil.Loader.GetAssembly(fname2, (bool) lsvUnresolved.Items[i].Tag))
						{
							item = lsvUnresolved.Items[i];
							lsvUnresolved.Items.RemoveAt(i);
							i--;
							continue;
						}

						fname2 = dir + Path.DirectorySeparatorChar + lsvUnresolved.Items[i].Text + ".exe";
						if (File.Exists(fname2) && clsAssemblyUtil.Loader.GetAssembly(fname2, (bool) lsvUnresolved.Items[i].Tag))
						{
							item = lsvUnresolved.Items[i];
							lsvUnresolved.Items.RemoveAt(i);
							i--;
						}
					}

					if (lsvUnresolved.Items.Count == 0)
					{
						AppUI.DisplayMessageBox(this, "All assemblies have been resolved or ignored.");
						this.Close();
					}
				}
				else
				{
					AppUI.DisplayMessageBox(this, "The file selected could not be loaded as an assembly. See the help file \"Assembly Resolution\" topic.");
				}
			}
			catch
			{
				AppUI.DisplayMessageBox(this, "The file selected could not be loaded as an assembly. See the help file \"Assembly Resolution\" topic.");
			}
			finally
			{
				SettingsManager.Remove();
			}
		}
	}

	private void frmAssemblyResolution_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		HelpManager.showHelpTopic(HelpManager.HelpURL + "/help/assembly-resolution.html");
		// Cancelling the event stops the form from entering its built-in help mode after the topic
		// opens.
		e.Cancel = true;
	}

	private void cmdIgnoreThisConversion_Click(object sender, EventArgs e)
	{
		if (lsvUnresolved.SelectedItems.Count != 1)
		{
			AppUI.DisplayMessageBox(this, "Select an assembly.");
			lsvUnresolved.Focus();
			return;
		}

		var item = lsvUnresolved.SelectedItems[0];
		lsvUnresolved.Items.RemoveAt(item.Index);
		if (lsvUnresolved.Items.Count == 0)
		{
			AppUI.DisplayMessageBox(this, "All assemblies have been resolved or ignored.");
			this.Close();
		}
	}

	private void cmdIgnoreForAllConversions_Click(object sender, EventArgs e)
	{
		if (lsvUnresolved.SelectedItems.Count != 1)
		{
			AppUI.DisplayMessageBox(this, "Select an assembly.");
			lsvUnresolved.Focus();
			return;
		}

		var item = lsvUnresolved.SelectedItems[0];

		// Repeats the constructor's lookup so the new name is appended to whichever list the
		// filter used.
		var ignoredAssemblies = DorbevoSettings.GetUserValue(NO_RESOLUTION_KEY, "");
		if (ignoredAssemblies.Length == 0)
		{
			ignoredAssemblies = DorbevoSettings.GetOptionValue(NO_RESOLUTION_KEY, "");
		}
		if (ignoredAssemblies.Length == 0)
		{
			// Seeds the leading colon, so an empty list plus "Foo" becomes ":Foo:", matching the
			// constructor's check.
			ignoredAssemblies = ":";
		}

		ignoredAssemblies = ignoredAssemblies + item.Text + ":";

		DorbevoSettings.SetUserValue(NO_RESOLUTION_KEY, ignoredAssemblies);

		lsvUnresolved.Items.RemoveAt(item.Index);
		if (lsvUnresolved.Items.Count == 0)
		{
			AppUI.DisplayMessageBox(this, "All assemblies have been resolved or ignored.");
			this.Close();
		}
	}

	private void frmAssemblyResolution_Shown(object sender, EventArgs e)
	{
		m_shown = true;
	}

	private bool m_shown = false;

	private void Form_Resize(object sender, EventArgs e)
	{
		// Skips resizing until Shown has fired, since Resize can fire during setup and before the
		// form is on screen.
		if (m_shown && m_resizer != null)
		{
			m_resizer.ResetControlSizes();
		}
	}

		private void frmAssemblyResolution_Load(object sender, EventArgs e)
		{
			// Sizes the controls once on load; later Resize events do this only after Shown has
			// set m_shown.
			if (m_resizer != null)
			{
	m_resizer.ResetControlSizes();
			}
		}
}

/*
 * Builds the main window through MainModule.frmMain, which must be the instance that
 * frmMain.Instance returns, then checks its panes, its Convert button and its menu order. Showing
 * progress enables Cancel, and clicking Cancel sets the shared App.Cancelled flag. The test clears
 * that flag before hiding progress, which disables Cancel again.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class MainWindowTests
{
	[Fact]
	public void MainWindowHasCodePanesCommandsAndMenus()
	{
		MainModule.frmMain = new frmMain();
		using (frmMain window = MainModule.frmMain)
		{
			window.Show();
			Assert.Same(window, frmMain.Instance);
			Assert.False(window.txtSource.ReadOnly);
			Assert.True(window.txtConverted.ReadOnly);
			Assert.Equal("&Convert", window.btnConvert.Text);
			string[] menus = window.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
			Assert.Equal(new[] { "&File", "&Samples", "&Options", "&Help" }, menus);

			window.ShowProgress("Converting");
			Assert.True(window.btnCancel.Enabled);
			window.btnCancel.PerformClick();
			Assert.True(App.Cancelled);
			App.Cancelled = false;
			window.HideProgress();
			Assert.False(window.btnCancel.Enabled);
		}
	}
}

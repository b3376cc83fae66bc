using System.Windows.Forms;

namespace csConvert
{
	/// <summary>
	/// Keeps a window's state in the settings store: FindAndReplaceDevelopmentTool saves its
	/// bounds (position and size, the normal ones when maximised or minimised) as it closes.
	/// Nothing in this program reads them back.
	/// </summary>
	internal static class FormStateStore
	{
		public static void Save(Form form)
		{
			var bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
			TorbeLio.SetOptionValue(form.Name + " Bounds", string.Format("{0},{1},{2},{3}", bounds.X, bounds.Y, bounds.Width, bounds.Height));
		}
	}
}

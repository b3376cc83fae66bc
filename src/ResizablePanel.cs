using System.Windows.Forms;

/// <summary>
/// A panel on a resizable form (the info panels of ConversionSettingsForm, the content view of
/// the applications list _g1269). The form calls AdjustSize when it is loaded and, once shown,
/// after each resize; the panel then reaches to the right edge of its parent.
/// </summary>
internal class ResizablePanel : Panel
{
    public void AdjustSize()
    {
        if (Parent != null)
        {
            Width = Parent.ClientSize.Width - Left;
        }
    }
}

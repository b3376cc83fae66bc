/*
 * A login dialog that fills its combo box with the names of the subfolders of the settings folder,
 * keeps the caller's list of past usernames, and returns the stored username and password through
 * read-only properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

//-----------------------------------------------------------------------------------

internal partial class LogInWindow : BaseForm
{
    private string username;
    private string password;
    private readonly List<string> pastUsernames;
    private Container components;
    private Button button1;
    private Button button2;
    private Panel panel1;
    private TextBox textBox1;
    private Label label1;
    private Label label2;
    private ComboBox comboBox1;

    //-----------------------------------------------------------------------------------

    public LogInWindow(List<string> pastUsernames)
    {
        InitializeComponent();

        // Directory.GetDirectories throws if the settings folder does not exist; Path.GetFileName
        // then keeps only the last path segment, so a folder like Settings/profileA is listed as
        // profileA.
        string[] dirs = Directory.GetDirectories(OptionStore.SettingsFolder);
        for (int i = 0; i < dirs.Length; i++)
        {
            string dir = dirs[i];
            comboBox1.Items.Add(Path.GetFileName(dir));
        }

        // The caller's list reference is kept as is, so later changes to that list are visible
        // here.
        this.pastUsernames = pastUsernames;
    }

    //-----------------------------------------------------------------------------------

    public string Username
    {
        get
        {
            return username;
        }
    }

    //-----------------------------------------------------------------------------------

    public string Password
    {
        get
        {
            return password;
        }
    }

    //-----------------------------------------------------------------------------------

    protected override void Dispose(bool disposing)
    {
        // The designer components are released only when disposing is true, not on the finalizer
        // path.
        if (disposing)
        {
            if ((components != null))
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
}

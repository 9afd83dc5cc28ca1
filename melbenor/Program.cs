using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Spuštění programu: ini soubor z příkazové řádky, jinak melbenor.ini vedle programu.
/// </summary>
internal static class Program
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment for modal dialogs, the clipboard and drag
    /// and drop.
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
        // Both calls must run before any window is created; SetCompatibleTextRenderingDefault
        // throws once one exists.
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        // Only the first argument is used. The default file is looked up beside the program, not
        // in the working directory.
        string settingsFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "melbenor.ini");
        Application.Run(new MainWindow(new AppInfo(settingsFile)));
    }
}

/// <summary>
/// Hlavní okno: stránka dokumentů, stavový řádek a nabídka.
/// </summary>
internal sealed class MainWindow : Form
{
    private readonly EmbeddedPageHost _host;
    private readonly Panel _page;

    public MainWindow(AppInfo info)
    {
        _page = new Panel();
        _page.Dock = DockStyle.Fill;
        StatusStrip statusStrip = new StatusStrip();
        ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
        statusLabel.Spring = true;
        statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        ToolStripProgressBar progressBar = new ToolStripProgressBar();
        progressBar.Visible = false;
        statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, progressBar });
        MenuStrip menu = new MenuStrip();
        ToolStripMenuItem program = new ToolStripMenuItem(info.FullName);
        program.DropDownItems.Add(ResourceStrings.LoadString(-2115402967), null, delegate { info.Options.Edit(EditorContext.Connection); });
        program.DropDownItems.Add(ResourceStrings.LoadString(-2115379592), null, delegate { new AboutModel { Info = info }.Confirm(); });
        program.DropDownItems.Add("Exit", null, delegate { Close(); });
        menu.Items.Add(program);
        // Docking is laid out in reverse order of addition, so the menu and status strip claim
        // their edges before this panel fills the rest.
        Controls.Add(_page);
        Controls.Add(statusStrip);
        Controls.Add(menu);
        MainMenuStrip = menu;
        ClientSize = new System.Drawing.Size(900, 600);
        StartPosition = FormStartPosition.CenterScreen;
        Text = info.FullName;
        info.SetWindow(this, _page, statusLabel, progressBar);
        _host = new EmbeddedPageHost();
        _host.Info = info;
        _host.StatusLabel = statusLabel;
    }


    /// <summary>
    /// The page is placed only once the window is first shown, when the panel already has its
    /// docked size.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        _host.ShowPage(_page);
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        // Runs before the FormClosing event is raised to handlers.
        _host.CloseEmbeddedForm();
        base.OnFormClosing(e);
    }
}

#region

using System.Windows.Forms;

#endregion

internal sealed class EmbeddedPageHost
{
    private MainForm m_mainForm;

    #region Properties

    public AppInfo Info { get; set; }

    public ToolStripStatusLabel StatusLabel { get; set; }

    public DocumentExporter Session { get; set; }

    #endregion

    #region Methods

    public bool ShowPage(
        Control a_control)
    {
        var flg = false;

        Session = new DocumentExporter(Info);
        if (!Session.RunExport())
        {
            return flg;
        }

        Info.Prepare();
        Info.SetStatus(ResourceStrings.LoadString(-2115379086), false);

        m_mainForm = new MainForm();
        m_mainForm.Context = this;
        m_mainForm.TopLevel = false;
        m_mainForm.Parent = a_control;
        m_mainForm.FormBorderStyle = FormBorderStyle.None;
        m_mainForm.Dock = DockStyle.Fill;
        m_mainForm.LoadSettings();
        Application.DoEvents();
        m_mainForm.Show();
        Info.Start();
        flg = true;
        return flg;
    }

    public void CloseEmbeddedForm()
    {
        if (m_mainForm != null)
        {
            m_mainForm.Close();
            m_mainForm.Dispose();
        }
        else
        {
            return;
        }
        m_mainForm = null;
    }

    #endregion
}

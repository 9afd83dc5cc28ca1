#region

using System.Drawing;
using System.Windows.Forms;

#endregion

internal sealed class MessageDialog : Form
{
    private System.ComponentModel.IContainer components;
    private Panel panel2;
    private Label labelStatus;
    private LinkLabel linkDataFolder;

    public MessageDialog()
    {
        InitializeComponent();
    }

    #region Properties

    public AppInfo Info { get; set; }

    public string Message
    {
        get { return labelStatus.Text; }
        set
        {
            labelStatus.Text = value;
            // DoEvents lets the label repaint at once, so a new message shows even while the
            // caller keeps the UI thread busy.
            Application.DoEvents();
        }
    }

    public bool LinkVisible
    {
        get { return linkDataFolder.Visible; }
        set { linkDataFolder.Visible = value; }
    }

    #endregion

    #region Methods

    private void linkDataFolder_LinkClicked(
        object sender,
        LinkLabelLinkClickedEventArgs e)
    {
        // Info must be set before the link is clicked.
        Info.Open(true);
    }

    protected override void Dispose(
        bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageDialog));
        this.panel2 = new System.Windows.Forms.Panel();
        this.linkDataFolder = new System.Windows.Forms.LinkLabel();
        this.labelStatus = new System.Windows.Forms.Label();
        this.panel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel2
        // 
        this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel2.Controls.Add(this.linkDataFolder);
        this.panel2.Controls.Add(this.labelStatus);
        this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel2.Location = new System.Drawing.Point(0, 0);
        this.panel2.Name = ResourceStrings.LoadString(-2115379604);
        this.panel2.Size = new System.Drawing.Size(325, 70);
        this.panel2.TabIndex = 0;
        // 
        // linkDataFolder
        // 
        this.linkDataFolder.AutoSize = true;
        this.linkDataFolder.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
        this.linkDataFolder.Location = new System.Drawing.Point(136, 47);
        this.linkDataFolder.Name = ResourceStrings.LoadString(-2115379558);
        this.linkDataFolder.Size = new System.Drawing.Size(48, 13);
        this.linkDataFolder.TabIndex = 1;
        this.linkDataFolder.TabStop = true;
        this.linkDataFolder.Text = ResourceStrings.LoadString(-2115379574);
        this.linkDataFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDataFolder_LinkClicked);
        // 
        // labelStatus
        // 
        this.labelStatus.Location = new System.Drawing.Point(3, 28);
        this.labelStatus.Name = ResourceStrings.LoadString(-2115379545);
        this.labelStatus.Size = new System.Drawing.Size(317, 15);
        this.labelStatus.TabIndex = 0;
        this.labelStatus.Text = ResourceStrings.LoadString(-2115379349);
        this.labelStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // MessageDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(325, 70);
        this.ControlBox = false;
        this.Controls.Add(this.panel2);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.LoadString(-2115379623))));
        this.Name = ResourceStrings.LoadString(-2115379495);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = ResourceStrings.LoadString(-2115379495);
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}

#region

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

/// <summary>
/// Enter and Escape reach this form even when a child control has focus, because KeyPreview is set
/// in InitializeComponent.
/// </summary>
internal sealed class AboutDialog : Form
{
    private System.ComponentModel.IContainer components;
    private ToolStrip toolStrip1;
    private ToolStripButton OkButton;
    private PictureBox pictureBox1;
    private Label LabelDescriptionOut;
    private Label LabelDescriptionConnect;
    private Bevel.BevelControl bevelControl1;
    private Label label1;
    private Label labelPath1;
    private Label LabelDescriptionDirectory;
    private ToolStripButton SendButton;

    public AboutDialog()
    {
        InitializeComponent();
    }

    #region Properties

    public AboutModel Context { get; set; }

    #endregion

    /// <summary>
    /// Context and its Info must be set before Load fires, or these reads throw.
    /// </summary>
    private void LabelDesc()
    {
        LabelDescriptionOut.Text = Context.Info.FullName;
        LabelDescriptionConnect.Text = ResourceStrings.LoadString(-2115380128) + Context.Info.Connect;
        LabelDescriptionDirectory.Text = Context.Info.Directory;
    }

    private void AboutDialog_Load(
        object sender,
        EventArgs e)
    {
        LabelDesc();
    }

    private void OkButton_Click(
        object sender,
        EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    private void SendButton_Click(
        object sender,
        EventArgs e)
    {
        // Passes confirm and overwrite, so the copy runs whatever the configured dispatch type. On
        // failure the error has already been shown and the labels stay as they are.
        if (!Context.Info.CopyJobFileToDispatchfolder(true, true))
        {
            return;
        }
        LabelDesc();
    }

    private void AboutDialog_KeyDown(
        object sender,
        KeyEventArgs e)
    {
        // Enter and Escape both go through the OK button, so every way of closing behaves the
        // same.
        if (e.KeyValue == (int)Keys.Enter)
        {
            OkButton.PerformClick();
        }
        if (e.KeyValue == (int)Keys.Escape)
        {
            OkButton.PerformClick();
        }
    }

    #region Methods

    protected override void Dispose(
        bool disposing)
    {
        if (disposing
            && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
        this.toolStrip1 = new System.Windows.Forms.ToolStrip();
        this.OkButton = new System.Windows.Forms.ToolStripButton();
        this.SendButton = new System.Windows.Forms.ToolStripButton();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.LabelDescriptionOut = new System.Windows.Forms.Label();
        this.LabelDescriptionConnect = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.labelPath1 = new System.Windows.Forms.Label();
        this.LabelDescriptionDirectory = new System.Windows.Forms.Label();
        this.bevelControl1 = new Bevel.BevelControl();
        this.toolStrip1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();
        // 
        // toolStrip1
        // 
        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OkButton,
            this.SendButton});
        this.toolStrip1.Location = new System.Drawing.Point(0, 0);
        this.toolStrip1.Name = ResourceStrings.LoadString(-2115380113);
        this.toolStrip1.Size = new System.Drawing.Size(383, 25);
        this.toolStrip1.TabIndex = 2;
        this.toolStrip1.Text = ResourceStrings.LoadString(-2115380070);
        // 
        // OkButton
        // 
        this.OkButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.LoadString(-2115380083))));
        this.OkButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.OkButton.Name = ResourceStrings.LoadString(-2115380064);
        this.OkButton.Size = new System.Drawing.Size(57, 22);
        this.OkButton.Text = ResourceStrings.LoadString(-2115380015);
        this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
        // 
        // SendButton
        // 
        this.SendButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.LoadString(-2115380030))));
        this.SendButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.SendButton.Name = ResourceStrings.LoadString(-2115379999);
        this.SendButton.Size = new System.Drawing.Size(102, 22);
        this.SendButton.Text = ResourceStrings.LoadString(-2115379434);
        this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
        // 
        // pictureBox1
        // 
        this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.LoadString(-2115379397))));
        this.pictureBox1.Location = new System.Drawing.Point(12, 36);
        this.pictureBox1.Name = ResourceStrings.LoadString(-2115379412);
        this.pictureBox1.Size = new System.Drawing.Size(48, 48);
        this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.pictureBox1.TabIndex = 3;
        this.pictureBox1.TabStop = false;
        // 
        // LabelDescriptionOut
        // 
        this.LabelDescriptionOut.AutoSize = true;
        this.LabelDescriptionOut.Font = new System.Drawing.Font(ResourceStrings.LoadString(-2115379365), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.LabelDescriptionOut.Location = new System.Drawing.Point(66, 36);
        this.LabelDescriptionOut.Name = ResourceStrings.LoadString(-2115379340);
        this.LabelDescriptionOut.Size = new System.Drawing.Size(25, 13);
        this.LabelDescriptionOut.TabIndex = 4;
        this.LabelDescriptionOut.Text = ResourceStrings.LoadString(-2115379349);
        // 
        // LabelDescriptionConnect
        // 
        this.LabelDescriptionConnect.AutoSize = true;
        this.LabelDescriptionConnect.Location = new System.Drawing.Point(66, 52);
        this.LabelDescriptionConnect.Name = ResourceStrings.LoadString(-2115379307);
        this.LabelDescriptionConnect.Size = new System.Drawing.Size(22, 13);
        this.LabelDescriptionConnect.TabIndex = 5;
        this.LabelDescriptionConnect.Text = ResourceStrings.LoadString(-2115379349);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(12, 104);
        this.label1.Name = ResourceStrings.LoadString(-2115379315);
        this.label1.Size = new System.Drawing.Size(182, 13);
        this.label1.TabIndex = 9;
        this.label1.Text = ResourceStrings.LoadString(-2115379266);
        // 
        // labelPath1
        // 
        this.labelPath1.AutoSize = true;
        this.labelPath1.Location = new System.Drawing.Point(12, 120);
        this.labelPath1.Name = ResourceStrings.LoadString(-2115379252);
        this.labelPath1.Size = new System.Drawing.Size(101, 13);
        this.labelPath1.TabIndex = 10;
        this.labelPath1.Text = ResourceStrings.LoadString(-2115379205);
        // 
        // LabelDescriptionDirectory
        // 
        this.LabelDescriptionDirectory.AutoSize = true;
        this.LabelDescriptionDirectory.Location = new System.Drawing.Point(110, 120);
        this.LabelDescriptionDirectory.Name = ResourceStrings.LoadString(-2115379706);
        this.LabelDescriptionDirectory.Size = new System.Drawing.Size(22, 13);
        this.LabelDescriptionDirectory.TabIndex = 11;
        this.LabelDescriptionDirectory.Text = ResourceStrings.LoadString(-2115379349);
        // 
        // bevelControl1
        // 
        this.bevelControl1.BevelStyle = Bevel.BevelStyle.None;
        this.bevelControl1.BevelType = Bevel.BevelType.Line;
        this.bevelControl1.HighlightColor = System.Drawing.SystemColors.ButtonHighlight;
        this.bevelControl1.Location = new System.Drawing.Point(12, 92);
        this.bevelControl1.Name = ResourceStrings.LoadString(-2115379675);
        this.bevelControl1.ShadowColor = System.Drawing.SystemColors.ButtonShadow;
        this.bevelControl1.Size = new System.Drawing.Size(358, 3);
        this.bevelControl1.TabIndex = 8;
        this.bevelControl1.Text = ResourceStrings.LoadString(-2115379675);
        // 
        // AboutDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(383, 148);
        this.Controls.Add(this.LabelDescriptionDirectory);
        this.Controls.Add(this.labelPath1);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.bevelControl1);
        this.Controls.Add(this.LabelDescriptionConnect);
        this.Controls.Add(this.LabelDescriptionOut);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.toolStrip1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.LoadString(-2115379623))));
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = ResourceStrings.LoadString(-2115379640);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = ResourceStrings.LoadString(-2115379592);
        this.Load += new System.EventHandler(this.AboutDialog_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AboutDialog_KeyDown);
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}

/// <summary>
/// A modal dialog that edits a SettingsDialog object through three pages: connection, file and
/// server. On Load, LoadSettings copies the object's values into the controls, and
/// UpdateControlStates then enables or disables the dependent controls. OK runs SaveSettings, which
/// writes every control value back into the same object, and then sets DialogResult.OK. Cancel
/// closes the dialog without writing anything. The caller must call SetSettings before the form
/// loads, because LoadSettings reads through GetSettings. The toolstrip buttons act as the page
/// selector: ShowPage selects the matching tab page and highlights the matching button.
/// </summary>
internal sealed class SettingsForm : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.ToolStrip pageToolStrip;

    private System.Windows.Forms.ToolStripButton connectionButton;

    private System.Windows.Forms.ToolStripButton fileButton;

    private System.Windows.Forms.ToolStripButton serverButton;

    private System.Windows.Forms.Panel bottomPanel;

    private System.Windows.Forms.Button okButton;

    private System.Windows.Forms.Button cancelButton;

    private MessageFilterTabControl pageTabControl;

    private System.Windows.Forms.TabPage connectionTabPage;

    private System.Windows.Forms.TabPage fileTabPage;

    private System.Windows.Forms.TabPage serverTabPage;

    private System.Windows.Forms.GroupBox fileGroupBox;

    private System.Windows.Forms.CheckBox showHeaderCheckBox;

    private System.Windows.Forms.RadioButton customLayoutRadioButton;

    private System.Windows.Forms.RadioButton standardLayoutRadioButton;

    private System.Windows.Forms.TextBox cacheFolderTextBox;

    private System.Windows.Forms.CheckBox useCacheCheckBox;

    private System.Windows.Forms.Button browseButton;

    private System.Windows.Forms.GroupBox serverGroupBox;

    private System.Windows.Forms.CheckBox previewNotesCheckBox;

    private System.Windows.Forms.CheckBox previewTextCheckBox;

    private System.Windows.Forms.CheckBox previewWmfCheckBox;

    private System.Windows.Forms.CheckBox previewIconsCheckBox;

    private System.Windows.Forms.CheckBox previewEmfCheckBox;

    private System.Windows.Forms.CheckBox previewTiffCheckBox;

    private System.Windows.Forms.CheckBox previewPngCheckBox;

    private System.Windows.Forms.CheckBox previewGifCheckBox;

    private System.Windows.Forms.CheckBox previewBmpCheckBox;

    private System.Windows.Forms.CheckBox previewJpegCheckBox;

    private System.Windows.Forms.CheckBox previewPdfCheckBox;

    private System.Windows.Forms.CheckBox previewHtmlCheckBox;

    private System.Windows.Forms.CheckBox previewLinksCheckBox;

    private Bevel.BevelControl separatorBevel;

    private System.Windows.Forms.GroupBox fileHelpGroupBox;

    private System.Windows.Forms.Label fileHelpLabel;

    private System.Windows.Forms.GroupBox serverHelpGroupBox;

    private System.Windows.Forms.Label serverHelpLabel;

    private System.Windows.Forms.GroupBox connectionGroupBox;

    private System.Windows.Forms.Label connectionLabel;

    private System.Windows.Forms.ComboBox doubleClickActionComboBox;

    private System.Windows.Forms.GroupBox connectionHelpGroupBox;

    private System.Windows.Forms.Label connectionHelpLabel;

    /// <summary>
    /// The object being edited. It is read on Load and written directly on OK, so the caller sees
    /// accepted changes through its own reference. It must not be null when the form loads.
    /// </summary>
    private SettingsDialog settings;

    /// <summary>
    /// The page shown at load time. ShowPage overwrites it on every page switch, so after the
    /// dialog closes it holds the last page the user viewed.
    /// </summary>
    private EditorContext currentPage;

    public SettingsForm()
    {
        this.InitializeComponent();
    }

    public SettingsDialog GetSettings()
    {
        return this.settings;
    }

    public void SetSettings(SettingsDialog value)
    {
        this.settings = value;
    }

    public EditorContext GetCurrentPage()
    {
        return this.currentPage;
    }

    public void SetCurrentPage(EditorContext value)
    {
        this.currentPage = value;
    }

    /// <summary>
    /// Any value other than the three handled pages falls back to the connection tab, so an
    /// unrecognized page still shows something.
    /// </summary>
    private System.Windows.Forms.TabPage GetTabPage(EditorContext page)
    {
        switch (page)
        {
        case EditorContext.Connection:
            return this.connectionTabPage;

        case EditorContext.File:
            return this.fileTabPage;

        case EditorContext.Server:
            return this.serverTabPage;

        default:
            return this.connectionTabPage;
        }
    }

    /// <summary>
    /// This mapping must stay in step with GetTabPage, so that the highlighted button matches the
    /// selected tab. It uses the same fallback to connection.
    /// </summary>
    private System.Windows.Forms.ToolStripButton GetPageButton(EditorContext page)
    {
        switch (page)
        {
        case EditorContext.Connection:
            return this.connectionButton;

        case EditorContext.File:
            return this.fileButton;

        case EditorContext.Server:
            return this.serverButton;

        default:
            return this.connectionButton;
        }
    }

    /// <summary>
    /// The page is recorded before any visual change. The chosen button is coloured with a colour
    /// name loaded from resources, every other button is reset to white, and then the tab page is
    /// selected.
    /// </summary>
    private void ShowPage(EditorContext page)
    {
        this.SetCurrentPage(page);
        System.Windows.Forms.ToolStripButton toolStripButton = this.GetPageButton(page);
        toolStripButton.BackColor = System.Drawing.Color.FromName(ResourceStrings.LoadString(-2115403239));
        // The type check skips toolstrip items that are not buttons.
        foreach (System.Windows.Forms.ToolStripItem toolStripItem in this.pageToolStrip.Items)
        {
            if (toolStripItem is System.Windows.Forms.ToolStripButton && toolStripItem != toolStripButton)
            {
                ((System.Windows.Forms.ToolStripButton)toolStripItem).BackColor = System.Drawing.Color.White;
            }
        }
        // This is the only place the visible page changes, so the toolstrip buttons are the user's
        // way to switch pages.
        this.pageTabControl.SelectedTab = this.GetTabPage(page);
    }

    /// <summary>
    /// LoadSettings must run first, because the enabled states depend on the radio button and check
    /// box values it sets.
    /// </summary>
    private void SettingsForm_Load(object sender, System.EventArgs e)
    {
        this.LoadSettings();
        this.UpdateControlStates();
    }

    private void LoadSettings()
    {
        // Enum values map to combo indexes 0 to 3, in the order the items are added in
        // InitializeComponent. A value outside these four cases leaves SelectedIndex at its
        // default of -1. SaveSettings then matches no case and leaves the stored action unchanged.
        switch (this.GetSettings().GetDoubleClickAction())
        {
        case ThemeKind.Current:
            this.doubleClickActionComboBox.SelectedIndex = 0;
            break;
        case ThemeKind.Selected:
            this.doubleClickActionComboBox.SelectedIndex = 1;
            break;
        case ThemeKind.Properties:
            this.doubleClickActionComboBox.SelectedIndex = 2;
            break;
        case ThemeKind.Item:
            this.doubleClickActionComboBox.SelectedIndex = 3;
            break;
        }
        // If the layout is neither Standard nor Custom, no radio button is checked. SaveSettings
        // then leaves the layout as it was, and UpdateControlStates disables the header, cache,
        // folder and browse controls.
        if (this.GetSettings().GetLayout() == LayoutOptions.Standard)
        {
            this.standardLayoutRadioButton.Checked = true;
        }
        else if (this.GetSettings().GetLayout() == LayoutOptions.Custom)
        {
            this.customLayoutRadioButton.Checked = true;
        }
        this.showHeaderCheckBox.Checked = this.GetSettings().GetShowHeader();
        this.useCacheCheckBox.Checked = this.GetSettings().GetUseCache();
        // The folder text is copied as it is. Neither this method nor SaveSettings checks it.
        this.cacheFolderTextBox.Text = this.GetSettings().GetCacheFolder();
        this.previewJpegCheckBox.Checked = this.GetSettings().GetPreviewJpeg();
        this.previewBmpCheckBox.Checked = this.GetSettings().GetPreviewBmp();
        this.previewGifCheckBox.Checked = this.GetSettings().GetPreviewGif();
        this.previewPngCheckBox.Checked = this.GetSettings().GetPreviewPng();
        this.previewTiffCheckBox.Checked = this.GetSettings().GetPreviewTiff();
        this.previewEmfCheckBox.Checked = this.GetSettings().GetPreviewEmf();
        this.previewIconsCheckBox.Checked = this.GetSettings().GetPreviewIcons();
        this.previewWmfCheckBox.Checked = this.GetSettings().GetPreviewWmf();
        this.previewTextCheckBox.Checked = this.GetSettings().GetPreviewText();
        this.previewNotesCheckBox.Checked = this.GetSettings().GetPreviewNotes();
        this.previewPdfCheckBox.Checked = this.GetSettings().GetPreviewPdf();
        this.previewHtmlCheckBox.Checked = this.GetSettings().GetPreviewHtml();
        this.previewLinksCheckBox.Checked = this.GetSettings().GetPreviewLinks();
        // The page is shown only after every control has been filled.
        this.ShowPage(this.GetCurrentPage());
    }

    /// <summary>
    /// Returns true once every control value has been written. AcceptSettings sets DialogResult.OK
    /// only when this returns true.
    /// </summary>
    private bool SaveSettings()
    {
        bool result = false;
        // This is the inverse of the mapping in LoadSettings. Index -1, meaning nothing is
        // selected, matches no case.
        switch (this.doubleClickActionComboBox.SelectedIndex)
        {
        case 0:
            this.GetSettings().SetDoubleClickAction(ThemeKind.Current);
            break;
        case 1:
            this.GetSettings().SetDoubleClickAction(ThemeKind.Selected);
            break;
        case 2:
            this.GetSettings().SetDoubleClickAction(ThemeKind.Properties);
            break;
        case 3:
            this.GetSettings().SetDoubleClickAction(ThemeKind.Item);
            break;
        }
        // The radio buttons share a group box, so at most one is checked. If neither is checked,
        // the stored layout is left unchanged.
        if (this.standardLayoutRadioButton.Checked)
        {
            this.GetSettings().SetLayout(LayoutOptions.Standard);
        }
        else if (this.customLayoutRadioButton.Checked)
        {
            this.GetSettings().SetLayout(LayoutOptions.Custom);
        }
        // Values are saved even from disabled controls. For example, under the standard layout the
        // cache check box is disabled, but its checked state is still written.
        this.GetSettings().SetShowHeader(this.showHeaderCheckBox.Checked);
        this.GetSettings().SetUseCache(this.useCacheCheckBox.Checked);
        this.GetSettings().SetCacheFolder(this.cacheFolderTextBox.Text);
        this.GetSettings().SetPreviewJpeg(this.previewJpegCheckBox.Checked);
        this.GetSettings().SetPreviewBmp(this.previewBmpCheckBox.Checked);
        this.GetSettings().SetPreviewGif(this.previewGifCheckBox.Checked);
        this.GetSettings().SetPreviewPng(this.previewPngCheckBox.Checked);
        this.GetSettings().SetPreviewTiff(this.previewTiffCheckBox.Checked);
        this.GetSettings().SetPreviewEmf(this.previewEmfCheckBox.Checked);
        this.GetSettings().SetPreviewIcons(this.previewIconsCheckBox.Checked);
        this.GetSettings().SetPreviewWmf(this.previewWmfCheckBox.Checked);
        this.GetSettings().SetPreviewText(this.previewTextCheckBox.Checked);
        this.GetSettings().SetPreviewNotes(this.previewNotesCheckBox.Checked);
        this.GetSettings().SetPreviewPdf(this.previewPdfCheckBox.Checked);
        this.GetSettings().SetPreviewHtml(this.previewHtmlCheckBox.Checked);
        this.GetSettings().SetPreviewLinks(this.previewLinksCheckBox.Checked);
        result = true;
        return result;
    }

    /// <summary>
    /// The show-header box is enabled only for the standard layout, and the cache box only for the
    /// custom layout. The folder box and browse button need both the custom layout and a checked
    /// cache box. For example, with custom layout and cache unchecked, the cache box is enabled
    /// while the folder box and browse button are disabled.
    /// </summary>
    private void UpdateControlStates()
    {
        this.showHeaderCheckBox.Enabled = this.standardLayoutRadioButton.Checked;
        this.useCacheCheckBox.Enabled = this.customLayoutRadioButton.Checked;
        this.cacheFolderTextBox.Enabled = (this.useCacheCheckBox.Checked && this.customLayoutRadioButton.Checked);
        this.browseButton.Enabled = (this.useCacheCheckBox.Checked && this.customLayoutRadioButton.Checked);
    }

    /// <summary>
    /// Setting DialogResult on a modal form closes it. Esc reaches this handler through the form's
    /// CancelButton, so SaveSettings never runs on that path.
    /// </summary>
    private void CancelSettings()
    {
        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    }

    /// <summary>
    /// okButton has no DialogResult of its own, so the dialog closes only through this assignment.
    /// Enter reaches it through AcceptButton.
    /// </summary>
    private void AcceptSettings()
    {
        if (this.SaveSettings())
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }

    private void connectionButton_Click(object sender, System.EventArgs e)
    {
        this.ShowPage(EditorContext.Connection);
    }

    private void fileButton_Click(object sender, System.EventArgs e)
    {
        this.ShowPage(EditorContext.File);
    }

    private void serverButton_Click(object sender, System.EventArgs e)
    {
        this.ShowPage(EditorContext.Server);
    }

    /// <summary>
    /// Uses an OpenFileDialog, so the text box receives the full path of the file the user picked.
    /// Dismissing the dialog leaves the current text unchanged.
    /// </summary>
    private void browseButton_Click(object sender, System.EventArgs e)
    {
        // The using block disposes the dialog after it closes.
        using (System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog())
        {
            openFileDialog.Filter = ResourceStrings.LoadString(-2115403256);
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.cacheFolderTextBox.Text = openFileDialog.FileName;
            }
        }
    }

    private void cancelButton_Click(object sender, System.EventArgs e)
    {
        this.CancelSettings();
    }

    private void okButton_Click(object sender, System.EventArgs e)
    {
        this.AcceptSettings();
    }

    /// <summary>
    /// Each layout or cache click recomputes every enabled state, so the rules live in one method.
    /// </summary>
    private void standardLayoutRadioButton_Click(object sender, System.EventArgs e)
    {
        this.UpdateControlStates();
    }

    private void showHeaderCheckBox_Click(object sender, System.EventArgs e)
    {
        this.UpdateControlStates();
    }

    private void customLayoutRadioButton_Click(object sender, System.EventArgs e)
    {
        this.UpdateControlStates();
    }

    private void useCacheCheckBox_Click(object sender, System.EventArgs e)
    {
        this.UpdateControlStates();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and positions every control, hooks each Click handler and the Load event, and makes
    /// okButton and cancelButton the AcceptButton and CancelButton. The order of the combo items
    /// here sets the indexes that LoadSettings and SaveSettings rely on. Names, texts, the filter,
    /// images and the icon are loaded from resources by numeric id. The toolstrip buttons start
    /// white until ShowPage colours the current one.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
        this.pageToolStrip = new System.Windows.Forms.ToolStrip();
        this.connectionButton = new System.Windows.Forms.ToolStripButton();
        this.fileButton = new System.Windows.Forms.ToolStripButton();
        this.serverButton = new System.Windows.Forms.ToolStripButton();
        this.bottomPanel = new System.Windows.Forms.Panel();
        this.okButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.pageTabControl = new MessageFilterTabControl();
        this.connectionTabPage = new System.Windows.Forms.TabPage();
        this.connectionGroupBox = new System.Windows.Forms.GroupBox();
        this.connectionLabel = new System.Windows.Forms.Label();
        this.doubleClickActionComboBox = new System.Windows.Forms.ComboBox();
        this.connectionHelpGroupBox = new System.Windows.Forms.GroupBox();
        this.connectionHelpLabel = new System.Windows.Forms.Label();
        this.fileTabPage = new System.Windows.Forms.TabPage();
        this.fileHelpGroupBox = new System.Windows.Forms.GroupBox();
        this.fileHelpLabel = new System.Windows.Forms.Label();
        this.fileGroupBox = new System.Windows.Forms.GroupBox();
        this.browseButton = new System.Windows.Forms.Button();
        this.cacheFolderTextBox = new System.Windows.Forms.TextBox();
        this.useCacheCheckBox = new System.Windows.Forms.CheckBox();
        this.showHeaderCheckBox = new System.Windows.Forms.CheckBox();
        this.customLayoutRadioButton = new System.Windows.Forms.RadioButton();
        this.standardLayoutRadioButton = new System.Windows.Forms.RadioButton();
        this.serverTabPage = new System.Windows.Forms.TabPage();
        this.serverHelpGroupBox = new System.Windows.Forms.GroupBox();
        this.serverHelpLabel = new System.Windows.Forms.Label();
        this.serverGroupBox = new System.Windows.Forms.GroupBox();
        this.separatorBevel = new Bevel.BevelControl();
        this.previewLinksCheckBox = new System.Windows.Forms.CheckBox();
        this.previewHtmlCheckBox = new System.Windows.Forms.CheckBox();
        this.previewPdfCheckBox = new System.Windows.Forms.CheckBox();
        this.previewNotesCheckBox = new System.Windows.Forms.CheckBox();
        this.previewTextCheckBox = new System.Windows.Forms.CheckBox();
        this.previewWmfCheckBox = new System.Windows.Forms.CheckBox();
        this.previewIconsCheckBox = new System.Windows.Forms.CheckBox();
        this.previewEmfCheckBox = new System.Windows.Forms.CheckBox();
        this.previewTiffCheckBox = new System.Windows.Forms.CheckBox();
        this.previewPngCheckBox = new System.Windows.Forms.CheckBox();
        this.previewGifCheckBox = new System.Windows.Forms.CheckBox();
        this.previewBmpCheckBox = new System.Windows.Forms.CheckBox();
        this.previewJpegCheckBox = new System.Windows.Forms.CheckBox();
        this.pageToolStrip.SuspendLayout();
        this.bottomPanel.SuspendLayout();
        this.pageTabControl.SuspendLayout();
        this.connectionTabPage.SuspendLayout();
        this.connectionGroupBox.SuspendLayout();
        this.connectionHelpGroupBox.SuspendLayout();
        this.fileTabPage.SuspendLayout();
        this.fileHelpGroupBox.SuspendLayout();
        this.fileGroupBox.SuspendLayout();
        this.serverTabPage.SuspendLayout();
        this.serverHelpGroupBox.SuspendLayout();
        this.serverGroupBox.SuspendLayout();
        base.SuspendLayout();
        this.pageToolStrip.BackColor = System.Drawing.Color.White;
        this.pageToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.pageToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.pageToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
        {
            this.connectionButton,
            this.fileButton,
            this.serverButton
        });
        this.pageToolStrip.Location = new System.Drawing.Point(0, 0);
        this.pageToolStrip.Name = ResourceStrings.LoadString(-2115403151);
        this.pageToolStrip.ShowItemToolTips = false;
        this.pageToolStrip.Size = new System.Drawing.Size(488, 54);
        this.pageToolStrip.TabIndex = 2;
        this.connectionButton.BackColor = System.Drawing.Color.White;
        this.connectionButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(ResourceStrings.LoadString(-2115403166));
        this.connectionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.connectionButton.Name = ResourceStrings.LoadString(-2115403109);
        this.connectionButton.Size = new System.Drawing.Size(52, 51);
        this.connectionButton.Text = ResourceStrings.LoadString(-2115403126);
        this.connectionButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.connectionButton.Click += new System.EventHandler(this.connectionButton_Click);
        this.fileButton.BackColor = System.Drawing.Color.White;
        this.fileButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(ResourceStrings.LoadString(-2115403079));
        this.fileButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.fileButton.Name = ResourceStrings.LoadString(-2115403092);
        this.fileButton.Size = new System.Drawing.Size(45, 51);
        this.fileButton.Text = ResourceStrings.LoadString(-2115403043);
        this.fileButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.fileButton.Click += new System.EventHandler(this.fileButton_Click);
        this.serverButton.BackColor = System.Drawing.Color.White;
        this.serverButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(ResourceStrings.LoadString(-2115403064));
        this.serverButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.serverButton.Name = ResourceStrings.LoadString(-2115403036);
        this.serverButton.Size = new System.Drawing.Size(85, 51);
        this.serverButton.Text = ResourceStrings.LoadString(-2115377772);
        this.serverButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.serverButton.Click += new System.EventHandler(this.serverButton_Click);
        this.bottomPanel.Controls.Add(this.okButton);
        this.bottomPanel.Controls.Add(this.cancelButton);
        this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.bottomPanel.Location = new System.Drawing.Point(0, 322);
        this.bottomPanel.Name = ResourceStrings.LoadString(-2115396216);
        this.bottomPanel.Size = new System.Drawing.Size(488, 32);
        this.bottomPanel.TabIndex = 3;
        this.okButton.Location = new System.Drawing.Point(318, 1);
        this.okButton.Name = ResourceStrings.LoadString(-2115397482);
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 1;
        this.okButton.Text = ResourceStrings.LoadString(-2115386956);
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(399, 1);
        this.cancelButton.Name = ResourceStrings.LoadString(-2115396169);
        this.cancelButton.Size = new System.Drawing.Size(75, 23);
        this.cancelButton.TabIndex = 0;
        this.cancelButton.Text = ResourceStrings.LoadString(-2115386939);
        this.cancelButton.UseVisualStyleBackColor = true;
        this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
        this.pageTabControl.Controls.Add(this.connectionTabPage);
        this.pageTabControl.Controls.Add(this.fileTabPage);
        this.pageTabControl.Controls.Add(this.serverTabPage);
        this.pageTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pageTabControl.ItemSize = new System.Drawing.Size(58, 1);
        this.pageTabControl.Location = new System.Drawing.Point(0, 54);
        this.pageTabControl.Name = ResourceStrings.LoadString(-2115400422);
        this.pageTabControl.SelectedIndex = 0;
        this.pageTabControl.SetEnabled(false);
        this.pageTabControl.Size = new System.Drawing.Size(488, 268);
        this.pageTabControl.TabIndex = 4;
        this.connectionTabPage.BackColor = System.Drawing.SystemColors.Control;
        this.connectionTabPage.Controls.Add(this.connectionGroupBox);
        this.connectionTabPage.Controls.Add(this.connectionHelpGroupBox);
        this.connectionTabPage.Location = new System.Drawing.Point(4, 5);
        this.connectionTabPage.Name = ResourceStrings.LoadString(-2115400440);
        this.connectionTabPage.Padding = new System.Windows.Forms.Padding(3);
        this.connectionTabPage.Size = new System.Drawing.Size(480, 259);
        this.connectionTabPage.TabIndex = 0;
        this.connectionTabPage.Text = ResourceStrings.LoadString(-2115400440);
        this.connectionGroupBox.Controls.Add(this.connectionLabel);
        this.connectionGroupBox.Controls.Add(this.doubleClickActionComboBox);
        this.connectionGroupBox.Location = new System.Drawing.Point(8, 8);
        this.connectionGroupBox.Name = ResourceStrings.LoadString(-2115400392);
        this.connectionGroupBox.Size = new System.Drawing.Size(464, 54);
        this.connectionGroupBox.TabIndex = 3;
        this.connectionGroupBox.TabStop = false;
        this.connectionGroupBox.Text = ResourceStrings.LoadString(-2115400408);
        this.connectionLabel.AutoSize = true;
        this.connectionLabel.Location = new System.Drawing.Point(12, 20);
        this.connectionLabel.Name = ResourceStrings.LoadString(-2115397502);
        this.connectionLabel.Size = new System.Drawing.Size(220, 13);
        this.connectionLabel.TabIndex = 1;
        this.connectionLabel.Text = ResourceStrings.LoadString(-2115400362);
        this.doubleClickActionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.doubleClickActionComboBox.FormattingEnabled = true;
        this.doubleClickActionComboBox.Items.AddRange(new object[]
        {
            ResourceStrings.LoadString(-2115377596),
            ResourceStrings.LoadString(-2115387211),
            ResourceStrings.LoadString(-2115377441),
            ResourceStrings.LoadString(-2115378892)
        });
        this.doubleClickActionComboBox.Location = new System.Drawing.Point(238, 16);
        this.doubleClickActionComboBox.Name = ResourceStrings.LoadString(-2115400269);
        this.doubleClickActionComboBox.Size = new System.Drawing.Size(212, 21);
        this.doubleClickActionComboBox.TabIndex = 0;
        this.connectionHelpGroupBox.Controls.Add(this.connectionHelpLabel);
        this.connectionHelpGroupBox.Location = new System.Drawing.Point(8, 169);
        this.connectionHelpGroupBox.Name = ResourceStrings.LoadString(-2115400236);
        this.connectionHelpGroupBox.Size = new System.Drawing.Size(464, 84);
        this.connectionHelpGroupBox.TabIndex = 2;
        this.connectionHelpGroupBox.TabStop = false;
        this.connectionHelpGroupBox.Text = ResourceStrings.LoadString(-2115371358);
        this.connectionHelpLabel.Location = new System.Drawing.Point(12, 22);
        this.connectionHelpLabel.Name = ResourceStrings.LoadString(-2115396804);
        this.connectionHelpLabel.Size = new System.Drawing.Size(441, 40);
        this.connectionHelpLabel.TabIndex = 16;
        this.connectionHelpLabel.Text = ResourceStrings.LoadString(-2115400252);
        this.fileTabPage.BackColor = System.Drawing.SystemColors.Control;
        this.fileTabPage.Controls.Add(this.fileHelpGroupBox);
        this.fileTabPage.Controls.Add(this.fileGroupBox);
        this.fileTabPage.Location = new System.Drawing.Point(4, 5);
        this.fileTabPage.Name = ResourceStrings.LoadString(-2115400531);
        this.fileTabPage.Padding = new System.Windows.Forms.Padding(3);
        this.fileTabPage.Size = new System.Drawing.Size(480, 259);
        this.fileTabPage.TabIndex = 1;
        this.fileTabPage.Text = ResourceStrings.LoadString(-2115400531);
        this.fileHelpGroupBox.Controls.Add(this.fileHelpLabel);
        this.fileHelpGroupBox.Location = new System.Drawing.Point(8, 169);
        this.fileHelpGroupBox.Name = ResourceStrings.LoadString(-2115375043);
        this.fileHelpGroupBox.Size = new System.Drawing.Size(464, 84);
        this.fileHelpGroupBox.TabIndex = 1;
        this.fileHelpGroupBox.TabStop = false;
        this.fileHelpGroupBox.Text = ResourceStrings.LoadString(-2115371358);
        this.fileHelpLabel.Location = new System.Drawing.Point(12, 22);
        this.fileHelpLabel.Name = ResourceStrings.LoadString(-2115379252);
        this.fileHelpLabel.Size = new System.Drawing.Size(441, 40);
        this.fileHelpLabel.TabIndex = 16;
        this.fileHelpLabel.Text = ResourceStrings.LoadString(-2115400485);
        this.fileGroupBox.Controls.Add(this.browseButton);
        this.fileGroupBox.Controls.Add(this.cacheFolderTextBox);
        this.fileGroupBox.Controls.Add(this.useCacheCheckBox);
        this.fileGroupBox.Controls.Add(this.showHeaderCheckBox);
        this.fileGroupBox.Controls.Add(this.customLayoutRadioButton);
        this.fileGroupBox.Controls.Add(this.standardLayoutRadioButton);
        this.fileGroupBox.Location = new System.Drawing.Point(8, 8);
        this.fileGroupBox.Name = ResourceStrings.LoadString(-2115371342);
        this.fileGroupBox.Size = new System.Drawing.Size(464, 155);
        this.fileGroupBox.TabIndex = 0;
        this.fileGroupBox.TabStop = false;
        this.fileGroupBox.Text = ResourceStrings.LoadString(-2115399711);
        this.browseButton.Location = new System.Drawing.Point(433, 112);
        this.browseButton.Name = ResourceStrings.LoadString(-2115400112);
        this.browseButton.Size = new System.Drawing.Size(25, 20);
        this.browseButton.TabIndex = 8;
        this.browseButton.Text = ResourceStrings.LoadString(-2115400079);
        this.browseButton.UseVisualStyleBackColor = true;
        this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
        this.cacheFolderTextBox.Location = new System.Drawing.Point(132, 112);
        this.cacheFolderTextBox.Name = ResourceStrings.LoadString(-2115400069);
        this.cacheFolderTextBox.Size = new System.Drawing.Size(301, 20);
        this.cacheFolderTextBox.TabIndex = 7;
        this.useCacheCheckBox.AutoSize = true;
        this.useCacheCheckBox.Location = new System.Drawing.Point(35, 112);
        this.useCacheCheckBox.Name = ResourceStrings.LoadString(-2115400045);
        this.useCacheCheckBox.Size = new System.Drawing.Size(96, 17);
        this.useCacheCheckBox.TabIndex = 6;
        this.useCacheCheckBox.Text = ResourceStrings.LoadString(-2115400050);
        this.useCacheCheckBox.UseVisualStyleBackColor = true;
        this.useCacheCheckBox.Click += new System.EventHandler(this.useCacheCheckBox_Click);
        this.showHeaderCheckBox.AutoSize = true;
        this.showHeaderCheckBox.Location = new System.Drawing.Point(35, 56);
        this.showHeaderCheckBox.Name = ResourceStrings.LoadString(-2115399981);
        this.showHeaderCheckBox.Size = new System.Drawing.Size(149, 17);
        this.showHeaderCheckBox.TabIndex = 5;
        this.showHeaderCheckBox.Text = ResourceStrings.LoadString(-2115399993);
        this.showHeaderCheckBox.UseVisualStyleBackColor = true;
        this.showHeaderCheckBox.Click += new System.EventHandler(this.showHeaderCheckBox_Click);
        this.customLayoutRadioButton.AutoSize = true;
        this.customLayoutRadioButton.Location = new System.Drawing.Point(16, 88);
        this.customLayoutRadioButton.Name = ResourceStrings.LoadString(-2115401472);
        this.customLayoutRadioButton.Size = new System.Drawing.Size(108, 17);
        this.customLayoutRadioButton.TabIndex = 4;
        this.customLayoutRadioButton.TabStop = true;
        this.customLayoutRadioButton.Text = ResourceStrings.LoadString(-2115401424);
        this.customLayoutRadioButton.UseVisualStyleBackColor = true;
        this.customLayoutRadioButton.Click += new System.EventHandler(this.customLayoutRadioButton_Click);
        this.standardLayoutRadioButton.AutoSize = true;
        this.standardLayoutRadioButton.Location = new System.Drawing.Point(16, 32);
        this.standardLayoutRadioButton.Name = ResourceStrings.LoadString(-2115401432);
        this.standardLayoutRadioButton.Size = new System.Drawing.Size(233, 17);
        this.standardLayoutRadioButton.TabIndex = 3;
        this.standardLayoutRadioButton.TabStop = true;
        this.standardLayoutRadioButton.Text = ResourceStrings.LoadString(-2115401385);
        this.standardLayoutRadioButton.UseVisualStyleBackColor = true;
        this.standardLayoutRadioButton.Click += new System.EventHandler(this.standardLayoutRadioButton_Click);
        this.serverTabPage.BackColor = System.Drawing.SystemColors.Control;
        this.serverTabPage.Controls.Add(this.serverHelpGroupBox);
        this.serverTabPage.Controls.Add(this.serverGroupBox);
        this.serverTabPage.Location = new System.Drawing.Point(4, 5);
        this.serverTabPage.Name = ResourceStrings.LoadString(-2115401330);
        this.serverTabPage.Padding = new System.Windows.Forms.Padding(3);
        this.serverTabPage.Size = new System.Drawing.Size(480, 259);
        this.serverTabPage.TabIndex = 2;
        this.serverTabPage.Text = ResourceStrings.LoadString(-2115401330);
        this.serverHelpGroupBox.Controls.Add(this.serverHelpLabel);
        this.serverHelpGroupBox.Location = new System.Drawing.Point(8, 169);
        this.serverHelpGroupBox.Name = ResourceStrings.LoadString(-2115373370);
        this.serverHelpGroupBox.Size = new System.Drawing.Size(464, 84);
        this.serverHelpGroupBox.TabIndex = 1;
        this.serverHelpGroupBox.TabStop = false;
        this.serverHelpGroupBox.Text = ResourceStrings.LoadString(-2115371358);
        this.serverHelpLabel.Location = new System.Drawing.Point(12, 22);
        this.serverHelpLabel.Name = ResourceStrings.LoadString(-2115374639);
        this.serverHelpLabel.Size = new System.Drawing.Size(441, 28);
        this.serverHelpLabel.TabIndex = 15;
        this.serverHelpLabel.Text = ResourceStrings.LoadString(-2115401307);
        this.serverGroupBox.Controls.Add(this.separatorBevel);
        this.serverGroupBox.Controls.Add(this.previewLinksCheckBox);
        this.serverGroupBox.Controls.Add(this.previewHtmlCheckBox);
        this.serverGroupBox.Controls.Add(this.previewPdfCheckBox);
        this.serverGroupBox.Controls.Add(this.previewNotesCheckBox);
        this.serverGroupBox.Controls.Add(this.previewTextCheckBox);
        this.serverGroupBox.Controls.Add(this.previewWmfCheckBox);
        this.serverGroupBox.Controls.Add(this.previewIconsCheckBox);
        this.serverGroupBox.Controls.Add(this.previewEmfCheckBox);
        this.serverGroupBox.Controls.Add(this.previewTiffCheckBox);
        this.serverGroupBox.Controls.Add(this.previewPngCheckBox);
        this.serverGroupBox.Controls.Add(this.previewGifCheckBox);
        this.serverGroupBox.Controls.Add(this.previewBmpCheckBox);
        this.serverGroupBox.Controls.Add(this.previewJpegCheckBox);
        this.serverGroupBox.Location = new System.Drawing.Point(8, 8);
        this.serverGroupBox.Name = ResourceStrings.LoadString(-2115371050);
        this.serverGroupBox.Size = new System.Drawing.Size(464, 155);
        this.serverGroupBox.TabIndex = 0;
        this.serverGroupBox.TabStop = false;
        this.serverGroupBox.Text = ResourceStrings.LoadString(-2115401492);
        this.separatorBevel.BevelStyle = Bevel.BevelStyle.Lowered;
        this.separatorBevel.BevelType = Bevel.BevelType.Flat;
        this.separatorBevel.HighlightColor = System.Drawing.SystemColors.ButtonHighlight;
        this.separatorBevel.Location = new System.Drawing.Point(16, 104);
        this.separatorBevel.Name = ResourceStrings.LoadString(-2115379675);
        this.separatorBevel.ShadowColor = System.Drawing.SystemColors.ButtonShadow;
        this.separatorBevel.Size = new System.Drawing.Size(440, 2);
        this.separatorBevel.TabIndex = 13;
        this.separatorBevel.Text = ResourceStrings.LoadString(-2115379675);
        this.previewLinksCheckBox.AutoSize = true;
        this.previewLinksCheckBox.ForeColor = System.Drawing.Color.Red;
        this.previewLinksCheckBox.Location = new System.Drawing.Point(216, 120);
        this.previewLinksCheckBox.Name = ResourceStrings.LoadString(-2115400863);
        this.previewLinksCheckBox.Size = new System.Drawing.Size(96, 17);
        this.previewLinksCheckBox.TabIndex = 12;
        this.previewLinksCheckBox.Text = ResourceStrings.LoadString(-2115400815);
        this.previewLinksCheckBox.UseVisualStyleBackColor = true;
        this.previewHtmlCheckBox.AutoSize = true;
        this.previewHtmlCheckBox.ForeColor = System.Drawing.Color.Red;
        this.previewHtmlCheckBox.Location = new System.Drawing.Point(116, 120);
        this.previewHtmlCheckBox.Name = ResourceStrings.LoadString(-2115400832);
        this.previewHtmlCheckBox.Size = new System.Drawing.Size(96, 17);
        this.previewHtmlCheckBox.TabIndex = 11;
        this.previewHtmlCheckBox.Text = ResourceStrings.LoadString(-2115400781);
        this.previewHtmlCheckBox.UseVisualStyleBackColor = true;
        this.previewPdfCheckBox.AutoSize = true;
        this.previewPdfCheckBox.ForeColor = System.Drawing.Color.Red;
        this.previewPdfCheckBox.Location = new System.Drawing.Point(16, 120);
        this.previewPdfCheckBox.Name = ResourceStrings.LoadString(-2115400796);
        this.previewPdfCheckBox.Size = new System.Drawing.Size(87, 17);
        this.previewPdfCheckBox.TabIndex = 10;
        this.previewPdfCheckBox.Text = ResourceStrings.LoadString(-2115400748);
        this.previewPdfCheckBox.UseVisualStyleBackColor = true;
        this.previewNotesCheckBox.AutoSize = true;
        this.previewNotesCheckBox.Location = new System.Drawing.Point(316, 24);
        this.previewNotesCheckBox.Name = ResourceStrings.LoadString(-2115400762);
        this.previewNotesCheckBox.Size = new System.Drawing.Size(120, 17);
        this.previewNotesCheckBox.TabIndex = 9;
        this.previewNotesCheckBox.Text = ResourceStrings.LoadString(-2115400705);
        this.previewNotesCheckBox.UseVisualStyleBackColor = true;
        this.previewTextCheckBox.AutoSize = true;
        this.previewTextCheckBox.Location = new System.Drawing.Point(216, 72);
        this.previewTextCheckBox.Name = ResourceStrings.LoadString(-2115401208);
        this.previewTextCheckBox.Size = new System.Drawing.Size(87, 17);
        this.previewTextCheckBox.TabIndex = 8;
        this.previewTextCheckBox.Text = ResourceStrings.LoadString(-2115401160);
        this.previewTextCheckBox.UseVisualStyleBackColor = true;
        this.previewWmfCheckBox.AutoSize = true;
        this.previewWmfCheckBox.Location = new System.Drawing.Point(216, 48);
        this.previewWmfCheckBox.Name = ResourceStrings.LoadString(-2115401174);
        this.previewWmfCheckBox.Size = new System.Drawing.Size(88, 17);
        this.previewWmfCheckBox.TabIndex = 7;
        this.previewWmfCheckBox.Text = ResourceStrings.LoadString(-2115401123);
        this.previewWmfCheckBox.UseVisualStyleBackColor = true;
        this.previewIconsCheckBox.AutoSize = true;
        this.previewIconsCheckBox.Location = new System.Drawing.Point(216, 24);
        this.previewIconsCheckBox.Name = ResourceStrings.LoadString(-2115401138);
        this.previewIconsCheckBox.Size = new System.Drawing.Size(84, 17);
        this.previewIconsCheckBox.TabIndex = 6;
        this.previewIconsCheckBox.Text = ResourceStrings.LoadString(-2115401090);
        this.previewIconsCheckBox.UseVisualStyleBackColor = true;
        this.previewEmfCheckBox.AutoSize = true;
        this.previewEmfCheckBox.Location = new System.Drawing.Point(116, 72);
        this.previewEmfCheckBox.Name = ResourceStrings.LoadString(-2115401072);
        this.previewEmfCheckBox.Size = new System.Drawing.Size(88, 17);
        this.previewEmfCheckBox.TabIndex = 5;
        this.previewEmfCheckBox.Text = ResourceStrings.LoadString(-2115401088);
        this.previewEmfCheckBox.UseVisualStyleBackColor = true;
        this.previewTiffCheckBox.AutoSize = true;
        this.previewTiffCheckBox.Location = new System.Drawing.Point(116, 48);
        this.previewTiffCheckBox.Name = ResourceStrings.LoadString(-2115401038);
        this.previewTiffCheckBox.Size = new System.Drawing.Size(89, 17);
        this.previewTiffCheckBox.TabIndex = 4;
        this.previewTiffCheckBox.Text = ResourceStrings.LoadString(-2115401054);
        this.previewTiffCheckBox.UseVisualStyleBackColor = true;
        this.previewPngCheckBox.AutoSize = true;
        this.previewPngCheckBox.Location = new System.Drawing.Point(116, 24);
        this.previewPngCheckBox.Name = ResourceStrings.LoadString(-2115401004);
        this.previewPngCheckBox.Size = new System.Drawing.Size(92, 17);
        this.previewPngCheckBox.TabIndex = 3;
        this.previewPngCheckBox.Text = ResourceStrings.LoadString(-2115401020);
        this.previewPngCheckBox.UseVisualStyleBackColor = true;
        this.previewGifCheckBox.AutoSize = true;
        this.previewGifCheckBox.Location = new System.Drawing.Point(16, 72);
        this.previewGifCheckBox.Name = ResourceStrings.LoadString(-2115400970);
        this.previewGifCheckBox.Size = new System.Drawing.Size(83, 17);
        this.previewGifCheckBox.TabIndex = 2;
        this.previewGifCheckBox.Text = ResourceStrings.LoadString(-2115400986);
        this.previewGifCheckBox.UseVisualStyleBackColor = true;
        this.previewBmpCheckBox.AutoSize = true;
        this.previewBmpCheckBox.Location = new System.Drawing.Point(16, 48);
        this.previewBmpCheckBox.Name = ResourceStrings.LoadString(-2115390184);
        this.previewBmpCheckBox.Size = new System.Drawing.Size(89, 17);
        this.previewBmpCheckBox.TabIndex = 1;
        this.previewBmpCheckBox.Text = ResourceStrings.LoadString(-2115390200);
        this.previewBmpCheckBox.UseVisualStyleBackColor = true;
        this.previewJpegCheckBox.AutoSize = true;
        this.previewJpegCheckBox.Location = new System.Drawing.Point(16, 24);
        this.previewJpegCheckBox.Name = ResourceStrings.LoadString(-2115390150);
        this.previewJpegCheckBox.Size = new System.Drawing.Size(93, 17);
        this.previewJpegCheckBox.TabIndex = 0;
        this.previewJpegCheckBox.Text = ResourceStrings.LoadString(-2115390166);
        this.previewJpegCheckBox.UseVisualStyleBackColor = true;
        this.AcceptButton = this.okButton;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cancelButton;
        base.ClientSize = new System.Drawing.Size(488, 354);
        base.Controls.Add(this.pageTabControl);
        base.Controls.Add(this.bottomPanel);
        base.Controls.Add(this.pageToolStrip);
        base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(ResourceStrings.LoadString(-2115379623));
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = ResourceStrings.LoadString(-2115390113);
        base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = ResourceStrings.LoadString(-2115402967);
        base.Load += new System.EventHandler(this.SettingsForm_Load);
        this.pageToolStrip.ResumeLayout(false);
        this.pageToolStrip.PerformLayout();
        this.bottomPanel.ResumeLayout(false);
        this.pageTabControl.ResumeLayout(false);
        this.connectionTabPage.ResumeLayout(false);
        this.connectionGroupBox.ResumeLayout(false);
        this.connectionGroupBox.PerformLayout();
        this.connectionHelpGroupBox.ResumeLayout(false);
        this.fileTabPage.ResumeLayout(false);
        this.fileHelpGroupBox.ResumeLayout(false);
        this.fileGroupBox.ResumeLayout(false);
        this.fileGroupBox.PerformLayout();
        this.serverTabPage.ResumeLayout(false);
        this.serverHelpGroupBox.ResumeLayout(false);
        this.serverGroupBox.ResumeLayout(false);
        this.serverGroupBox.PerformLayout();
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}

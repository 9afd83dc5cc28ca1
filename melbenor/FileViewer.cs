/*
 * A user control that previews a file, a piece of text or a web address on one of several tab
 * pages, under a header that shows the title. SetFilePath, SetText and SetUrl store their value
 * and record in _mode which kind of content is current. Display clears the previous content, then
 * chooses the text, image, browser, error or not-allowed page from _mode, the file extension and
 * the host's preview options. The host must be set, through Load or SetHost, before Display runs,
 * because every option check goes through it. Each path that shows a page ends by giving focus
 * back to the last-selected control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Prohlížeč obsahu souboru.
/// </summary>
internal sealed partial class FileViewer : UserControl {
    #region Attributes
    private string _filePath;
    private string _text;
    private string _url;
    /// <summary>
    /// Set by whichever of SetFilePath, SetText or SetUrl ran last, and reset to NONE by ShowStart;
    /// Display branches on it. The other content fields keep their old values, but Display reads
    /// only the one that matches this mode.
    /// </summary>
    private ContentMode _mode;
    private IContainer components;
    private MessageFilterTabControl tabControl;
    private TabPage tabPageNotAllowed;
    private TabPage tabPageText;
    private Label labelNotAllowed;
    private TextBox textBoxContent;
    private TabPage tabPageImage;
    private TabPage tabPageError;
    private Label labelError;
    private TabPage tabPageBrowser;
    private TabPage tabPageStart;
    private Panel panelImage;
    private PictureBox pictureBoxImage;
    private GradientHeader header;
    private TransparentLabel labelTitle;
    private PictureBox pictureBoxError;
    private PictureBox pictureBoxNotAllowed;
    private LinkLabel linkLabelSettings;
    private Label labelSettings;
    private Label labelHint;
    public WebBrowser Browser;
    /// <summary>
    /// Its Options decide which previews Display and ShowFile may show; it is dereferenced without
    /// a null check.
    /// </summary>
    private AppInfo _appl;
    /// <summary>
    /// Receives focus again after each page switch; when it is null, focus is left where it is.
    /// </summary>
    private Control _lastSelectedControl;
    /// <summary>
    /// Filled lazily by GetExtensionIndexes and shared by all instances; maps a lowercased
    /// extension to the case number used in ShowFile.
    /// </summary>
    private static Dictionary<string, int> _extensionIndexes;
    #endregion Attributes
    #region Konstruktor
    /// <summary>
    /// Prohlížeč obsahu souboru.
    /// </summary>
    public FileViewer() {
        InitializeComponent();
    }
    #endregion Konstruktor
    #region Properties
    /// <summary>
    /// Objekt otevřené aplikace.
    /// </summary>
    public AppInfo GetHost() {
        return _appl;
    }
    public void SetHost(AppInfo value) {
        _appl = value;
    }
    /// <summary>
    /// Posledně aktivní kontrol.
    /// </summary>
    public Control GetFocusControl() {
        return _lastSelectedControl;
    }
    public void SetFocusControl(Control value) {
        _lastSelectedControl = value;
    }
    /// <summary>
    /// Cesta k souboru.
    /// </summary>
    public string GetFilePath() {
        return _filePath;
    }
    public void SetFilePath(string value) {
        _filePath = value;
        // The mode follows the last setter called, so setting a path after some text makes Display
        // show the file.
        _mode = ContentMode.FILE;
    }
    /// <summary>
    /// Zobrazovaný text.
    /// </summary>
    public string GetText() {
        return _text;
    }
    public void SetText(string value) {
        _text = value;
        _mode = ContentMode.TEXT;
    }
    /// <summary>
    /// Zobrazovaná adresa.
    /// </summary>
    public string GetUrl() {
        return _url;
    }
    public void SetUrl(string value) {
        _url = value;
        _mode = ContentMode.URL;
    }
    /// <summary>
    /// Titulek.
    /// </summary>
    public string GetTitle() {
        return labelTitle.Text;
    }
    public void SetTitle(string value) {
        // Clearing first and then calling DoEvents lets pending window messages, such as the
        // header's repaint, run before the caller goes on.
        labelTitle.Text = String.Empty;
        labelTitle.Text = value;
        System.Windows.Forms.Application.DoEvents();
    }
    #endregion Properties
    #region MethodsPublic
    /// <summary>
    /// Nastaví aplikaci a posledně aktivní kontrol.
    /// </summary>
    public void Load(AppInfo parApp, Control parLastSelectedControl) {
        // Call this before Display or Refresh, since both read the host's options.
        SetHost(parApp);
        SetFocusControl(parLastSelectedControl);
    }
    /// <summary>
    /// Zobrazí úvodní stránku bez obsahu.
    /// </summary>
    public void ShowStart() {
        // With mode NONE, a later Refresh only clears content; no branch of Display's switch
        // matches, so the start page stays selected.
        _mode = ContentMode.NONE;
        ClearContent();
        tabControl.SelectedTab = tabPageStart;
    }
    /// <summary>
    /// Znovu vykreslí obsah.
    /// </summary>
    public new void Refresh() {
        // Declared with new, so it hides Control.Refresh only when called through a FileViewer
        // reference; calls through a Control reference reach the base method.
        Display(false);
    }
    /// <summary>
    /// Vykreslí obsah.
    /// </summary>
    /// <param name="notAllowed">Určuje, zda se má místo obsahu zobrazit informace o vypnutém náhledu.</param>
    public void Display(bool notAllowed) {
        // Clearing first keeps earlier text, images or web pages from showing through, whichever
        // branch runs afterward.
        ClearContent();
        if (notAllowed) {
            ShowNotAllowed();
            return;
        }
        bool showNotAllowed = false;
        switch (_mode) {
            case ContentMode.TEXT:
                if (GetHost().Options.GetPreviewNotes()) {
                    ShowText();
                } else {
                    showNotAllowed = true;
                }
                break;
            case ContentMode.URL:
                if (GetHost().Options.GetPreviewLinks()) {
                    ShowBrowser();
                } else {
                    showNotAllowed = true;
                }
                break;
            case ContentMode.FILE:
                // A missing file shows the error page and returns at once, so the not-allowed page
                // is never shown for it.
                if (!File.Exists(GetFilePath())) {
                    ShowError(String.Format(ResourceStrings.LoadString(-2115376044), GetFilePath()));
                    return;
                }
                // Path.GetExtension keeps the leading dot and is lowercased here, so "Report.TXT"
                // looks up ".txt". An unknown extension and a disabled option both make ShowFile
                // return false, and both lead to the not-allowed page.
                showNotAllowed = !ShowFile(Path.GetExtension(GetFilePath()).ToLower());
                break;
        }
        if (showNotAllowed) {
            ShowNotAllowed();
        }
    }
    #endregion MethodsPublic
    #region MethodsPrivate
    /// <summary>
    /// Zobrazí soubor podle přípony, pokud je jeho náhled povolen.
    /// </summary>
    private bool ShowFile(string extension) {
        int index;
        // Extensions missing from the table are never previewed.
        if (!GetExtensionIndexes().TryGetValue(extension, out index)) return false;
        // Several indexes share one option: 0 and 1 are both checked against the JPEG setting, and
        // 11 to 13 against the HTML setting. Indexes 10 to 13 open in the browser, index 9 is read
        // as text, and the rest load as images.
        switch (index) {
            case 0:
            case 1:
                if (!GetHost().Options.GetPreviewJpeg()) return false;
                LoadImage();
                return true;
            case 2:
                if (!GetHost().Options.GetPreviewBmp()) return false;
                LoadImage();
                return true;
            case 3:
                if (!GetHost().Options.GetPreviewGif()) return false;
                LoadImage();
                return true;
            case 4:
                if (!GetHost().Options.GetPreviewPng()) return false;
                LoadImage();
                return true;
            case 5:
                if (!GetHost().Options.GetPreviewTiff()) return false;
                LoadImage();
                return true;
            case 6:
                if (!GetHost().Options.GetPreviewEmf()) return false;
                LoadImage();
                return true;
            case 7:
                if (!GetHost().Options.GetPreviewIcons()) return false;
                LoadImage();
                return true;
            case 8:
                if (!GetHost().Options.GetPreviewWmf()) return false;
                LoadImage();
                return true;
            case 9:
                if (!GetHost().Options.GetPreviewText()) return false;
                ShowTextFile();
                return true;
            case 10:
                if (!GetHost().Options.GetPreviewPdf()) return false;
                ShowBrowser();
                return true;
            case 11:
            case 12:
            case 13:
                if (!GetHost().Options.GetPreviewHtml()) return false;
                ShowBrowser();
                return true;
            default:
                return false;
        }
    }
    private static Dictionary<string, int> GetExtensionIndexes() {
        if (_extensionIndexes == null) {
            // Built only on the first call and reused after that. The capacity of 14 equals the
            // number of entries, and Add throws if two of the loaded keys are equal.
            Dictionary<string, int> indexes = new Dictionary<string, int>(14);
            indexes.Add(ResourceStrings.LoadString(-2115390254), 0);
            indexes.Add(ResourceStrings.LoadString(-2115390241), 1);
            indexes.Add(ResourceStrings.LoadString(-2115390261), 2);
            indexes.Add(ResourceStrings.LoadString(-2115390220), 3);
            indexes.Add(ResourceStrings.LoadString(-2115390239), 4);
            indexes.Add(ResourceStrings.LoadString(-2115390230), 5);
            indexes.Add(ResourceStrings.LoadString(-2115389673), 6);
            indexes.Add(ResourceStrings.LoadString(-2115386810), 7);
            indexes.Add(ResourceStrings.LoadString(-2115389696), 8);
            indexes.Add(ResourceStrings.LoadString(-2115389683), 9);
            indexes.Add(ResourceStrings.LoadString(-2115389642), 10);
            indexes.Add(ResourceStrings.LoadString(-2115389661), 11);
            indexes.Add(ResourceStrings.LoadString(-2115389652), 12);
            indexes.Add(ResourceStrings.LoadString(-2115389608), 13);
            _extensionIndexes = indexes;
        }
        return _extensionIndexes;
    }
    /// <summary>
    /// Vykreslí zadaný text.
    /// </summary>
    private void ShowText() {
        // Used for the TEXT mode; it shows the stored string, not a file's contents.
        textBoxContent.Text = GetText();
        tabControl.SelectedTab = tabPageText;
        SelectFocusControl();
    }
    /// <summary>
    /// Vykreslí obrázkový obsah souboru.
    /// </summary>
    private void LoadImage() {
        try {
            // LoadAsync returns before the image has loaded, so the image page is selected first.
            // Errors during the background load are reported through the PictureBox's
            // LoadCompleted event, not by this catch.
            pictureBoxImage.LoadAsync(GetFilePath());
            tabControl.SelectedTab = tabPageImage;
        } catch {
            ShowError(String.Format(ResourceStrings.LoadString(-2115389627), GetFilePath()));
        }
        SelectFocusControl();
    }
    /// <summary>
    /// Zobrazí informaci o vypnutém náhledu.
    /// </summary>
    private void ShowNotAllowed() {
        tabControl.SelectedTab = tabPageNotAllowed;
        SelectFocusControl();
    }
    /// <summary>
    /// Vykreslí textový obsah souboru.
    /// </summary>
    private void ShowTextFile() {
        // Emptied before reading, so a failed read leaves a blank box instead of the previous
        // file's text.
        textBoxContent.Text = String.Empty;
        try {
            // Code page 1250 is used for files without a byte order mark; File.ReadAllText still
            // detects UTF-8 and UTF-16 marks.
            Encoding encoding = Encoding.GetEncoding(1250);
            textBoxContent.Text = File.ReadAllText(GetFilePath(), encoding);
            tabControl.SelectedTab = tabPageText;
        } catch {
            ShowError(String.Format(ResourceStrings.LoadString(-2115389627), GetFilePath()));
        }
        SelectFocusControl();
    }
    /// <summary>
    /// Zobrazí chybové hlášení.
    /// </summary>
    private void ShowError(string message) {
        labelError.Text = message;
        tabControl.SelectedTab = tabPageError;
        SelectFocusControl();
    }
    /// <summary>
    /// Vykreslí soubor nebo adresu v prohlížeči.
    /// </summary>
    private void ShowBrowser() {
        // Display calls this only in the URL and FILE modes; any mode other than FILE navigates to
        // the stored address and uses a different error message.
        if (_mode == ContentMode.FILE) {
            try {
                Browser.Navigate(GetFilePath());
                tabControl.SelectedTab = tabPageBrowser;
            } catch {
                ShowError(String.Format(ResourceStrings.LoadString(-2115389627), GetFilePath()));
            }
        } else {
            try {
                Browser.Navigate(GetUrl());
                tabControl.SelectedTab = tabPageBrowser;
            } catch {
                ShowError(String.Format(ResourceStrings.LoadString(-2115389508), GetUrl()));
            }
        }
        SelectFocusControl();
    }
    /// <summary>
    /// Vrátí fokus posledně aktivnímu kontrolu.
    /// </summary>
    private void SelectFocusControl() {
        // Any exception from Select is swallowed, so restoring focus cannot stop the chosen page
        // from showing.
        if (GetFocusControl() != null) {
            try {
                GetFocusControl().Select();
            } catch {
            }
        }
    }
    /// <summary>
    /// Vymaže zobrazený obsah.
    /// </summary>
    private void ClearContent() {
        textBoxContent.Text = String.Empty;
        pictureBoxImage.Image = null;
        // Navigating to a blank page unloads any document the browser had shown.
        Browser.Navigate("about:blank");
    }
    private void linkLabelSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        // Opens the options editor on its preview section, then redraws so that changed settings
        // take effect at once.
        GetHost().Options.Edit(EditorContext.Preview);
        Refresh();
    }
    #endregion MethodsPrivate
    #region Designer
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Layout is suspended while the controls are built and resumed at the end. The start page is
    /// added first, so SelectedIndex 0 shows it until Display or ShowStart runs.
    /// </summary>
    private void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FileViewer));
        tabControl = new MessageFilterTabControl();
        tabPageStart = new TabPage();
        tabPageNotAllowed = new TabPage();
        labelHint = new Label();
        linkLabelSettings = new LinkLabel();
        labelSettings = new Label();
        pictureBoxNotAllowed = new PictureBox();
        labelNotAllowed = new Label();
        tabPageError = new TabPage();
        pictureBoxError = new PictureBox();
        labelError = new Label();
        tabPageText = new TabPage();
        textBoxContent = new TextBox();
        tabPageImage = new TabPage();
        panelImage = new Panel();
        pictureBoxImage = new PictureBox();
        tabPageBrowser = new TabPage();
        Browser = new WebBrowser();
        header = new GradientHeader();
        labelTitle = new TransparentLabel();
        tabControl.SuspendLayout();
        tabPageNotAllowed.SuspendLayout();
        ((ISupportInitialize)pictureBoxNotAllowed).BeginInit();
        tabPageError.SuspendLayout();
        ((ISupportInitialize)pictureBoxError).BeginInit();
        tabPageText.SuspendLayout();
        tabPageImage.SuspendLayout();
        panelImage.SuspendLayout();
        ((ISupportInitialize)pictureBoxImage).BeginInit();
        tabPageBrowser.SuspendLayout();
        header.SuspendLayout();
        this.SuspendLayout();
        // tabControl
        tabControl.Controls.Add(tabPageStart);
        tabControl.Controls.Add(tabPageNotAllowed);
        tabControl.Controls.Add(tabPageError);
        tabControl.Controls.Add(tabPageText);
        tabControl.Controls.Add(tabPageImage);
        tabControl.Controls.Add(tabPageBrowser);
        tabControl.Dock = DockStyle.Fill;
        tabControl.Location = new Point(0, 21);
        tabControl.Name = ResourceStrings.LoadString(-2115400422);
        tabControl.SelectedIndex = 0;
        tabControl.SetEnabled(false);
        tabControl.Size = new Size(593, 239);
        tabControl.TabIndex = 1;
        // tabPageStart
        tabPageStart.Location = new Point(4, 22);
        tabPageStart.Name = ResourceStrings.LoadString(-2115389929);
        tabPageStart.Padding = new Padding(3);
        tabPageStart.Size = new Size(585, 213);
        tabPageStart.TabIndex = 5;
        tabPageStart.Text = ResourceStrings.LoadString(-2115389929);
        tabPageStart.UseVisualStyleBackColor = true;
        // tabPageNotAllowed
        tabPageNotAllowed.Controls.Add(labelHint);
        tabPageNotAllowed.Controls.Add(linkLabelSettings);
        tabPageNotAllowed.Controls.Add(labelSettings);
        tabPageNotAllowed.Controls.Add(pictureBoxNotAllowed);
        tabPageNotAllowed.Controls.Add(labelNotAllowed);
        tabPageNotAllowed.Location = new Point(4, 22);
        tabPageNotAllowed.Name = ResourceStrings.LoadString(-2115389941);
        tabPageNotAllowed.Padding = new Padding(3);
        tabPageNotAllowed.Size = new Size(585, 213);
        tabPageNotAllowed.TabIndex = 0;
        tabPageNotAllowed.Text = ResourceStrings.LoadString(-2115389941);
        tabPageNotAllowed.UseVisualStyleBackColor = true;
        // labelHint
        labelHint.AutoSize = true;
        labelHint.Location = new Point(27, 51);
        labelHint.Name = ResourceStrings.LoadString(-2115396804);
        labelHint.Size = new Size(408, 13);
        labelHint.TabIndex = 5;
        labelHint.Text = ResourceStrings.LoadString(-2115389889);
        // linkLabelSettings
        linkLabelSettings.AutoSize = true;
        linkLabelSettings.Location = new Point(215, 35);
        linkLabelSettings.Name = ResourceStrings.LoadString(-2115389752);
        linkLabelSettings.Size = new Size(74, 13);
        linkLabelSettings.TabIndex = 4;
        linkLabelSettings.TabStop = true;
        linkLabelSettings.Text = ResourceStrings.LoadString(-2115389698);
        linkLabelSettings.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelSettings_LinkClicked);
        // labelSettings
        labelSettings.AutoSize = true;
        labelSettings.Location = new Point(27, 35);
        labelSettings.Name = ResourceStrings.LoadString(-2115379252);
        labelSettings.Size = new Size(192, 13);
        labelSettings.TabIndex = 3;
        labelSettings.Text = ResourceStrings.LoadString(-2115391214);
        // pictureBoxNotAllowed
        pictureBoxNotAllowed.Image = (Image)resources.GetObject(ResourceStrings.LoadString(-2115391167));
        pictureBoxNotAllowed.Location = new Point(8, 16);
        pictureBoxNotAllowed.Name = ResourceStrings.LoadString(-2115391111);
        pictureBoxNotAllowed.Size = new Size(16, 16);
        pictureBoxNotAllowed.SizeMode = PictureBoxSizeMode.AutoSize;
        pictureBoxNotAllowed.TabIndex = 2;
        pictureBoxNotAllowed.TabStop = false;
        // labelNotAllowed
        labelNotAllowed.AutoSize = true;
        labelNotAllowed.Location = new Point(27, 19);
        labelNotAllowed.Name = ResourceStrings.LoadString(-2115374639);
        labelNotAllowed.Size = new Size(467, 13);
        labelNotAllowed.TabIndex = 0;
        labelNotAllowed.Text = ResourceStrings.LoadString(-2115391125);
        // tabPageError
        tabPageError.Controls.Add(pictureBoxError);
        tabPageError.Controls.Add(labelError);
        tabPageError.Location = new Point(4, 22);
        tabPageError.Name = ResourceStrings.LoadString(-2115391027);
        tabPageError.Padding = new Padding(3);
        tabPageError.Size = new Size(585, 213);
        tabPageError.TabIndex = 3;
        tabPageError.Text = ResourceStrings.LoadString(-2115391027);
        tabPageError.UseVisualStyleBackColor = true;
        // pictureBoxError
        pictureBoxError.Image = (Image)resources.GetObject(ResourceStrings.LoadString(-2115371327));
        pictureBoxError.Location = new Point(8, 16);
        pictureBoxError.Name = ResourceStrings.LoadString(-2115371271);
        pictureBoxError.Size = new Size(16, 16);
        pictureBoxError.SizeMode = PictureBoxSizeMode.AutoSize;
        pictureBoxError.TabIndex = 1;
        pictureBoxError.TabStop = false;
        // labelError
        labelError.AutoSize = true;
        labelError.Location = new Point(27, 19);
        labelError.Name = ResourceStrings.LoadString(-2115390981);
        labelError.Size = new Size(22, 13);
        labelError.TabIndex = 0;
        labelError.Text = ResourceStrings.LoadString(-2115379349);
        // tabPageText
        tabPageText.Controls.Add(textBoxContent);
        tabPageText.Location = new Point(4, 22);
        tabPageText.Name = ResourceStrings.LoadString(-2115391471);
        tabPageText.Padding = new Padding(3);
        tabPageText.Size = new Size(585, 213);
        tabPageText.TabIndex = 1;
        tabPageText.Text = ResourceStrings.LoadString(-2115391471);
        tabPageText.UseVisualStyleBackColor = true;
        // textBoxContent
        textBoxContent.Dock = DockStyle.Fill;
        textBoxContent.Location = new Point(3, 3);
        textBoxContent.Multiline = true;
        textBoxContent.Name = ResourceStrings.LoadString(-2115391459);
        textBoxContent.ReadOnly = true;
        textBoxContent.ScrollBars = ScrollBars.Both;
        textBoxContent.Size = new Size(579, 207);
        textBoxContent.TabIndex = 0;
        // tabPageImage
        tabPageImage.Controls.Add(panelImage);
        tabPageImage.Location = new Point(4, 22);
        tabPageImage.Name = ResourceStrings.LoadString(-2115391475);
        tabPageImage.Padding = new Padding(3);
        tabPageImage.Size = new Size(585, 213);
        tabPageImage.TabIndex = 2;
        tabPageImage.Text = ResourceStrings.LoadString(-2115391475);
        tabPageImage.UseVisualStyleBackColor = true;
        // panelImage
        panelImage.AutoScroll = true;
        panelImage.Controls.Add(pictureBoxImage);
        panelImage.Dock = DockStyle.Fill;
        panelImage.Location = new Point(3, 3);
        panelImage.Name = ResourceStrings.LoadString(-2115391429);
        panelImage.Size = new Size(579, 207);
        panelImage.TabIndex = 0;
        // pictureBoxImage
        pictureBoxImage.Location = new Point(0, 0);
        pictureBoxImage.Name = ResourceStrings.LoadString(-2115391406);
        pictureBoxImage.Size = new Size(132, 117);
        pictureBoxImage.SizeMode = PictureBoxSizeMode.AutoSize;
        pictureBoxImage.TabIndex = 0;
        pictureBoxImage.TabStop = false;
        // tabPageBrowser
        tabPageBrowser.Controls.Add(Browser);
        tabPageBrowser.Location = new Point(4, 22);
        tabPageBrowser.Name = ResourceStrings.LoadString(-2115391420);
        tabPageBrowser.Padding = new Padding(3);
        tabPageBrowser.Size = new Size(585, 213);
        tabPageBrowser.TabIndex = 4;
        tabPageBrowser.Text = ResourceStrings.LoadString(-2115391420);
        tabPageBrowser.UseVisualStyleBackColor = true;
        // Browser
        Browser.Dock = DockStyle.Fill;
        Browser.Location = new Point(3, 3);
        Browser.MinimumSize = new Size(20, 20);
        Browser.Name = ResourceStrings.LoadString(-2115391367);
        Browser.Size = new Size(579, 207);
        Browser.TabIndex = 0;
        // header
        header.Controls.Add(labelTitle);
        header.Dock = DockStyle.Top;
        header.SetEndColor(Color.Gray);
        header.SetGradientMode(System.Drawing.Drawing2D.LinearGradientMode.Vertical);
        header.SetStartColor(Color.LightGray);
        header.Location = new Point(0, 0);
        header.Name = ResourceStrings.LoadString(-2115396124);
        header.Size = new Size(593, 21);
        header.TabIndex = 2;
        // labelTitle
        labelTitle.AutoSize = true;
        labelTitle.Font = new Font(ResourceStrings.LoadString(-2115379365), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
        labelTitle.ForeColor = Color.Black;
        labelTitle.Location = new Point(3, 4);
        labelTitle.Name = ResourceStrings.LoadString(-2115391378);
        labelTitle.Size = new Size(74, 13);
        labelTitle.TabIndex = 0;
        labelTitle.Text = ResourceStrings.LoadString(-2115377772);
        // FileViewer
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(tabControl);
        this.Controls.Add(header);
        this.Name = ResourceStrings.LoadString(-2115391329);
        this.Size = new Size(593, 260);
        tabControl.ResumeLayout(false);
        tabPageNotAllowed.ResumeLayout(false);
        tabPageNotAllowed.PerformLayout();
        ((ISupportInitialize)pictureBoxNotAllowed).EndInit();
        tabPageError.ResumeLayout(false);
        tabPageError.PerformLayout();
        ((ISupportInitialize)pictureBoxError).EndInit();
        tabPageText.ResumeLayout(false);
        tabPageText.PerformLayout();
        tabPageImage.ResumeLayout(false);
        panelImage.ResumeLayout(false);
        panelImage.PerformLayout();
        ((ISupportInitialize)pictureBoxImage).EndInit();
        tabPageBrowser.ResumeLayout(false);
        header.ResumeLayout(false);
        header.PerformLayout();
        this.ResumeLayout(false);
    }
    #endregion Designer
}

using System.IO;
using System.Windows.Forms;
using Xunit;

public class PreviewTests
{
    /// <summary>
    /// Name of the page selected in the viewer's private tab control.
    /// </summary>
    private static string Tab(FileViewer viewer)
    {
        return ((TabControl)TestKit.Get(viewer, "tabControl")).SelectedTab.Name;
    }

    /// <summary>
    /// Each row gives what to show, the path under the data folder or the text or URL, the options
    /// setter suffix, its value and the page expected. An empty flag keeps the sample's setting,
    /// under which text and PNG previews are on and HTML and links are off. A path leading out of
    /// the data folder gets the not-allowed page.
    /// </summary>
    [Theory]
    [InlineData("file", "DOCS/report.txt", "", false, "tabPageText")]
    [InlineData("file", "DOCS/report.txt", "PreviewText", false, "tabPageNotAllowed")]
    [InlineData("file", "DOCS/photo.png", "", false, "tabPageImage")]
    [InlineData("file", "DOCS/photo.png", "PreviewPng", false, "tabPageNotAllowed")]
    [InlineData("file", "DOCS/plan.html", "", false, "tabPageNotAllowed")]
    [InlineData("file", "DOCS/plan.html", "PreviewHtml", true, "tabPageBrowser")]
    [InlineData("file", "DOCS/missing.pdf", "", false, "tabPageError")]
    [InlineData("file", "../melbenor.ini", "", false, "tabPageNotAllowed")]
    [InlineData("text", "A note", "", false, "tabPageText")]
    [InlineData("text", "A note", "PreviewNotes", false, "tabPageNotAllowed")]
    [InlineData("url", "http://localhost/", "", false, "tabPageNotAllowed")]
    [InlineData("url", "http://localhost/", "PreviewLinks", true, "tabPageBrowser")]
    public void ThePreviewShowsEachKindOnlyWhileItsFlagIsOn(string mode, string value, string flag, bool on, string tab)
    {
        TestKit.Ui(() =>
        {
            AppInfo info = new AppInfo(TestKit.Sample());
            // Calls Set<flag>(on) on the options by reflection.
            if (flag.Length > 0) TestKit.Call(info.Options, "Set" + flag, on);
            FileViewer viewer = new FileViewer();
            viewer.Load(info, null);
            if (mode == "file") viewer.SetFilePath(info.Folders().DataFolder() + value);
            else if (mode == "text") viewer.SetText(value);
            else viewer.SetUrl(value);
            viewer.Refresh();
            Assert.Equal(tab, Tab(viewer));
            // The sample's report.txt contains the word "excavation".
            if (tab == "tabPageText") Assert.Contains(mode == "text" ? value : "excavation", ((TextBox)TestKit.Get(viewer, "textBoxContent")).Text);
            if (tab == "tabPageError") Assert.Contains("does not exist", ((Label)TestKit.Get(viewer, "labelError")).Text);
            // Whatever page was shown, Display(true) leaves the not-allowed page.
            viewer.Display(true);
            Assert.Equal("tabPageNotAllowed", Tab(viewer));
        });
    }

    [Fact]
    public void TheNotAllowedPageLinksToThePreviewSettings()
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            AppInfo info = new AppInfo(ini);
            FileViewer viewer = new FileViewer();
            viewer.Load(info, null);
            viewer.SetUrl("http://localhost/");
            viewer.Refresh();
            // Registered before the link click that opens the dialog; the timer runs it once the
            // form is visible.
            TestKit.OnForm<SettingsForm>(f =>
            {
                Assert.Equal("serverTabPage", ((TabControl)TestKit.Get(f, "pageTabControl")).SelectedTab.Name);
                ((CheckBox)TestKit.Get(f, "previewLinksCheckBox")).Checked = true;
                TestKit.Click(f, "okButton_Click");
            });
            TestKit.Call(viewer, "linkLabelSettings_LinkClicked", null, null);
            Assert.Equal("tabPageBrowser", Tab(viewer));
            Assert.True(new SettingsDialog(ini).GetPreviewLinks());
        });
    }

    [Fact]
    public void ThePagePreviewsTheCurrentDocument()
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            // Written before the page starts, so the page opens with the bottom panel visible.
            TestKit.Ini(ini, "MainForm", "bottomPanel_Visible", "1");
            MainWindow window;
            MainForm page = TestKit.Page(ini, out window);
            FileViewer viewer = (FileViewer)TestKit.Get(page, "wDocProps");
            // Until pumps messages, so the preview can fill in after the page has started.
            TestKit.Until(() => Tab(viewer) == "tabPageText");
            Assert.Equal("Preview: report.txt", viewer.GetTitle());
            window.Close();
        });
    }
}

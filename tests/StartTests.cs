using System.IO;
using System.Windows.Forms;
using lcdgv;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsThePageWithTheCollectedDocument()
    {
        TestKit.Ui(() =>
        {
            MainWindow window;
            MainForm page = TestKit.Page(TestKit.Sample(), out window);
            LCGrid grid = (LCGrid)TestKit.Get(page, "lcgMasterGrid");
            // The page is hosted inside the window's _page control.
            Assert.Same(TestKit.Get(window, "_page"), page.Parent);
            // The sample data holds exactly one document.
            Assert.Equal(1, grid.dgwMain.RowCount);
            Assert.Equal("report.txt", grid.dgwMain.Rows[0].Cells["doc_type_name"].Value);
            Assert.Equal("FV26-1001", grid.dgwMain.Rows[0].Cells["Doc_num"].Value);
            // The progress dialog is gone once the page has started.
            Assert.Null(TestKit.Get(TestKit.Get(TestKit.Get(window, "_host"), "Info"), "_message"));
            window.Close();
        });
    }

    [Fact]
    public void AboutShowsNameConnectionAndDirectoryAndDispatchCopiesTheJobFile()
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            string[] texts = null;
            TestKit.OnForm<AboutDialog>(f =>
            {
                // Sending copies the ini into dispatch/jobs beside it and reports by message box.
                TestKit.Click(f, "SendButton_Click");
                texts = new[] { Label(f, "LabelDescriptionOut"), Label(f, "LabelDescriptionConnect"), Label(f, "LabelDescriptionDirectory") };
                TestKit.Key(f, Keys.Escape);
            });
            // The handler runs while Confirm's dialog is open; Escape makes Confirm return false.
            Assert.False(new AboutModel { Info = new AppInfo(ini) }.Confirm());
            // The connection label names the company and its data path.
            Assert.Equal(new[] { "melbenor", "Connection: Sample company (stubs/data)", Path.GetDirectoryName(ini) }, texts);
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(ini), "dispatch", "jobs", "melbenor.ini")));
            Assert.Contains(TestKit.Messages, m => m.StartsWith("The job file was copied"));
        });
    }

    [Fact]
    public void ProgressMessageShowsTheStatusUntilThePageStarts()
    {
        TestKit.Ui(() =>
        {
            AppInfo info = new AppInfo(TestKit.Sample());
            // The window is only created, never shown; after Prepare the info holds its progress
            // dialog in _message.
            new MainWindow(info);
            info.Prepare();
            MessageDialog dialog = (MessageDialog)TestKit.Get(info, "_message");
            // False keeps the dialog's link hidden.
            info.SetStatus("Preparing the documents page...", false);
            Assert.True(dialog.Visible);
            Assert.Equal("Preparing the documents page...", dialog.Message);
            Assert.False(dialog.LinkVisible);
            info.Start();
            // Start either disposes or hides the progress dialog.
            Assert.True(dialog.IsDisposed || !dialog.Visible);
        });
    }

    [Fact]
    public void LayoutIsStoredOnCloseAndRestoredOnTheNextStart()
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            MainWindow window;
            MainForm page = TestKit.Page(ini, out window);
            page.BottomPanelVisible = true;
            ComboBox groups = (ComboBox)TestKit.Get(page, "cbSumationGroup");
            groups.SelectedIndex = groups.FindStringExact("Job");
            // Setting SelectedIndex in code raises no SelectionChangeCommitted, so the handler is
            // called by hand.
            TestKit.Call(page, "cbSumationGroup_SelectionChangeCommitted", null, System.EventArgs.Empty);
            LCGrid grid = (LCGrid)TestKit.Get(page, "lcgMasterGrid");
            grid.SortColumn("Doc_num", System.ComponentModel.ListSortDirection.Descending);
            // Closing stores the panel, group and sort in the ini; the second start reads them
            // back.
            window.Close();

            page = TestKit.Page(ini, out window);
            groups = (ComboBox)TestKit.Get(page, "cbSumationGroup");
            Assert.True(page.BottomPanelVisible);
            Assert.Equal("Job", groups.Text);
            Assert.Equal("Doc_num", page.SortColumn);
            // The sort direction is read back as SecondSortDirection.
            Assert.Equal(System.ComponentModel.ListSortDirection.Descending, page.SecondSortDirection);
            window.Close();
        });
    }

    private static string Label(Form form, string name)
    {
        return ((Label)TestKit.Get(form, name)).Text;
    }
}

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using lcdgv;
using Xunit;

public class ActionTests
{
    /// <summary>
    /// This is the row at the master grid's current position. It expects the grid to be bound to a
    /// BindingSource over a DataView.
    /// </summary>
    private static DataRow Current(MainForm page)
    {
        LCGrid master = (LCGrid)TestKit.Get(page, "lcgMasterGrid");
        return ((DataRowView)((BindingSource)master.dgwMain.DataSource).Current).Row;
    }

    [Fact]
    public void OpenAndOpenMarkedHandTheDocumentToTheSystem()
    {
        TestKit.Ui(() =>
        {
            MainWindow window;
            MainForm page = TestKit.Page(TestKit.Sample(), out window);
            string target = (string)Current(page)["Target"];
            // Counting from the earlier total keeps the check right even if this target was
            // already opened before.
            int before = TestKit.Opened().Count(t => t == target);
            TestKit.Click(page, "tbOpenDocument_Click");
            TestKit.Until(() => TestKit.Opened().Count(t => t == target) == before + 1);
            // Insert marks the current row, so F5 opens the same target a second time, which gives
            // before + 2.
            TestKit.Key(((LCGrid)TestKit.Get(page, "lcgMasterGrid")).dgwMain, Keys.Insert);
            TestKit.Call(page, "MainForm_KeyDown", page, new KeyEventArgs(Keys.F5));
            TestKit.Until(() => TestKit.Opened().Count(t => t == target) == before + 2);
            Assert.Empty(TestKit.Messages);
            window.Close();
        });
    }

    [Fact]
    public void OpenReportsAMissingFile()
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            TestKit.FirstLinks(ini, "ATTACHM://missing.pdf");
            MainWindow window;
            MainForm page = TestKit.Page(ini, out window);
            TestKit.Click(page, "tbOpenDocument_Click");
            TestKit.Until(() => TestKit.Messages.Count > 0);
            Assert.EndsWith("missing.pdf does not exist.", TestKit.Messages[0]);
            window.Close();
        });
    }

    [Theory]
    [InlineData("1001/2026", "XML file: FV2026_1001.xml")]
    [InlineData("999/2026", "The record was not found in the links table.")]
    public void PropertiesShowTheRecordFromTheLinksTable(string key, string expected)
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            MainWindow window;
            MainForm page = TestKit.Page(ini, out window);
            Current(page)["ItemKey"] = key;
            string details = string.Empty;
            // The handler is registered before the click so that it runs when the details form
            // appears.
            TestKit.OnForm<DetailsForm>(f =>
            {
                details = ((TextBox)f.Controls[0]).Text;
                f.Close();
            });
            TestKit.Click(page, "tbProperties_Click");
            // Joining the details and the messages lets one check cover both cases: a found record
            // shows text, and a missing one gives a message.
            Assert.Contains(expected, details + string.Join("|", TestKit.Messages));
            // This closes the form that ShowRecordDialog opens below.
            TestKit.OnForm<DetailsForm>(f => f.Close());
            RecordSearch search = new RecordSearch(new AppInfo(ini), (SearchCriteria)(int)Current(page)["Module"], "2026", key.Split('/')[0]);
            // ShowRecordDialog must succeed exactly when the page showed details.
            Assert.Equal(details.Length > 0, search.ShowRecordDialog());
            window.Close();
        });
    }

    [Fact]
    public void DoubleClickRunsTheActionChosenInTheSettings()
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            // The setting is stored as the enum's number.
            TestKit.Ini(ini, "Options", "DoubleClickAction", ((int)ThemeKind.Properties).ToString());
            MainWindow window;
            MainForm page = TestKit.Page(ini, out window);
            bool shown = false;
            TestKit.OnForm<DetailsForm>(f =>
            {
                shown = true;
                f.Close();
            });
            // '\r' stands for Enter on the grid, which runs the double-click action.
            TestKit.Call(page, "dgwMain_KeyPress", null, new KeyPressEventArgs('\r'));
            Assert.True(shown);
            window.Close();
        });
    }

    [Theory]
    [InlineData(12, "Id: 12")]
    [InlineData(0, "Нет информации")]
    public void ItemViewShowsTheCompanyOrSaysThereIsNone(int company, string expected)
    {
        TestKit.Ui(() =>
        {
            MainWindow window;
            MainForm page = TestKit.Page(TestKit.Sample(), out window);
            Current(page)["CompanyNo"] = company;
            TestKit.Click(page, "tbItemView_Click");
            // Company 0 gives a message instead of a viewer. Otherwise the viewer's title and
            // label are read, for example "S3 object 12" and "Id: 12".
            string shown = company == 0 ? string.Join("|", TestKit.Messages) : lcs3view.startup.LastShown.Text + lcs3view.startup.LastShown.Controls[0].Text;
            Assert.Contains(expected, shown);
            window.Close();
        });
    }
}

using System;
using System.Data;
using System.Windows.Forms;
using lcdgv;
using melbenor;
using Xunit;

public class BrowseTests
{
    [Fact]
    public void EachSummaryTypeListsItsGroupsAndAGroupFiltersTheDocuments()
    {
        TestKit.Ui(() =>
        {
            MainWindow window;
            MainForm page = TestKit.Page(TestKit.Sample(), out window);
            ComboBox groups = (ComboBox)TestKit.Get(page, "cbSumationGroup");
            LCGrid detail = (LCGrid)TestKit.Get(page, "lcgDetailGrid");
            LCGrid master = (LCGrid)TestKit.Get(page, "lcgMasterGrid");
            DataSet data = page.Context.Session.GetDataSet();
            // Each sample summary table holds one group with one document, so both grids show one
            // row for every type.
            foreach (SummationType type in Enum.GetValues(typeof(SummationType)))
            {
                string name = CriteriaFormatter.GetSummationType(type);
                groups.SelectedIndex = groups.FindStringExact(name);
                TestKit.Call(page, "cbSumationGroup_SelectionChangeCommitted", null, EventArgs.Empty);
                Assert.Equal(name, groups.GetItemText(groups.SelectedItem));
                Assert.Equal(1, detail.dgwMain.RowCount);
                // The DataSet table is named after the enum value.
                Assert.Equal(data.Tables[type.ToString()].Rows[0]["Doc_name"], detail.dgwMain.Rows[0].Cells["Doc_name"].Value);
                Assert.Equal(1, master.dgwMain.RowCount);
            }

            groups.SelectedIndex = groups.FindStringExact("Job");
            TestKit.Call(page, "cbSumationGroup_SelectionChangeCommitted", null, EventArgs.Empty);
            // The new job Z999 has no documents. The job list grows to 2, and selecting Z999
            // empties the master grid.
            data.Tables["Zakazka"].Rows.Add(Guid.NewGuid(), "Z999", "Another job");
            BindingSource jobs = (BindingSource)detail.dgwMain.DataSource;
            jobs.Position = jobs.Find("SumKey", "Z999");
            Assert.Equal(2, detail.dgwMain.RowCount);
            Assert.Equal(0, master.dgwMain.RowCount);
            window.Close();
        });
    }

    [Fact]
    public void MarkingRowsShowsTheCountAndTheLeftPanelToggles()
    {
        TestKit.Ui(() =>
        {
            MainWindow window;
            MainForm page = TestKit.Page(TestKit.Sample(), out window);
            LCGrid master = (LCGrid)TestKit.Get(page, "lcgMasterGrid");
            // Space toggles the mark, so the second press unmarks the row and hides the status
            // label.
            TestKit.Key(master.dgwMain, Keys.Space);
            Assert.Equal(1, master.SelectedCount);
            Assert.Equal("Marked: 1", page.Context.StatusLabel.Text);
            Assert.True(page.Context.StatusLabel.Visible);
            TestKit.Key(master.dgwMain, Keys.Space);
            Assert.False(page.Context.StatusLabel.Visible);

            page.LeftPanelVisible = false;
            Assert.False(((Panel)TestKit.Get(page, "Panel1")).Visible);
            // With the left panel hidden, the master grid is bound straight to the whole
            // ExpDocType table.
            Assert.Same(page.Context.Session.GetDataSet().Tables["ExpDocType"], ((BindingSource)master.dgwMain.DataSource).DataSource);
            Assert.Equal(1, master.dgwMain.RowCount);
            window.Close();
        });
    }
}

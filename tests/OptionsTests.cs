using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class OptionsTests
{
    [Fact]
    public void OptionsShowTheStoredValuesAndStoreTheNewOnesOnOk()
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            AppInfo info = new AppInfo(ini);
            DateTime from = new DateTime(2025, 6, 1);
            bool datesFollowed = false;
            TestKit.OnForm<OptionsForm>(f =>
            {
                CheckBox filter = Box(f, "chkFilterDates");
                Assert.True(Box(f, "chkOrderNo").Checked);
                Assert.False(filter.Checked);
                filter.Checked = true;
                // The click handler is what enables the second picker, so its state is read inside
                // the callback.
                TestKit.Click(f, "ChkFilterDatesClick");
                datesFollowed = ((DateTimePicker)TestKit.Get(f, "dateTimePicker2")).Enabled;
                ((DateTimePicker)TestKit.Get(f, "dateTimePicker2")).Value = from;
                Box(f, "chkExpdate").Checked = true;
                TestKit.Click(f, "BtnOKClick");
            });
            // EditPreferences is true when OK was accepted.
            Assert.True(new Preferences(info).EditPreferences());
            Assert.True(datesFollowed);

            Preferences stored = new Preferences(info);
            stored.LoadFromStore();
            Assert.True(stored.FilterDates);
            Assert.True(stored.ExportAutoCad);
            Assert.Equal(from, stored.FirstDate);

            // The stored dates read the same after the regional format changed.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
            try
            {
                stored.LoadFromStore();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(from, stored.FirstDate);
            // SecondDate is never set in the dialog, so this is the value it keeps.
            Assert.Equal(new DateTime(2026, 12, 31), stored.SecondDate);
        });
    }

    [Theory]
    [InlineData("FieldMap", "OrderNo", "0", "", "The field \"Expense Number\" is not available")]
    [InlineData("FieldMap", "PriceLegacy", "0", "chkPrice", "The field \"Price\" is not available")]
    [InlineData("Settings", "Version", "11.0", "", "version 11.079")]
    public void OptionsRefuseWhatTheDataSourceLacks(string section, string key, string value, string box, string message)
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            TestKit.Ini(ini, section, key, value);
            // All three cases run with the MONEY source set to Legacy.
            TestKit.Ini(ini, "DataSources", "MONEY", "Legacy");
            bool stillOpen = false;
            TestKit.OnForm<OptionsForm>(f =>
            {
                if (box.Length > 0) Box(f, box).Checked = true;
                TestKit.Click(f, "BtnOKClick");
                // A refused OK leaves the dialog open without DialogResult.OK, so Cancel is needed
                // to end it.
                stillOpen = f.DialogResult != DialogResult.OK;
                TestKit.Click(f, "BtnCancelClick");
            });
            Assert.False(new Preferences(new AppInfo(ini)).EditPreferences());
            Assert.True(stillOpen);
            Assert.Contains(TestKit.Messages, m => m.Contains(message));
        });
    }

    [Fact]
    public void CancelLeavesThePageUnshown()
    {
        TestKit.Ui(() =>
        {
            AppInfo info = new AppInfo(TestKit.Sample());
            MainWindow window = new MainWindow(info);
            TestKit.OnForm<OptionsForm>(f => TestKit.Click(f, "BtnCancelClick"));
            EmbeddedPageHost host = new EmbeddedPageHost { Info = info, StatusLabel = new ToolStripStatusLabel() };
            Panel page = info.PagePanel();
            // After Cancel the page must not be shown or filled.
            Assert.False(host.ShowPage(page));
            Assert.Empty(page.Controls);
        });
    }

    [Fact]
    public void DispatchCopiesTheJobFile()
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            TestKit.OnForm<OptionsForm>(f =>
            {
                TestKit.Click(f, "BtnDispatchClick");
                TestKit.Click(f, "BtnCancelClick");
            });
            new Preferences(new AppInfo(ini)).EditPreferences();
            // Dispatch writes the job file even though the dialog is then cancelled.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(ini), "dispatch", "jobs", "melbenor.ini")));
        });
    }

    private static CheckBox Box(Form form, string name)
    {
        return (CheckBox)TestKit.Get(form, name);
    }
}

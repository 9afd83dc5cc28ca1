using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class ExportTests
{
    private static DataSet Export(string ini, out bool result, Action<MainWindow> afterOk = null)
    {
        AppInfo info = new AppInfo(ini);
        MainWindow window = new MainWindow(info);
        // Reading Handle creates the window, so a BeginInvoke from afterOk has a handle to post
        // to.
        IntPtr handle = window.Handle;
        // The export opens the options dialog, and it is answered with OK. afterOk runs first.
        TestKit.OnForm<OptionsForm>(f =>
        {
            if (afterOk != null) afterOk(window);
            TestKit.Click(f, "BtnOKClick");
        });
        DocumentExporter exporter = new DocumentExporter(info);
        result = exporter.RunExport();
        return exporter.GetDataSet();
    }

    private static string Data(string ini)
    {
        // For example, an ini file in /tmp/x gives /tmp/x/firma/.
        return Path.Combine(Path.GetDirectoryName(ini), "firma") + Path.DirectorySeparatorChar;
    }

    [Fact]
    public void CollectsTheFirstDocumentOnlyWithoutLicenceAndDescribesItsGroups()
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            TestKit.Ini(ini, "Licence", "Holder", "Sample company");
            bool result;
            DataSet data = Export(ini, out result);
            Assert.True(result);
            DataTable items = data.Tables["ExpDocType"];
            Assert.Equal(1, items.Rows.Count);
            Assert.Equal("report.txt", items.Rows[0]["doc_type_name"]);
            // Each row is a group table name, the expected SumKey and the expected Doc_name.
            string[,] groups =
            {
                { "FirmaICO", "25596641", "25596641 - Stavby Morava s.r.o." }, { "FirmaCislo", "12", "Stavby Morava s.r.o." },
                { "Zakazka", "Z001", "Office building Brno" }, { "Stredisko", "S10", "Construction" }, { "Cinnost", "C1", "Earthworks" },
                { "Doklad", "FV26-1001", "FV26-1001 - Invoice for earthworks" }, { "Modul", "FV", "Issued invoices" },
                { "DatumVyst", "2026-03-05", "2026-03-05 (Thursday)" }
            };
            for (int i = 0; i < groups.GetLength(0); i++)
            {
                DataTable group = data.Tables[groups[i, 0]];
                Assert.Equal(1, group.Rows.Count);
                Assert.Equal(groups[i, 1], group.Rows[0]["SumKey"]);
                Assert.Equal(groups[i, 2], group.Rows[0]["Doc_name"]);
                // The item's G<group> column points at the group row by its doc_type_code.
                Assert.Equal(group.Rows[0]["doc_type_code"], items.Rows[0]["G" + groups[i, 0]]);
            }
        });
    }

    /// <summary>
    /// {DATA} and {SYS} stand for the sample's firma and system folders. Titles come from the text
    /// after '#', the last ':' part, or the part between "~~~" marks plus the extension.
    /// </summary>
    [Theory]
    [InlineData("FILE://report.txt", (int)ItemKind.File, "report.txt", "{DATA}DOCS/", "{DATA}DOCS/report.txt", true)]
    [InlineData("FLINK://<DATA>DOCS/photo.png", (int)ItemKind.FileLink, "photo.png", "{DATA}DOCS/", "{DATA}DOCS/photo.png", true)]
    [InlineData("PROJECT://<SYS>plan~~~Site plan~~~.html", (int)ItemKind.FileProject, "Site plan.html", "{SYS}", "{SYS}plan~~~Site plan~~~.html", true)]
    [InlineData("ATTACHM://missing.pdf", (int)ItemKind.FileAttachment, "missing.pdf", "{DATA}DOCS/", "{DATA}DOCS/missing.pdf", true)]
    [InlineData("PROTOCOL//A:2026:15:Handover", (int)ItemKind.Protocol1, "Handover", "Handover protocol", "A:2026:15:Handover", false)]
    [InlineData("PROTOCOL//B:2026:4:Check", (int)ItemKind.Protocol2, "Check", "Inspection protocol", "B:2026:4:Check", false)]
    [InlineData("PROTOCOL//D:2026:5:Taken", (int)ItemKind.Protocol3, "Taken", "Acceptance protocol", "D:2026:5:Taken", false)]
    [InlineData("PROTOCOL//K:2026:6:Claim", (int)ItemKind.Protocol4, "Claim", "Complaint protocol", "K:2026:6:Claim", false)]
    [InlineData("PROTOCOL//M:2026:7:Levels", (int)ItemKind.Protocol5, "Levels", "Measurement protocol", "M:2026:7:Levels", false)]
    [InlineData("PROTOCOL//L:2026:8:Boiler", (int)ItemKind.Protocol6, "Boiler", "Revision protocol", "L:2026:8:Boiler", false)]
    [InlineData("USR:5#Phone note", (int)ItemKind.Custom, "Phone note", "User link", "5", false)]
    [InlineData("", (int)ItemKind.XmlLink, "central1.xml", "xml/central/", "file://xml/central/", false)]
    public void EachLinkKindBecomesAnItem(string links, int kind, string title, string location, string target, bool isFile)
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            TestKit.FirstLinks(ini, links);
            string system = Path.Combine(Path.GetDirectoryName(ini), "system") + Path.DirectorySeparatorChar;
            bool result;
            DataRow item = Export(ini, out result).Tables["ExpDocType"].Rows[0];
            Assert.Equal(kind, (int)item["Kind"]);
            Assert.Equal(title, item["doc_type_name"]);
            Assert.Equal(location.Replace("{DATA}", Data(ini)).Replace("{SYS}", system), item["Calc_summ"]);
            Assert.Equal(target.Replace("{DATA}", Data(ini)).Replace("{SYS}", system), item["Target"]);
            Assert.Equal(isFile, item["IsFile"]);
            Assert.Equal("FV2026_1001.xml", item["XmlFile"]);
            Assert.Equal("1001/2026", item["ItemKey"]);
        });
    }

    [Fact]
    public void IconsFollowTheKindAndAMissingFile()
    {
        TestKit.Ui(() =>
        {
            int[] icons = new int[3];
            string[] links = { "ATTACHM://missing.pdf", "USR:5#Phone note", "" };
            for (int i = 0; i < links.Length; i++)
            {
                string ini = TestKit.Sample();
                TestKit.FirstLinks(ini, links[i]);
                bool result;
                icons[i] = (int)Export(ini, out result).Tables["ExpDocType"].Rows[0]["ImageIndex"];
            }
            // The icons expected in order are: missing attachment 3, user link 14, XML link 2.
            Assert.Equal(new[] { 3, 14, 2 }, icons);
        });
    }

    [Fact]
    public void TemporaryFilesAreSkippedAndTheRecordsLaterLinksKept()
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            // Links are separated by ';'. The "~$" file is skipped, and the record's next link
            // becomes the item.
            TestKit.FirstLinks(ini, "FILE://~$lock.txt;FILE://report.txt");
            bool result;
            DataRow item = Export(ini, out result).Tables["ExpDocType"].Rows[0];
            Assert.Equal("report.txt", item["doc_type_name"]);
            Assert.Equal("FV26-1001", item["Doc_num"]);
        });
    }

    /// <summary>
    /// From June 2025 the first document is from 2025. From December 2025 the first is from 2026.
    /// </summary>
    [Theory]
    [InlineData(6, "FV25-0901")]
    [InlineData(12, "FV26-1001")]
    public void TheDateFilterReadsEveryYearFromTheFirstDate(int month, string firstDocument)
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            TestKit.Ini(ini, "ExportOptions", "FilterDates", "1");
            // Convert.ToString writes the date in the current culture.
            TestKit.Ini(ini, "ExportOptions", "DateFrom", Convert.ToString(new DateTime(2025, month, 1)));
            bool result;
            DataRow item = Export(ini, out result).Tables["ExpDocType"].Rows[0];
            Assert.Equal(firstDocument, item["Doc_num"]);
        });
    }

    [Fact]
    public void ATableThatCannotBeOpenedStopsTheExport()
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            // Only the 2026 invoice table is removed.
            File.Delete(Data(ini) + "2026/FAKVYD.DBF");
            bool result;
            Export(ini, out result);
            Assert.False(result);
            Assert.Contains(TestKit.Messages, m => m.StartsWith("The table") && m.Contains("FAKVYD.DBF") && m.EndsWith("cannot be opened."));
        });
    }

    [Fact]
    public void EscCancelsTheExport()
    {
        TestKit.Ui(() =>
        {
            bool result;
            // Escape is posted, so it arrives after OK while the export runs.
            Export(TestKit.Sample(), out result, w => w.BeginInvoke(new Action(() => TestKit.Key(w, Keys.Escape))));
            Assert.False(result);
        });
    }
}

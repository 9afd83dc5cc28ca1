using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

public class HelperTests
{
    [Fact]
    public void TheIniKeepsValuesAndGivesDefaults()
    {
        string file = Path.GetTempFileName();
        // The existing comment, section and key must survive the writes.
        File.WriteAllText(file, "; comment\n[Other]\nKey=1\n");
        using (DataStore ini = new DataStore(file, true))
        {
            ini.WriteString("Main", "Text", "a=b", false);
            ini.WriteString("Main", "Number", 42, false);
            ini.WriteString("Main", "Flag", true, false);
            ini.WriteString("Other", "Second", "2", true);
        }
        DataStore read = new DataStore(file, true);
        // Section and key names match regardless of case.
        Assert.Equal("a=b", read.ReadString("main", "text", "x"));
        Assert.Equal(42, read.ReadString("Main", "Number", 0));
        Assert.True(read.ReadString("Main", "Flag", false));
        Assert.Equal("2", read.ReadString("Other", "Second", ""));
        // "a=b" is not a number, so the default 7 comes back.
        Assert.Equal(7, read.ReadString("Main", "Text", 7));
        Assert.True(read.ReadString("Missing", "Flag", true));
        Assert.Equal("d", read.ReadString("Main", "Missing", "d"));
        // New keys go at the end of their existing section, a new section goes at the file's end,
        // and true is written as 1.
        Assert.Equal(new[] { "; comment", "[Other]", "Key=1", "Second=2", "[Main]", "Text=a=b", "Number=42", "Flag=1" }, File.ReadAllLines(file));
    }

    [Fact]
    public void PathAndSourceHelpers()
    {
        string sep = Path.DirectorySeparatorChar.ToString();
        Assert.Equal("a" + sep, FolderScanner.WithTrailingSeparator("a"));
        // An existing '/' is kept even where the separator is '\'.
        Assert.Equal("a/", FolderScanner.WithTrailingSeparator("a/"));

        DataTable table = new DataTable();
        table.Columns.Add("Key", typeof(string));
        table.Rows.Add("a");
        table.Rows.Add("b");
        BindingSource source = new BindingSource { DataSource = table };
        Assert.True(FolderScanner.Locate(source, "Key", "b"));
        Assert.Equal(1, source.Position);
        // A failed Locate leaves the position where it was.
        Assert.False(FolderScanner.Locate(source, "Key", "c"));
        Assert.Equal(1, source.Position);
    }

    [Fact]
    public void ColumnStateRoundTrips()
    {
        TestKit.Ui(() =>
        {
            DataGridView grid = new DataGridView();
            grid.Columns.Add("A", "A");
            grid.Columns.Add("B", "B");
            grid.Columns["A"].Width = 77;
            grid.Columns["B"].Visible = false;
            string state = FolderScanner.SaveColumns(grid);
            DataGridView other = new DataGridView();
            other.Columns.Add("A", "A");
            other.Columns.Add("B", "B");
            // The state lists name:…; entries. The column "Gone" is missing from the grid and must
            // be ignored.
            FolderScanner.RestoreColumns(other, state + "Gone:0:10:1;");
            Assert.Equal(77, other.Columns["A"].Width);
            Assert.False(other.Columns["B"].Visible);
        });
    }

    [Fact]
    public void YearFoldersRunFromTheFirstDateToTheCurrentYear()
    {
        AppInfo info = new AppInfo(TestKit.Sample());
        // With true the year of the first date, 2024, is left out; with false it is listed.
        Assert.Equal(new[] { "2025", "2026" }, info.YearFolders(info.Folders().DataFolder(), true, new DateTime(2024, 5, 1)));
        Assert.Equal(new[] { "2024", "2025", "2026" }, info.YearFolders(info.Folders().DataFolder(), false, new DateTime(2024, 5, 1)));
        Assert.Equal("2026", info.Folders().YearFolder());
    }

    [Fact]
    public void WithoutATrialLicenceTheProgramRunsLimited()
    {
        string ini = TestKit.Sample();
        // aiq gives 1 without a licence holder and 2 with one.
        Assert.Equal(1, new AppInfo(ini).aiq());
        TestKit.Ini(ini, "Licence", "Holder", "Sample company");
        Assert.Equal(2, new AppInfo(ini).aiq());

        string file = Path.GetTempFileName();
        // rr is false for a missing file, another holder, a file written 301 days ago against a
        // limit of 300, and an empty holder.
        Assert.False(PathValidator.rr("Sample company", file + ".missing", 300));
        File.WriteAllText(file, "Somebody else\n");
        Assert.False(PathValidator.rr("Sample company", file, 300));
        File.WriteAllText(file, "Sample company\n");
        File.SetLastWriteTime(file, DateTime.Now.AddDays(-301));
        Assert.False(PathValidator.rr("Sample company", file, 300));
        Assert.False(PathValidator.rr("", file, 300));
    }

    [Fact]
    public void EveryStringIdUsedInTheCodeHasAText()
    {
        HashSet<int> ids = new HashSet<int>();
        foreach (string part in new[] { "melbenor", "obdavel" })
        {
            foreach (string file in Directory.GetFiles(Path.Combine(TestKit.Root, part), "*.cs", SearchOption.AllDirectories))
            {
                foreach (Match match in Regex.Matches(File.ReadAllText(file), @"LoadString\((-?\d+)\)")) ids.Add(int.Parse(match.Groups[1].Value));
            }
        }
        // There are 415 distinct ids. This number changes whenever a LoadString id is added or
        // removed.
        Assert.Equal(415, ids.Count);
        foreach (int id in ids) Assert.False(string.IsNullOrEmpty(ResourceStrings.LoadString(id)), "no text for " + id);
    }
}

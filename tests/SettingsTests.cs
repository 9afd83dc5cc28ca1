using System.Windows.Forms;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void SettingsOpenOnThePageAskedEnableTheLayoutBoxesAndStoreOnOk()
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            // Filled in by the handler and checked only after Edit returns.
            bool[] states = null;
            TestKit.OnForm<SettingsForm>(f =>
            {
                // Edit(EditorContext.File) opens the dialog on the file page.
                Assert.Equal("fileTabPage", ((TabControl)TestKit.Get(f, "pageTabControl")).SelectedTab.Name);
                CheckBox header = (CheckBox)TestKit.Get(f, "showHeaderCheckBox");
                CheckBox cache = (CheckBox)TestKit.Get(f, "useCacheCheckBox");
                TextBox folder = (TextBox)TestKit.Get(f, "cacheFolderTextBox");
                // Standard layout: the header box is enabled and the cache box is not.
                bool standard = header.Enabled && !cache.Enabled;
                ((RadioButton)TestKit.Get(f, "customLayoutRadioButton")).Checked = true;
                // Setting Checked raises no Click event, so the click handler is called directly;
                // the same holds for the cache box below.
                TestKit.Click(f, "customLayoutRadioButton_Click");
                // Custom layout: header off, cache box on, folder still off until the cache is
                // ticked.
                bool custom = !header.Enabled && cache.Enabled && !folder.Enabled;
                cache.Checked = true;
                TestKit.Click(f, "useCacheCheckBox_Click");
                states = new[] { standard, custom, folder.Enabled, ((Button)TestKit.Get(f, "browseButton")).Enabled };
                folder.Text = "/tmp/cache";
                ((ComboBox)TestKit.Get(f, "doubleClickActionComboBox")).SelectedIndex = 3;
                ((CheckBox)TestKit.Get(f, "previewJpegCheckBox")).Checked = false;
                TestKit.Click(f, "okButton_Click");
            });
            // The handler above runs while this modal dialog is open; OK makes Edit return true
            // and writes the ini.
            Assert.True(new SettingsDialog(ini).Edit(EditorContext.File));
            Assert.Equal(new[] { true, true, true, true }, states);
            SettingsDialog stored = new SettingsDialog(ini);
            Assert.Equal(ThemeKind.Item, stored.GetDoubleClickAction());
            Assert.Equal(LayoutOptions.Custom, stored.GetLayout());
            Assert.True(stored.GetUseCache());
            Assert.Equal("/tmp/cache", stored.GetCacheFolder());
            Assert.False(stored.GetPreviewJpeg());
        });
    }

    [Fact]
    public void CancelDropsTheChanges()
    {
        TestKit.Ui(() =>
        {
            string ini = TestKit.Sample();
            SettingsDialog settings = new SettingsDialog(ini);
            TestKit.OnForm<SettingsForm>(f =>
            {
                Assert.Equal("connectionTabPage", ((TabControl)TestKit.Get(f, "pageTabControl")).SelectedTab.Name);
                ((ComboBox)TestKit.Get(f, "doubleClickActionComboBox")).SelectedIndex = 2;
                TestKit.Click(f, "cancelButton_Click");
            });
            // Cancel makes Edit return false and leaves both this object and the ini at the
            // sample's ThemeKind.Current.
            Assert.False(settings.Edit(EditorContext.Connection));
            Assert.Equal(ThemeKind.Current, settings.GetDoubleClickAction());
            Assert.Equal(ThemeKind.Current, new SettingsDialog(ini).GetDoubleClickAction());
        });
    }

    [Fact]
    public void TheMenuOpensSettingsAndAbout()
    {
        TestKit.Ui(() =>
        {
            MainWindow window = new MainWindow(new AppInfo(TestKit.Sample()));
            // The first menu holds settings at index 0 and about at index 1; settings opened from
            // the menu start on the connection page.
            ToolStripMenuItem program = (ToolStripMenuItem)window.MainMenuStrip.Items[0];
            string page = null;
            TestKit.OnForm<SettingsForm>(f =>
            {
                page = ((TabControl)TestKit.Get(f, "pageTabControl")).SelectedTab.Name;
                TestKit.Click(f, "cancelButton_Click");
            });
            program.DropDownItems[0].PerformClick();
            bool about = false;
            TestKit.OnForm<AboutDialog>(f =>
            {
                about = true;
                // Enter closes the about dialog.
                TestKit.Key(f, Keys.Enter);
            });
            program.DropDownItems[1].PerformClick();
            Assert.Equal("connectionTabPage", page);
            Assert.True(about);
        });
    }
}

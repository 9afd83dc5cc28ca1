using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Nastavení stránky dokumentů uložené v ini souboru: akce poklepání, rozvržení a povolené náhledy.
/// Příznaky náhledů jdou v pořadí políček: EnableLogging (obrázky .jpg, .jpeg) až ShowStatusBar (internetové odkazy).
/// </summary>
internal sealed class SettingsDialog
{
    private const string Section = "Options";

    private static readonly string[] FlagNames =
    {
        "ShowHeader", "UseCache", "EnableLogging", "Verbose", "Compact",
        "AllowRemote", "TrackChanges", "ConfirmOnExit", "RestoreWindow", "HighContrast",
        "ShowTooltips", "SaveOnChange", "DebugMode", "RetryOnFail", "ShowStatusBar"
    };

    private readonly string _settingsFile;
    private readonly Dictionary<string, bool> _flags = new Dictionary<string, bool>();
    private ThemeKind _theme;
    private LayoutOptions _layout;
    private string _title;

    public SettingsDialog(string settingsFile)
    {
        _settingsFile = settingsFile;
        Load();
    }

    /// <summary>
    /// Zobrazí okno nastavení na zadané stránce; hodnoty uloží jen po OK.
    /// </summary>
    public bool acf(EditorContext page)
    {
        using (SettingsForm form = new SettingsForm())
        {
            form.SetSettings(this);
            form.SetCurrentPage(page);
            if (form.ShowDialog() != DialogResult.OK) return false;
        }
        Save();
        return true;
    }

    public void Load()
    {
        using (DataStore ini = new DataStore(_settingsFile, true))
        {
            _theme = (ThemeKind)ini.ReadString(Section, "DoubleClickAction", (int)ThemeKind.Current);
            _layout = (LayoutOptions)ini.ReadString(Section, "Layout", (int)LayoutOptions.Standard);
            _title = ini.ReadString(Section, "CacheFolder", string.Empty);
            for (int i = 0; i < FlagNames.Length; i++)
            {
                // UseCache and the three browser previews (the last three flags) are off by default.
                bool defaultValue = FlagNames[i] != "UseCache" && i < FlagNames.Length - 3;
                _flags[FlagNames[i]] = ini.ReadString(Section, FlagNames[i], defaultValue);
            }
        }
    }

    public void Save()
    {
        using (DataStore ini = new DataStore(_settingsFile, true))
        {
            ini.WriteString(Section, "DoubleClickAction", (int)_theme, false);
            ini.WriteString(Section, "Layout", (int)_layout, false);
            ini.WriteString(Section, "CacheFolder", _title, false);
            foreach (string name in FlagNames) ini.WriteString(Section, name, _flags[name], false);
        }
    }

    public ThemeKind GetTheme() { return _theme; }

    public void SetTheme(ThemeKind value) { _theme = value; }

    public LayoutOptions GetLayout() { return _layout; }

    public void SetLayout(LayoutOptions value) { _layout = value; }

    public string GetTitle() { return _title; }

    public void SetTitle(string value) { _title = value; }

    public bool GetShowHeader() { return _flags["ShowHeader"]; }

    public void SetShowHeader(bool value) { _flags["ShowHeader"] = value; }

    public bool GetUseCache() { return _flags["UseCache"]; }

    public void SetUseCache(bool value) { _flags["UseCache"] = value; }

    public bool GetEnableLogging() { return _flags["EnableLogging"]; }

    public void SetEnableLogging(bool value) { _flags["EnableLogging"] = value; }

    public bool GetVerbose() { return _flags["Verbose"]; }

    public void SetVerbose(bool value) { _flags["Verbose"] = value; }

    public bool GetCompact() { return _flags["Compact"]; }

    public void SetCompact(bool value) { _flags["Compact"] = value; }

    public bool GetAllowRemote() { return _flags["AllowRemote"]; }

    public void SetAllowRemote(bool value) { _flags["AllowRemote"] = value; }

    public bool GetTrackChanges() { return _flags["TrackChanges"]; }

    public void SetTrackChanges(bool value) { _flags["TrackChanges"] = value; }

    public bool GetConfirmOnExit() { return _flags["ConfirmOnExit"]; }

    public void SetConfirmOnExit(bool value) { _flags["ConfirmOnExit"] = value; }

    public bool GetRestoreWindow() { return _flags["RestoreWindow"]; }

    public void SetRestoreWindow(bool value) { _flags["RestoreWindow"] = value; }

    public bool GetHighContrast() { return _flags["HighContrast"]; }

    public void SetHighContrast(bool value) { _flags["HighContrast"] = value; }

    public bool GetShowTooltips() { return _flags["ShowTooltips"]; }

    public void SetShowTooltips(bool value) { _flags["ShowTooltips"] = value; }

    public bool GetSaveOnChange() { return _flags["SaveOnChange"]; }

    public void SetSaveOnChange(bool value) { _flags["SaveOnChange"] = value; }

    public bool GetDebugMode() { return _flags["DebugMode"]; }

    public void SetDebugMode(bool value) { _flags["DebugMode"] = value; }

    public bool GetRetryOnFail() { return _flags["RetryOnFail"]; }

    public void SetRetryOnFail(bool value) { _flags["RetryOnFail"] = value; }

    public bool GetShowStatusBar() { return _flags["ShowStatusBar"]; }

    public void SetShowStatusBar(bool value) { _flags["ShowStatusBar"] = value; }
}

using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Nastavení stránky dokumentů uložené v ini souboru: akce poklepání, rozvržení a povolené náhledy.
/// Příznaky náhledů jdou v pořadí políček; v ini souboru zůstávají pod klíči EnableLogging (obrázky .jpg, .jpeg) až ShowStatusBar (internetové odkazy).
/// </summary>
internal sealed class SettingsDialog
{
    private const string Section = "Options";

    /// <summary>
    /// Order matters: Load gives the last three entries a default of false. The names are the ini
    /// keys, so renaming one loses values already stored under it.
    /// </summary>
    private static readonly string[] FlagNames =
    {
        "ShowHeader", "UseCache", "EnableLogging", "Verbose", "Compact",
        "AllowRemote", "TrackChanges", "ConfirmOnExit", "RestoreWindow", "HighContrast",
        "ShowTooltips", "SaveOnChange", "DebugMode", "RetryOnFail", "ShowStatusBar"
    };

    private readonly string _settingsFile;
    /// <summary>
    /// Load fills an entry for every name in FlagNames, so the getters below never miss a key once
    /// the constructor has run.
    /// </summary>
    private readonly Dictionary<string, bool> _flags = new Dictionary<string, bool>();
    private ThemeKind _doubleClickAction;
    private LayoutOptions _layout;
    private string _cacheFolder;

    public SettingsDialog(string settingsFile)
    {
        _settingsFile = settingsFile;
        Load();
    }

    /// <summary>
    /// Zobrazí okno nastavení na zadané stránce; hodnoty uloží jen po OK.
    /// </summary>
    public bool Edit(EditorContext page)
    {
        // On Cancel nothing was copied into this object, so the values in memory stay as they
        // were.
        using (SettingsForm form = new SettingsForm())
        {
            form.SetSettings(this);
            form.SetCurrentPage(page);
            if (form.ShowDialog() != DialogResult.OK) return false;
        }
        // Values reach the file only after OK.
        Save();
        return true;
    }

    public void Load()
    {
        using (DataStore ini = new DataStore(_settingsFile, true))
        {
            // An int that matches no member is kept as is; the form then selects no item and
            // leaves the value unchanged on save.
            _doubleClickAction = (ThemeKind)ini.ReadString(Section, "DoubleClickAction", (int)ThemeKind.Current);
            _layout = (LayoutOptions)ini.ReadString(Section, "Layout", (int)LayoutOptions.Standard);
            _cacheFolder = ini.ReadString(Section, "CacheFolder", string.Empty);
            // With 15 names, indices 12 to 14 (DebugMode, RetryOnFail, ShowStatusBar) and UseCache
            // default to false; the other 11 default to true.
            for (int i = 0; i < FlagNames.Length; i++)
            {
                // UseCache and the three browser previews (the last three flags) are off by default.
                bool defaultValue = FlagNames[i] != "UseCache" && i < FlagNames.Length - 3;
                // A key missing from the file takes the default.
                _flags[FlagNames[i]] = ini.ReadString(Section, FlagNames[i], defaultValue);
            }
        }
    }

    public void Save()
    {
        using (DataStore ini = new DataStore(_settingsFile, true))
        {
            ini.WriteString(Section, "DoubleClickAction", (int)_doubleClickAction, false);
            ini.WriteString(Section, "Layout", (int)_layout, false);
            ini.WriteString(Section, "CacheFolder", _cacheFolder, false);
            // Every flag is written on each save, changed or not.
            foreach (string name in FlagNames) ini.WriteString(Section, name, _flags[name], false);
        }
    }

    public ThemeKind GetDoubleClickAction() { return _doubleClickAction; }

    public void SetDoubleClickAction(ThemeKind value) { _doubleClickAction = value; }

    public LayoutOptions GetLayout() { return _layout; }

    public void SetLayout(LayoutOptions value) { _layout = value; }

    public string GetCacheFolder() { return _cacheFolder; }

    public void SetCacheFolder(string value) { _cacheFolder = value; }

    public bool GetShowHeader() { return _flags["ShowHeader"]; }

    public void SetShowHeader(bool value) { _flags["ShowHeader"] = value; }

    public bool GetUseCache() { return _flags["UseCache"]; }

    public void SetUseCache(bool value) { _flags["UseCache"] = value; }

    public bool GetPreviewJpeg() { return _flags["EnableLogging"]; }

    public void SetPreviewJpeg(bool value) { _flags["EnableLogging"] = value; }

    public bool GetPreviewBmp() { return _flags["Verbose"]; }

    public void SetPreviewBmp(bool value) { _flags["Verbose"] = value; }

    public bool GetPreviewGif() { return _flags["Compact"]; }

    public void SetPreviewGif(bool value) { _flags["Compact"] = value; }

    public bool GetPreviewPng() { return _flags["AllowRemote"]; }

    public void SetPreviewPng(bool value) { _flags["AllowRemote"] = value; }

    public bool GetPreviewTiff() { return _flags["TrackChanges"]; }

    public void SetPreviewTiff(bool value) { _flags["TrackChanges"] = value; }

    public bool GetPreviewEmf() { return _flags["ConfirmOnExit"]; }

    public void SetPreviewEmf(bool value) { _flags["ConfirmOnExit"] = value; }

    public bool GetPreviewIcons() { return _flags["RestoreWindow"]; }

    public void SetPreviewIcons(bool value) { _flags["RestoreWindow"] = value; }

    public bool GetPreviewWmf() { return _flags["HighContrast"]; }

    public void SetPreviewWmf(bool value) { _flags["HighContrast"] = value; }

    public bool GetPreviewText() { return _flags["ShowTooltips"]; }

    public void SetPreviewText(bool value) { _flags["ShowTooltips"] = value; }

    public bool GetPreviewNotes() { return _flags["SaveOnChange"]; }

    public void SetPreviewNotes(bool value) { _flags["SaveOnChange"] = value; }

    public bool GetPreviewPdf() { return _flags["DebugMode"]; }

    public void SetPreviewPdf(bool value) { _flags["DebugMode"] = value; }

    public bool GetPreviewHtml() { return _flags["RetryOnFail"]; }

    public void SetPreviewHtml(bool value) { _flags["RetryOnFail"] = value; }

    public bool GetPreviewLinks() { return _flags["ShowStatusBar"]; }

    public void SetPreviewLinks(bool value) { _flags["ShowStatusBar"] = value; }
}

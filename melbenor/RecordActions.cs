using System;
using System.Data;
using System.IO;

/// <summary>
/// Akce nad dokumenty: otevření a vlastnosti.
/// </summary>
internal sealed class RecordActions
{
    private readonly AppInfo _host;

    public RecordActions(AppInfo host)
    {
        _host = host;
    }

    /// <summary>
    /// Otevře cíl dokumentu programem, který mu systém přiřadil.
    /// </summary>
    public void Open(DataRow row)
    {
        string target = row[ResourceStrings.LoadString(-2115386534)].ToString();
        // Only when the flag column is true is the target checked on disk; otherwise it goes to
        // the shell unchecked. The bool cast throws on DBNull.
        if ((bool)row[ResourceStrings.LoadString(-2115386528)] && !File.Exists(target))
        {
            _host.ShowError(String.Format(ResourceStrings.LoadString(-2115376044), target));
            return;
        }
        // A launch failure is shown per target, so the array overload still goes on to the next
        // row.
        try
        {
            Shell(target);
        }
        catch (Exception ex)
        {
            _host.ShowError(target + ": " + ex.Message);
        }
    }

    /// <summary>
    /// Spustí program přiřazený cíli: ve Windows přes shell, jinde přes xdg-open.
    /// </summary>
    public static void Shell(string target)
    {
        // The quotes keep a path with spaces as one argument to xdg-open.
        if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + target + "\"");
        else System.Diagnostics.Process.Start(target);
    }

    public void Open(DataRow[] rows)
    {
        foreach (DataRow row in rows) Open(row);
    }

    /// <summary>
    /// Zobrazí detail záznamu každého dokumentu z tabulky vazeb.
    /// </summary>
    public void Process(DataRow[] rows)
    {
        foreach (DataRow row in rows)
        {
            string key = row[ResourceStrings.LoadString(-2115386859)].ToString();
            // The key column holds "key/folder", split at the last slash: "A/B/7" gives key "A/B"
            // and folder "7"; "A" gives key "A" and an empty folder.
            int slash = key.LastIndexOf('/');
            string folder = slash < 0 ? String.Empty : key.Substring(slash + 1);
            if (slash >= 0) key = key.Substring(0, slash);
            // The column must hold a boxed int; any other type throws here. Each row opens its own
            // modal dialog in turn.
            new RecordSearch(_host, (SearchCriteria)(int)row[ResourceStrings.LoadString(-2115386429)], folder, key).ShowRecordDialog();
        }
    }
}

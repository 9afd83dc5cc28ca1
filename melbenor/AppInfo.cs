using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Objekt aplikace: konfigurace z ini souboru a prvky hlavního okna.
/// </summary>
internal sealed class AppInfo
{
    /// <summary>
    /// Resolves every folder entry against the settings file's own folder, not the working
    /// directory.
    /// </summary>
    private const string ProgramSection = "Program";
    private const string FoldersSection = "Folders";
    private const string DispatchSection = "Dispatch";

    private readonly DataStore _ini;
    private readonly DataFolders _folders;
    private readonly ConnectionInfo _connection;
    private readonly ColumnMap _fieldMap;
    private SettingsDialog _options;
    private Control _window;
    private Panel _page;
    private ToolStripStatusLabel _status;
    private ToolStripProgressBar _progress;
    private MessageDialog _message;
    private bool _cancelled;

    public AppInfo(string settingsFile)
    {
        SettingsFile = Path.GetFullPath(settingsFile);
        Directory = Path.GetDirectoryName(SettingsFile);
        // The file is loaded once. Later reads come from this in-memory copy, so changes written
        // to the file through another DataStore are not seen here.
        _ini = new DataStore(SettingsFile, true);
        FullName = _ini.ReadString(ProgramSection, "Name", "melbenor");
        Connect = _ini.ReadString("Connection", "Connect", string.Empty);
        _connection = new ConnectionInfo(_ini);
        _fieldMap = new ColumnMap(_ini);
        // A missing Data, Codes or System key gives the settings folder itself. A missing Year
        // gives the current year as an invariant-culture number.
        _folders = new DataFolders(
            FullPath(_ini.ReadString(FoldersSection, "Data", ".")),
            FullPath(_ini.ReadString(FoldersSection, "Codes", ".")),
            FullPath(_ini.ReadString(FoldersSection, "System", ".")),
            _ini.ReadString(FoldersSection, "Year", DateTime.Today.Year.ToString(CultureInfo.InvariantCulture)));
        melbenor.Properties.Settings.Default.Load(_ini);
    }

    #region Properties

    public string FullName { get; private set; }

    public string Connect { get; private set; }

    public string Directory { get; private set; }

    public string SettingsFile { get; private set; }

    public SettingsDialog Options
    {
        get
        {
            // Created on first use and reused for the lifetime of this object.
            if (_options == null) _options = new SettingsDialog(SettingsFile);
            return _options;
        }
    }

    #endregion

    /// <summary>
    /// Předá aplikaci prvky hlavního okna; Esc v okně přeruší načítání.
    /// </summary>
    public void SetWindow(Form window, Panel page, ToolStripStatusLabel status, ToolStripProgressBar progress)
    {
        _window = window;
        _page = page;
        _status = status;
        _progress = progress;
        // KeyPreview lets the form see Esc even when a child control has focus. The flag stays set
        // until ClearStatus. It can change only while messages are pumped, for example by
        // ShowStatus with refresh.
        window.KeyPreview = true;
        window.KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) _cancelled = true; };
    }

    public DataFolders Folders() { return _folders; }

    public ColumnMap FieldMap() { return _fieldMap; }

    public ConnectionInfo GetConnectionInfo() { return _connection; }

    public melbenor.Properties.Settings Settings() { return melbenor.Properties.Settings.Default; }

    public bool UsesExtendedLayout(string dataSource)
    {
        // A data source with no entry counts as Legacy. Only the value Extended, in any case,
        // selects the extended layout.
        return _ini.ReadString("DataSources", dataSource, "Legacy").Equals("Extended", StringComparison.OrdinalIgnoreCase);
    }

    #region Licence

    /// <summary>
    /// Licenční režim: 1 = bez držitele licence (omezený), 2 = ověřit zkušební licenci držitele.
    /// </summary>
    public int aiq() { return string.IsNullOrEmpty(ow()) ? 1 : 2; }

    /// <summary>
    /// Držitel licence.
    /// </summary>
    public string ow() { return _ini.ReadString("Licence", "Holder", string.Empty); }

    #endregion

    #region Dispatch

    public int DispatchType() { return _ini.ReadString(DispatchSection, "Type", 0); }

    public string JobFolderName() { return FullPath(_ini.ReadString(DispatchSection, "JobFolder", "dispatch")); }

    public string Username() { return _ini.ReadString(DispatchSection, "User", Environment.UserName); }

    public string WinAppsIDDomainPath() { return _ini.ReadString(DispatchSection, "DomainPath", string.Empty); }

    public bool UsesLocalAccount() { return _ini.ReadString(DispatchSection, "LocalAccount", true); }

    public string CmdLineInput()
    {
        // The first element is the program path and is skipped, so with no arguments the result is
        // empty. Arguments are rejoined with single spaces, so quoting around an argument that
        // held spaces is lost.
        string[] args = Environment.GetCommandLineArgs();
        return string.Join(" ", args, 1, args.Length - 1);
    }

    /// <summary>
    /// Zkopíruje soubor úlohy (ini) do složky pro odeslání; bez typu odeslání jen na výslovný pokyn.
    /// </summary>
    public bool CopyJobFileToDispatchfolder(bool confirm, bool overwrite)
    {
        // Without confirmation, and with Type 0 or missing, nothing is copied and success is
        // reported.
        if (!confirm && DispatchType() == 0) return true;
        string folder = Path.Combine(JobFolderName(), Settings().JobDynamicFolderName());
        string target = Path.Combine(folder, Path.GetFileName(SettingsFile));
        try
        {
            System.IO.Directory.CreateDirectory(folder);
            // Copies the file as it is on disk, so changes still unflushed in a DataStore are left
            // out. With overwrite false, an existing target makes Copy throw, which ends in an
            // error box and false.
            File.Copy(SettingsFile, target, overwrite);
        }
        catch (Exception ex)
        {
            ShowError(ex.Message);
            return false;
        }
        if (confirm) LogMessage("The job file was copied to " + target, FullName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return true;
    }

    #endregion

    #region Status and progress

    /// <summary>
    /// Zobrazí text ve stavovém řádku a případně ukazatel průběhu.
    /// </summary>
    public void ShowStatus(string text, bool refresh, bool progress)
    {
        if (_status != null)
        {
            _status.Text = text;
            _status.Visible = true;
        }
        if (_progress != null) _progress.Visible = progress;
        // DoEvents repaints the label and runs queued input, including the Esc handler. Other
        // event handlers can also run during this call.
        if (refresh) Application.DoEvents();
    }

    /// <summary>
    /// Složky ročníků od roku zadaného data po aktuální ročník.
    /// </summary>
    public List<string> YearFolders(string path, bool existingOnly, DateTime from)
    {
        List<string> folders = new List<string>();
        int last;
        // A year setting that is not a number falls back to the current year. Example: if
        // from.Year is N and the setting is N + 2, the list holds three names unless existingOnly
        // drops missing folders. A from year after the last one gives an empty list.
        if (!int.TryParse(_folders.YearFolder(), out last)) last = DateTime.Today.Year;
        for (int year = from.Year; year <= last; year++)
        {
            string name = year.ToString(CultureInfo.InvariantCulture);
            // path is concatenated, not combined, so it must already end with a separator.
            if (!existingOnly || System.IO.Directory.Exists(path + name)) folders.Add(name);
        }
        return folders;
    }

    /// <summary>
    /// Vymaže stav a průběh a zruší příznak přerušení.
    /// </summary>
    public void ClearStatus()
    {
        // Reset before a new load, so an Esc pressed during an earlier load does not cancel this
        // one at once.
        _cancelled = false;
        if (_status != null) _status.Text = string.Empty;
        if (_progress != null)
        {
            _progress.Value = 0;
            _progress.Visible = false;
        }
    }

    public ToolStripProgressBar ProgressBar() { return _progress; }

    public Panel PagePanel() { return _page; }

    /// <summary>
    /// Uživatel přerušil načítání.
    /// </summary>
    public bool Cancelled() { return _cancelled; }

    /// <summary>
    /// Zobrazí zprávu o průběhu přípravy stránky.
    /// </summary>
    public void Prepare()
    {
        // Each call creates a new modeless dialog. Start closes only the one created last.
        _message = new MessageDialog();
        _message.Info = this;
        _message.LinkVisible = false;
        _message.Show(_window);
    }

    public void SetStatus(string text, bool linkVisible)
    {
        // Ignored when no dialog from Prepare is open.
        if (_message == null) return;
        _message.Message = text;
        _message.LinkVisible = linkVisible;
    }

    public void Start()
    {
        if (_message != null) _message.Close();
        _message = null;
        if (_status != null) _status.Visible = false;
    }

    /// <summary>
    /// Otevře složku dat aplikace.
    /// </summary>
    public void Open(bool folder)
    {
        try
        {
            // Failures are shown to the user and not passed to the caller.
            RecordActions.Shell(folder ? Directory : SettingsFile);
        }
        catch (Exception ex)
        {
            ShowError(ex.Message);
        }
    }

    #endregion

    #region Messages

    public void ShowError(string text) { MessageBox.Show(text, FullName, MessageBoxButtons.OK, MessageBoxIcon.Error); }

    public void ShowWarning(string text) { MessageBox.Show(text, FullName, MessageBoxButtons.OK, MessageBoxIcon.Warning); }

    public DialogResult LogMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        // Every message shown through here is also written to the trace listeners as caption:
        // text.
        Trace.WriteLine(caption + ": " + text);
        return MessageBox.Show(text, caption, buttons, icon);
    }

    #endregion

    private string FullPath(string path)
    {
        // In Path.Combine an absolute entry replaces the settings folder. A relative one, such as
        // data, resolves under it.
        return FolderScanner.WithTrailingSeparator(Path.GetFullPath(Path.Combine(Directory, path)));
    }
}

/// <summary>
/// Složky dat: data firmy, číselníky, systém a aktuální ročník.
/// </summary>
internal sealed class DataFolders
{
    private readonly string _data, _codes, _system, _year;

    public DataFolders(string data, string codes, string system, string year)
    {
        _data = data;
        _codes = codes;
        _system = system;
        _year = year;
    }

    public string DataFolder() { return _data; }

    public string CodesFolder() { return _codes; }

    public string SystemFolder() { return _system; }

    public string YearFolder() { return _year; }
}

/// <summary>
/// Údaje o připojení k databázi.
/// </summary>
internal sealed class ConnectionInfo
{
    private readonly string _authCode, _database, _isup;

    public ConnectionInfo(DataStore ini)
    {
        // Missing keys give empty strings. Values are read once, at construction.
        _authCode = ini.ReadString("Connection", "AuthCode", string.Empty);
        _database = ini.ReadString("Connection", "Database", string.Empty);
        _isup = ini.ReadString("Connection", "ISUP", string.Empty);
    }

    public string GetAuthCode() { return _authCode; }

    public string GetConnectedDB() { return _database; }

    public string GetISUP() { return _isup; }
}

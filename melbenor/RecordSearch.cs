/*
 * Looks up one row in a links table in the host's data folder and, on a match, keeps the XML file
 * name stored in that row. The seek key is built from a module code derived from the search
 * criteria, followed by the folder and key given to the constructor. ShowRecordDialog runs the
 * search and, only when it succeeds, opens a modal detail form that receives this object. Every
 * failure is shown through the host's ShowError and turns into a false result.
 */
using System;
using mon2kdbe;

/// <summary>
/// Vyhledání záznamu v tabulce.
/// </summary>
internal sealed class RecordSearch {
    #region Attributes
    AppInfo _host;
    /// <summary>
    /// _xmlFileName is filled by SearchRecord on success; _code is changed only through SetCode,
    /// and the search does not read it.
    /// </summary>
    string _xmlFileName, _code, _folder, _key;
    SearchCriteria _criteria;
    #endregion Attributes
    #region Properties
    /// <summary>
    /// Aplikace.
    /// </summary>
    public AppInfo GetHost() {
        return _host;
    }
    public void SetHost(AppInfo value) {
        _host = value;
    }
    public string GetXmlFileName() {
        return _xmlFileName;
    }
    public void SetXmlFileName(string value) {
        _xmlFileName = value;
    }
    public string GetCode() {
        return _code;
    }
    public void SetCode(string value) {
        _code = value;
    }
    public string GetFolder() {
        return _folder;
    }
    /// <summary>
    /// Folder, criteria and key have private setters and are set only by the constructor.
    /// </summary>
    private void SetFolder(string value) {
        _folder = value;
    }
    public SearchCriteria GetCriteria() {
        return _criteria;
    }
    private void SetCriteria(SearchCriteria value) {
        _criteria = value;
    }
    public string GetKey() {
        return _key;
    }
    private void SetKey(string value) {
        _key = value;
    }
    #endregion Properties
    #region MethodsPublic
    /// <summary>
    /// Vyhledá záznam a zobrazí okno s jeho detailem.
    /// </summary>
    public bool ShowRecordDialog() {
        bool _answ = false;
        // When the search fails, its error has already been shown, so the method just returns
        // false without opening a form.
        if (!SearchRecord()) return _answ;
        // The form is disposed once the modal dialog closes; its dialog result is ignored.
        using (DetailsForm frd = new DetailsForm()) {
            frd.SetDocument(this);
            frd.ShowDialog();
        }
        _answ = true;
        return _answ;
    }
    /// <summary>
    /// Vyhledá záznam v tabulce.
    /// </summary>
    /// <returns>True, pokud byl záznam nalezen, jinak False.</returns>
    public bool SearchRecord() {
        bool _answ = false;
        // No separator is inserted, so the path is exactly DataFolder's string followed by the
        // loaded name.
        string fullName = GetHost().Folders().DataFolder() + ResourceStrings.LoadString(-2115373755);
        BFTableClass linksTable = new BFTableClass();
        // Any nonzero result from Open counts as a failure.
        if (linksTable.Open(fullName) != 0) {
            GetHost().ShowError(String.Format(ResourceStrings.LoadString(-2115379883), fullName));
            linksTable = null;
            return _answ;
        }
        if (linksTable.SetIndex(ResourceStrings.LoadString(-2115373707)) != 0) {
            GetHost().ShowError(String.Format(ResourceStrings.LoadString(-2115383285), fullName));
            // Each exit after a successful Open closes the table, including this one.
            linksTable.Close();
            linksTable = null;
            return _answ;
        }
        // The array is filled by position: slot 0 holds the integer 0, then come the module code,
        // the folder and the key. It is passed by reference to MultiSeek.
        Array parms = Array.CreateInstance(typeof(object), 4);
        parms.SetValue(0, 0);
        parms.SetValue(CriteriaFormatter.GetModuleCode(GetCriteria()), 1);
        parms.SetValue(GetFolder(), 2);
        parms.SetValue(GetKey(), 3);
        // Only SeekFound counts as a match; any other result shows the not-found message.
        if (linksTable.MultiSeek(ref parms) == DocumentExporter.SeekFound) {
            SetXmlFileName(TableHelper.GetString(linksTable, ResourceStrings.LoadString(-2115384117)));
            _answ = true;
        } else {
            GetHost().ShowError(ResourceStrings.LoadString(-2115390719));
        }
        linksTable.Close();
        linksTable = null;
        return _answ;
    }
    #endregion MethodsPublic
    public RecordSearch(AppInfo host, SearchCriteria criteria, string folder, string key) {
        SetHost(host);
        SetCriteria(criteria);
        SetFolder(folder);
        SetKey(key);
    }
}

using System;
using mon2kdbe;

/// <summary>
/// Vyhledání záznamu v tabulce.
/// </summary>
internal sealed class RecordSearch {
    #region Attributes
    AppInfo p;
    string _tableName, _code, _prefix, _suffix;
    SearchCriteria _criteria;
    #endregion Attributes
    #region Properties
    /// <summary>
    /// Aplikace.
    /// </summary>
    public AppInfo GetHost() {
        return p;
    }
    public void SetHost(AppInfo value) {
        p = value;
    }
    public string GetTableName() {
        return _tableName;
    }
    public void SetTableName(string value) {
        _tableName = value;
    }
    public string GetCode() {
        return _code;
    }
    public void SetCode(string value) {
        _code = value;
    }
    public string GetPrefix() {
        return _prefix;
    }
    private void SetPrefix(string value) {
        _prefix = value;
    }
    public SearchCriteria GetCriteria() {
        return _criteria;
    }
    private void SetCriteria(SearchCriteria value) {
        _criteria = value;
    }
    public string GetSuffix() {
        return _suffix;
    }
    private void SetSuffix(string value) {
        _suffix = value;
    }
    #endregion Properties
    #region MethodsPublic
    /// <summary>
    /// Vyhledá záznam a zobrazí okno s jeho detailem.
    /// </summary>
    public bool ShowRecordDialog() {
        bool _answ = false;
        if (!SearchRecord()) return _answ;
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
        string fullName = GetHost().Folders().DataFolder() + ResourceStrings.LoadString(-2115373755);
        BFTableClass tableVri = new BFTableClass();
        if (tableVri.Open(fullName) != 0) {
            GetHost().ShowError(String.Format(ResourceStrings.LoadString(-2115379883), fullName));
            tableVri = null;
            return _answ;
        }
        if (tableVri.SetIndex(ResourceStrings.LoadString(-2115373707)) != 0) {
            GetHost().ShowError(String.Format(ResourceStrings.LoadString(-2115383285), fullName));
            tableVri.Close();
            tableVri = null;
            return _answ;
        }
        Array parms = Array.CreateInstance(typeof(object), 4);
        parms.SetValue(0, 0);
        parms.SetValue(CriteriaFormatter.GetModuleCode(GetCriteria()), 1);
        parms.SetValue(GetPrefix(), 2);
        parms.SetValue(GetSuffix(), 3);
        if (tableVri.MultiSeek(ref parms) == 7) {
            SetTableName(TableHelper.GetString(tableVri, ResourceStrings.LoadString(-2115384117)));
            _answ = true;
        } else {
            GetHost().ShowError(ResourceStrings.LoadString(-2115390719));
        }
        tableVri.Close();
        tableVri = null;
        return _answ;
    }
    #endregion MethodsPublic
    public RecordSearch(AppInfo host, SearchCriteria criteria, string prefix, string suffix) {
        SetHost(host);
        SetCriteria(criteria);
        SetPrefix(prefix);
        SetSuffix(suffix);
    }
}

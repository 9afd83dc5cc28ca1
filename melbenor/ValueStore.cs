/// <summary>
/// Čtení a zápis parametrů v ini souboru.
/// </summary>
internal sealed class ValueStore {
    #region Attributes
    string _sourceName;
    /// <summary>
    /// Opened on the host's settings file in the constructor and set to null by Close, so Save or
    /// Load after Close throws a NullReferenceException.
    /// </summary>
    DataStore _iniRW;
    AppInfo _host;
    #endregion Attributes
    #region Properties
    /// <summary>
    /// Objekt aplikace.
    /// </summary>
    public AppInfo GetHost() {
        return _host;
    }
    public void SetHost(AppInfo value) {
        _host = value;
    }
    #endregion Properties
    #region MethodsPublic
    /// <summary>
    /// Zapíše parametr do ini souboru.
    /// </summary>
    public void Save(string prName, ValueKind prType, object prValue) {
        // prValue is cast to the type named by prType, so a mismatch such as a boxed long for
        // Integer throws InvalidCastException. A kind that is not listed writes nothing.
        switch(prType) {
            case ValueKind.Boolean:
                _iniRW.WriteString(_sourceName, prName, (bool)prValue, true);
                break;
            case ValueKind.Integer:
                _iniRW.WriteString(_sourceName, prName, (int)prValue, true);
                break;
            case ValueKind.String:
                _iniRW.WriteString(_sourceName, prName, (string)prValue, true);
                break;
        }
    }
    /// <summary>
    /// Čte parametr z ini souboru.
    /// </summary>
    public object Load(string prName, ValueKind prType, object prDefault) {
        // Stays null for a kind not listed; otherwise it holds the boxed result of the typed read,
        // which the caller must cast back.
        object _answ = null;
        switch (prType) {
            case ValueKind.String:
                _answ = _iniRW.ReadString(_sourceName, prName, (string)prDefault);
                break;
            case ValueKind.Integer:
                // prDefault must be a boxed int, since unboxing any other type throws.
                _answ = _iniRW.ReadString(_sourceName, prName, (int)prDefault);
                break;
            case ValueKind.Boolean:
                _answ = _iniRW.ReadString(_sourceName, prName, (bool)prDefault);
                break;
        }
        return _answ;
    }
    /// <summary>
    /// Uvolní objekt.
    /// </summary>
    public void Close() {
        _iniRW.Dispose();
        _iniRW = null;
    }
    #endregion MethodsPublic
    /// <summary>
    /// The store opens at once from SettingsFile, so the host must be ready here; changing the host
    /// later does not reopen the file.
    /// </summary>
    public ValueStore(AppInfo host, string sectionName) {
        SetHost(host);
        _sourceName = sectionName;
        _iniRW = new DataStore(GetHost().SettingsFile, true);
    }
}

/// <summary>
/// Čtení a zápis parametrů v ini souboru.
/// </summary>
internal sealed class ValueStore {
    #region Attributes
    string _sourceName;
    DataStore _iniRW;
    AppInfo p;
    #endregion Attributes
    #region Properties
    /// <summary>
    /// Objekt aplikace.
    /// </summary>
    public AppInfo GetHost() {
        return p;
    }
    public void SetHost(AppInfo value) {
        p = value;
    }
    #endregion Properties
    #region MethodsPublic
    /// <summary>
    /// Zapíše parametr do ini souboru.
    /// </summary>
    public void Save(string prName, ValueKind prType, object prValue) {
        switch(prType) {
            case ValueKind.BOOL:
                _iniRW.fq(_sourceName, prName, (bool)prValue, true);
                break;
            case ValueKind.INT:
                _iniRW.fq(_sourceName, prName, (int)prValue, true);
                break;
            case ValueKind.STRING:
                _iniRW.fq(_sourceName, prName, (string)prValue, true);
                break;
        }
    }
    /// <summary>
    /// Čte parametr z ini souboru.
    /// </summary>
    public object Load(string prName, ValueKind prType, object prDefault) {
        object _answ = null;
        switch (prType) {
            case ValueKind.STRING:
                _answ = _iniRW.fq(_sourceName, prName, (string)prDefault);
                break;
            case ValueKind.INT:
                _answ = _iniRW.fq(_sourceName, prName, (int)prDefault);
                break;
            case ValueKind.BOOL:
                _answ = _iniRW.fq(_sourceName, prName, (bool)prDefault);
                break;
        }
        return _answ;
    }
    /// <summary>
    /// Uvolní objekt.
    /// </summary>
    public void Close() {
        _iniRW.fr();
        _iniRW = null;
    }
    #endregion MethodsPublic
    public ValueStore(AppInfo par, string sn) {
        SetHost(par);
        _sourceName = sn;
        _iniRW = new DataStore(GetHost().ot(), true);
    }
}

/// <summary>
/// Typ hodnoty ukládané do ini souboru.
/// </summary>
internal enum ValueKind
{
    Boolean,
    Integer,
    String
}

/// <summary>
/// Druh obsahu prohlížeče souborů.
/// </summary>
internal enum ContentMode
{
    /// <summary>
    /// NONE gives Display nothing to show, so it only clears the old content and leaves the current
    /// page selected.
    /// </summary>
    NONE,
    TEXT,
    URL,
    FILE
}

/// <summary>
/// Druh odkazu na dokument.
/// </summary>
internal enum ItemKind
{
    None,
    File,
    FileLink,
    FileProject,
    FileAttachment,
    XmlLink,
    Protocol1,
    Protocol2,
    Protocol3,
    Protocol4,
    Protocol5,
    Protocol6,
    Custom,
    Text,
    Link
}

/// <summary>
/// Modul, jehož doklady se prohledávají.
/// </summary>
internal enum SearchCriteria
{
    Unlinked,
    UnlinkedSelected,
    Company,
    Job,
    AutoCad,
    ArchiPhone,
    ConstrucAd,
    Bfw,
    Mep,
    MegaStroj,
    PowerStroj,
    MegaElektro,
    PowerElektro,
    Dvk,
    MicroStavba,
    Minutes,
    AuxiliaryNorms,
    Inquiries,
    TextEditor,
    WorkPlan
}

/// <summary>
/// Stránka okna nastavení; stránka Server je stránkou náhledů.
/// </summary>
internal enum EditorContext
{
    Connection,
    File,
    Server,
    /// <summary>
    /// Preview has the same value as Server, so code that receives either one cannot tell them
    /// apart.
    /// </summary>
    Preview = Server
}

/// <summary>
/// Rozvržení stránky dokumentů.
/// </summary>
internal enum LayoutOptions
{
    Standard,
    Custom
}

/// <summary>
/// Akce při poklepání na dokument.
/// </summary>
internal enum ThemeKind
{
    Current,
    Selected,
    Properties,
    Item
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;

using mon2kdbe;
using melbenor;

/// <summary>
/// Collects linked documents into in-memory tables.
/// </summary>
internal sealed partial class DocumentExporter
{
    private const int SeekFound = 7;
    private const int EndOfTable = 1;

    private Preferences preferences;
    private BFTableClass dataTable;
    private BFTableClass companyTable;
    private BFTableClass linksTable;
    private BFTableClass protocolTable;
    private ExportParameters parameters;
    private BindingSource[] summarySources;
    private DataTable itemsTable;
    private string currentFolder;
    private Dictionary<string, int> iconIndexes;
    private Dictionary<string, int> sharedIconExtensions;
    private bool limitedMode;
    private AppInfo host;

    private DataSet dataSet;
    private ImageList imageList;
    /// <summary>
    /// Initialize new instance.
    /// </summary>
    /// <param name="owner">Owner form.</param>
    public DocumentExporter(AppInfo owner)
    {
        SetHost(owner);

        parameters = new ExportParameters();
        CreateTables();
    }


    //===============================================================================
    /// <summary>
    /// Get owner form.
    /// </summary>
    public AppInfo GetHost()
    {
        return host;
    }


    /// <summary>
    /// Set owner form.
    /// </summary>
    public void SetHost(AppInfo owner)
    {
        host = owner;
    }

    /// <summary>
    /// Get DataSet.
    /// </summary>
    public DataSet GetDataSet()
    {
        return dataSet;
    }


    /// <summary>
    /// Set DataSet.
    /// </summary>
    public void SetDataSet(DataSet value)
    {
        dataSet = value;
    }


    /// <summary>
    /// Get icons.
    /// </summary>
    public ImageList GetImageList()
    {
        return imageList;
    }


    /// <summary>
    /// Set icons.
    /// </summary>
    public void SetImageList(ImageList value)
    {
        imageList = value;
    }
    //===============================================================================

    /// <summary>
    /// Process.
    /// </summary>
    /// <returns>True if success.</returns>
    public bool RunExport()
    {
        bool result = false;

        preferences = new Preferences(GetHost());
        GetHost().air();
        if (!preferences.EditPreferences())
        {
            preferences = null;
            return result;
        }
        GetHost().oo(ResourceStrings.LoadString(-2115387226), true, false);

        GetHost().ain().BackgroundImage = ResourceStrings.GetBitmap();

        limitedMode = false;
        if (GetHost().aiq() == 1) limitedMode = true;
        else if (GetHost().aiq() == 2)
        {
            if (!PathValidator.rr(GetHost().ow(), x.FolderScanner.ug(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)) +
                ResourceStrings.LoadString(-2115387151), 300)) limitedMode = true;
        }

        if (OpenLinkTables()) result = ExportAll();

        GetHost().oo(ResourceStrings.LoadString(-2115387226), true, false);
        CloseDataTable();
        CloseLinkTables();
        preferences = null;

        GetHost().air();
        return result;
    }

    //===============================================================================


    /// <summary>
    /// Get BindingSource corresponding to given enum value.
    /// </summary>
    /// <param name="type">Enum value.</param>
    private BindingSource GetBindingSource(SummationType type)
    {
        return summarySources[(int)type];
    }


    /// <summary>
    /// Create in-memory table.
    /// </summary>
    private void CreateTables()
    {
        DataTable dt;

        SetDataSet(new DataSet());

        itemsTable = new DataTable();
        itemsTable.TableName = ResourceStrings.LoadString(-2115386616);
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115381816), typeof(Guid));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386567), typeof(string));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386579), typeof(string));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386534), typeof(string));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386545), typeof(int));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386528), typeof(bool));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386477), typeof(int));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386494), typeof(string));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386443), typeof(int));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386460), typeof(string));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386413), typeof(DateTime));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386429), typeof(int));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386382), typeof(string));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386391), typeof(string));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386859), typeof(string));
        itemsTable.Columns.Add(ResourceStrings.LoadString(-2115386876), typeof(string));
        foreach (string s in Enum.GetNames(typeof(SummationType))) itemsTable.Columns.Add(string.Format(ResourceStrings.LoadString(-2115386825), s), typeof(Guid));
        GetDataSet().Tables.Add(itemsTable);

        summarySources = new BindingSource[Enum.GetValues(typeof(SummationType)).Length];
        foreach (SummationType type in Enum.GetValues(typeof(SummationType)))
        {
            dt = new DataTable();
            dt.TableName = Enum.GetName(typeof(SummationType), type);
            dt.Columns.Add(ResourceStrings.LoadString(-2115381816), typeof(Guid));
            dt.Columns.Add(ResourceStrings.LoadString(-2115386842), typeof(string));
            dt.Columns.Add(ResourceStrings.LoadString(-2115386800), typeof(string));

            summarySources[(int)type] = new BindingSource();
            summarySources[(int)type].DataSource = dt;
            GetDataSet().Tables.Add(dt);
        }

        // ikony
        iconIndexes = new Dictionary<string, int>();

        SetImageList(new ImageList());

        sharedIconExtensions = new Dictionary<string, int>();
        sharedIconExtensions.Add(ResourceStrings.LoadString(-2115386787), 0);
        sharedIconExtensions.Add(ResourceStrings.LoadString(-2115386810), 0);
    }

    /// <summary>
    /// Import files.
    /// </summary>
    private bool ExportAll()
    {
        bool result = false;

        if (preferences.Option01)
        {
            if (!ExportModule(SearchCriteria.Unlinked)) return result;
        }

        if (preferences.Option02)
        {
            if (!ExportModule(SearchCriteria.UnlinkedSelected)) return result;
        }

        if (preferences.Option03)
        {
            if (!ExportModule(SearchCriteria.Company)) return result;
        }

        if (preferences.Option04)
        {
            if (!ExportModule(SearchCriteria.Job)) return result;
        }

        if (preferences.Option09)
        {
            if (!ExportModule(SearchCriteria.AutoCad)) return result;
        }

        if (preferences.Option10)
        {
            if (!ExportModule(SearchCriteria.ArchiPhone)) return result;
        }

        if (preferences.Option11)
        {
            if (!ExportModule(SearchCriteria.ConstrucAd)) return result;
        }

        if (preferences.Option12)
        {
            if (!ExportModule(SearchCriteria.Bfw)) return result;
        }

        if (preferences.Option13)
        {
            if (!ExportModule(SearchCriteria.Mep)) return result;
        }

        if (preferences.Option14)
        {
            if (!ExportModule(SearchCriteria.MegaStroj)) return result;
        }

        if (preferences.Option15)
        {
            if (!ExportModule(SearchCriteria.PowerStroj)) return result;
        }

        if (preferences.Option16)
        {
            if (!ExportModule(SearchCriteria.MegaElektro)) return result;
        }

        if (preferences.Option17)
        {
            if (!ExportModule(SearchCriteria.PowerElektro)) return result;
        }

        if (preferences.Option18)
        {
            if (!ExportModule(SearchCriteria.Dvk)) return result;
        }

        if (preferences.Option19)
        {
            if (!ExportModule(SearchCriteria.MicroStavba)) return result;
        }

        if (preferences.Option20)
        {
            if (!ExportModule(SearchCriteria.Minutes)) return result;
        }

        if (preferences.Option21)
        {
            if (!ExportModule(SearchCriteria.AuxiliaryNorms)) return result;
        }

        if (preferences.Option22)
        {
            if (!ExportModule(SearchCriteria.Inquiries)) return result;
        }

        if (preferences.Option23)
        {
            if (!ExportModule(SearchCriteria.TextEditor)) return result;
        }

        if (preferences.Option24)
        {
            if (!ExportModule(SearchCriteria.WorkPlan)) return result;
        }

        if (!FillSummaryDescriptions()) return result;

        result = true;
        return result;
    }

    /// <summary>
    /// Execute import.
    /// </summary>
    /// <param name="module">Job module to import.</param>
    private bool ExportModule(SearchCriteria module)
    {
        bool result = false;

        SetParameters(module);

        GetHost().oo(string.Format(ResourceStrings.LoadString(-2115386765), CriteriaFormatter.rt(module)), true, true);
        List<string> folders = new List<string>();
        if (!preferences.Option05 || !parameters.aji()) folders.Add(GetHost().aik().rc());
        else folders = GetHost().oo(GetHost().aik().qt(), true, preferences.FirstDate);
        bool multiple = folders.Count > 1;

        foreach (string folder in folders)
        {
            if (multiple) GetHost().oo(string.Format(ResourceStrings.LoadString(-2115386724), CriteriaFormatter.rt(module), folder), true, true);

            if (!OpenDataTable(folder)) return result;

            // import dat
            if (dataTable.RecCount > 0)
            {
                GetHost().ail().Maximum = dataTable.RecCount;

                int count = 0;
                GetHost().ail().Value = count;
                Application.DoEvents();

                bool filtered = false;
                if (!string.IsNullOrEmpty(parameters.qe()))
                {
                    filtered = true;
                    dataTable.Seek(parameters.qf());
                }
                else dataTable.Top();

                do
                {
                    if (filtered) if (TableHelper.ez(dataTable, parameters.qe()) != parameters.qf()) break;

                    count++;
                    if (count % 50 == 0)
                    {
                        GetHost().ail().Value = count;
                        if (GetHost().aii()) break; // preruseno uzivatelem
                        Application.DoEvents();
                    }

                    if (IsInDateRange()) ProcessLinks();

                } while (dataTable.Next() != EndOfTable);
            }
        }

        CloseDataTable();

        if (!GetHost().aii()) result = true;
        return result;
    }

    /// <summary>
    /// Fill descriptions of summary tables.
    /// </summary>
    private bool FillSummaryDescriptions()
    {
        bool result = false;
        BFTableClass table;
        string tableName = string.Empty;
        string indexName = string.Empty;
        string descriptionColumn = string.Empty;
        string defaultKey = string.Empty;
        string defaultDescription = string.Empty;
        DataRow current;

        foreach (SummationType type in Enum.GetValues(typeof(SummationType)))
        {
            BindingSource source = GetBindingSource(type);

            switch (type)
            {
                case SummationType.Cinnost:
                    tableName = GetHost().aik().qu() + ResourceStrings.LoadString(-2115386706);
                    indexName = ResourceStrings.LoadString(-2115386659);
                    descriptionColumn = ResourceStrings.LoadString(-2115386679);
                    defaultKey = string.Empty;
                    defaultDescription = ResourceStrings.LoadString(-2115386635);
                    break;
                case SummationType.DatumVyst:
                    tableName = string.Empty;
                    indexName = string.Empty;
                    descriptionColumn = string.Empty;
                    defaultKey = string.Empty;
                    defaultDescription = ResourceStrings.LoadString(-2115384042);
                    break;
                case SummationType.Doklad:
                    tableName = string.Empty;
                    indexName = string.Empty;
                    descriptionColumn = string.Empty;
                    defaultKey = string.Empty;
                    defaultDescription = ResourceStrings.LoadString(-2115384055);
                    break;
                case SummationType.FirmaCislo:
                    tableName = string.Empty;
                    indexName = string.Empty;
                    descriptionColumn = string.Empty;
                    defaultKey = ResourceStrings.LoadString(-2115380205);
                    defaultDescription = ResourceStrings.LoadString(-2115383980);
                    break;
                case SummationType.FirmaICO:
                    tableName = string.Empty;
                    indexName = string.Empty;
                    descriptionColumn = string.Empty;
                    defaultKey = string.Empty;
                    defaultDescription = ResourceStrings.LoadString(-2115383959);
                    break;
                case SummationType.Modul:
                    tableName = string.Empty;
                    indexName = string.Empty;
                    descriptionColumn = string.Empty;
                    defaultKey = string.Empty;
                    defaultDescription = string.Empty;
                    break;
                case SummationType.Stredisko:
                    tableName = GetHost().aik().qu() + ResourceStrings.LoadString(-2115383926);
                    indexName = ResourceStrings.LoadString(-2115386659);
                    descriptionColumn = ResourceStrings.LoadString(-2115386679);
                    defaultKey = string.Empty;
                    defaultDescription = ResourceStrings.LoadString(-2115383880);
                    break;
                case SummationType.Zakazka:
                    tableName = GetHost().aik().qu() + ResourceStrings.LoadString(-2115383841);
                    indexName = ResourceStrings.LoadString(-2115386659);
                    descriptionColumn = ResourceStrings.LoadString(-2115386679);
                    defaultKey = string.Empty;
                    defaultDescription = ResourceStrings.LoadString(-2115383859);
                    break;
            }

            if (!string.IsNullOrEmpty(tableName))
            {
                table = new BFTableClass();
                if (table.Open(tableName) != 0)
                {
                    GetHost().op(string.Format(ResourceStrings.LoadString(-2115379883), tableName));
                    table = null;
                    return result;
                }

                if (table.SetIndex(indexName) != 0)
                {
                    GetHost().op(string.Format(ResourceStrings.LoadString(-2115383285), tableName));
                    table.Close();
                    table = null;
                    return result;
                }

                foreach (DataRow row in ((DataTable)source.DataSource).Rows)
                {
                    if (row.RowState != DataRowState.Deleted &&
                        !string.IsNullOrEmpty(row[ResourceStrings.LoadString(-2115386842)].ToString()) &&
                        table.Seek(row[ResourceStrings.LoadString(-2115386842)].ToString()) == SeekFound)
                    {
                        row.BeginEdit();
                        row[ResourceStrings.LoadString(-2115386800)] = TableHelper.ez(table, descriptionColumn);
                        row.EndEdit();
                        row.AcceptChanges();
                    }
                }

                table.Close();
                table = null;
            }

            if (x.FolderScanner.ug(source, ResourceStrings.LoadString(-2115386842), defaultKey))
            {
                current = ((DataRowView)source.Current).Row;
                current.BeginEdit();
                current[ResourceStrings.LoadString(-2115386800)] = defaultDescription;
                current.EndEdit();
                current.AcceptChanges();
            }
        }

        result = true;
        return result;
    }

    /// <summary>
    /// Process links of the current record.
    /// </summary>
    private bool ProcessLinks()
    {
        bool result = false;

        string links = string.Empty;
        string xmlFileName = string.Empty;

        if (preferences.Option08) links = dataTable.get_LinksValue(ResourceStrings.LoadString(-2115383839));

        string xmlLink;
        string[] parts;
        ItemKind kind;
        string value;
        bool isFile;
        string title;
        string location;
        string target;

        if ((preferences.Option07) && (FindXmlLink(out xmlFileName, out xmlLink)))
        {
            if (!string.IsNullOrEmpty(links)) links += ResourceStrings.LoadString(-2115384303);
            links += xmlLink;
        }
        if (string.IsNullOrEmpty(links))
        {
            result = true;
            return result;
        }

        parts = links.Split(new char[] { ';' });

        value = string.Empty;
        isFile = false;
        title = string.Empty;
        location = string.Empty;
        target = string.Empty;
        foreach (string part in parts)
        {
            kind = ItemKind.None;
            if (part.StartsWith(ResourceStrings.LoadString(-2115384295)))
            {
                kind = ItemKind.File;
                value = part.Substring(7);
            }
            else if (part.StartsWith(ResourceStrings.LoadString(-2115384313)))
            {
                kind = ItemKind.FileLink;
                value = part.Substring(8);
            }
            else if (part.StartsWith(ResourceStrings.LoadString(-2115384268)))
            {
                kind = ItemKind.FileProject;
                value = part.Substring(10);
            }
            else if (part.StartsWith(ResourceStrings.LoadString(-2115384281)))
            {
                kind = ItemKind.FileAttachment;
                value = part.Substring(10);
            }
            else if (part.StartsWith(ResourceStrings.LoadString(-2115384234)))
            {
                kind = ItemKind.XmlLink;
                value = part.Substring(7);
            }
            else if (part.StartsWith(ResourceStrings.LoadString(-2115384252)))
            {
                string letter = part.Substring(10, 1);
                if (letter == ResourceStrings.LoadString(-2115384201)) kind = ItemKind.Protocol1;
                else if (letter == ResourceStrings.LoadString(-2115379723)) kind = ItemKind.Protocol2;
                else if (letter == ResourceStrings.LoadString(-2115384193)) kind = ItemKind.Protocol3;
                else if (letter == ResourceStrings.LoadString(-2115384217)) kind = ItemKind.Protocol4;
                else if (letter == ResourceStrings.LoadString(-2115384209)) kind = ItemKind.Protocol5;
                else if (letter == ResourceStrings.LoadString(-2115384169)) kind = ItemKind.Protocol6;
                value = part.Substring(10);
            }
            else if (part.StartsWith(ResourceStrings.LoadString(-2115384161)))
            {
                kind = ItemKind.Custom;
                value = part.Substring(4);
            }

            if (((kind == ItemKind.File) || (kind == ItemKind.FileLink) || (kind == ItemKind.FileProject) || (kind == ItemKind.FileAttachment)))
            {
                isFile = true;
                value = ExpandPath(value);

                title = GetDocumentTitle(value);
                location = GetDocumentFolder(value);
                target = GetDocumentPath(value);
            }
            else if (kind == ItemKind.XmlLink)
            {
                isFile = false;
                title = GetCentralFileName(value);
                location = GetXmlPath(value);
                target = ResourceStrings.LoadString(-2115384184) + location;
            }
            else if ((kind == ItemKind.Protocol1) || (kind == ItemKind.Protocol2) || (kind == ItemKind.Protocol3) || (kind == ItemKind.Protocol4) ||
                (kind == ItemKind.Protocol5) || (kind == ItemKind.Protocol6))
            {
                isFile = false;
                title = GetProtocolTitle(value);
                location = GetProtocolName(kind);
                target = value;
            }
            else if (kind == ItemKind.Custom)
            {
                isFile = false;
                title = GetProtocolKey(value);
                location = ResourceStrings.LoadString(-2115384138);
                target = GetProtocolDescription(value);
            }

            if ((isFile) && (preferences.Option06) && (title.ToLower().StartsWith(ResourceStrings.LoadString(-2115384099)))) continue;
            if ((limitedMode) && (itemsTable.Rows.Count > 0)) kind = ItemKind.None;
            if ((kind != ItemKind.None) && (!AddItem(title, location, target, isFile, kind, xmlFileName))) return result;
        }
        result = true;
        return result;
    }

    /// <summary>
    /// Find XML link of the current record.
    /// </summary>
    private bool FindXmlLink(out string xmlFileName, out string link)
    {
        int pathType;
        bool found = false;
        xmlFileName = string.Empty;
        link = string.Empty;

        Array keys = Array.CreateInstance(typeof(object), 4);
        keys.SetValue(0, 0);
        keys.SetValue(CriteriaFormatter.ru(parameters.pu()), 1);
        keys.SetValue((parameters.aji()) ? currentFolder : string.Empty, 2);
        keys.SetValue(TableHelper.ez(dataTable, parameters.qd()), 3);

        if (linksTable.MultiSeek(ref keys) != SeekFound) return found;

        xmlFileName = TableHelper.ez(linksTable, ResourceStrings.LoadString(-2115384117));
        if (!string.IsNullOrEmpty(xmlFileName))
        {
            pathType = TableHelper.agr(linksTable, ResourceStrings.LoadString(-2115384088));
            link = string.Format(ResourceStrings.LoadString(-2115384074), pathType.ToString(),
                GetPathPrefix(TableHelper.agr(linksTable, ResourceStrings.LoadString(-2115384088)), TableHelper.ez(linksTable, ResourceStrings.LoadString(-2115383529))));
            found = true;
        }

        return found;
    }

    private string GetPathPrefix(int pathType, string name)
    {
        string result = string.Empty;

        switch (pathType)
        {
            case 1:
                result = ResourceStrings.LoadString(-2115383546); break;
            case 2:
                result = ResourceStrings.LoadString(-2115383507); break;
            case 3:
                result = ResourceStrings.LoadString(-2115383476); break;
            case 4:
                result = ResourceStrings.LoadString(-2115383441); break;
            case 5:
                result = ResourceStrings.LoadString(-2115383376); break;
            case 6:
                result = ResourceStrings.LoadString(-2115383335); break;
            case 7:
                result = ResourceStrings.LoadString(-2115383328); break;
            case 8:
                result = ResourceStrings.LoadString(-2115383797); break;
        }

        if (protocolTable.MultiSeek3(pathType, 0, name) == SeekFound)
            result = TableHelper.ez(protocolTable, ResourceStrings.LoadString(-2115383768));

        return result;
    }

    /// <summary>
    /// Get value and description of the current record for given summary.
    /// </summary>
    private string GetSummaryValue(SummationType type, out string description)
    {
        string result = string.Empty;
        description = string.Empty;

        switch (type)
        {
            case SummationType.FirmaICO:
                if (!string.IsNullOrEmpty(parameters.pw()))
                {
                    result = TableHelper.ez(dataTable, parameters.pw());
                    description = string.Format(ResourceStrings.LoadString(-2115383724), result, TableHelper.ez(dataTable, parameters.qb()));
                }
                else if (!string.IsNullOrEmpty(parameters.px()) && companyTable.Seek(TableHelper.agr(dataTable, parameters.px())) == SeekFound)
                {
                    result = TableHelper.ez(companyTable, ResourceStrings.LoadString(-2115383740));
                    description = string.Format(ResourceStrings.LoadString(-2115383724), result, TableHelper.ez(companyTable, ResourceStrings.LoadString(-2115383730)));
                }
                break;

            case SummationType.FirmaCislo:
                result = ResourceStrings.LoadString(-2115380205);
                if (!string.IsNullOrEmpty(parameters.px()))
                {
                    int number = TableHelper.agr(dataTable, parameters.px());
                    result = number.ToString();
                    if (!string.IsNullOrEmpty(parameters.qb()))
                    {
                        description = string.Format(ResourceStrings.LoadString(-2115383682), TableHelper.ez(dataTable, parameters.qb()));
                    }
                    else if (companyTable.Seek(TableHelper.agr(dataTable, parameters.px())) == SeekFound)
                    {
                        description = string.Format(ResourceStrings.LoadString(-2115383682), TableHelper.ez(companyTable, ResourceStrings.LoadString(-2115383730)));
                    }
                }
                break;

            case SummationType.Zakazka:
                if (!string.IsNullOrEmpty(parameters.py())) result = TableHelper.ez(dataTable, parameters.py());
                break;

            case SummationType.Stredisko:
                if (!string.IsNullOrEmpty(parameters.pz())) result = TableHelper.ez(dataTable, parameters.pz());
                break;

            case SummationType.Cinnost:
                if (!string.IsNullOrEmpty(parameters.qa())) result = TableHelper.ez(dataTable, parameters.qa());
                break;

            case SummationType.Doklad:
                if (!string.IsNullOrEmpty(parameters.pv()))
                {
                    result = TableHelper.ez(dataTable, parameters.pv());
                    if (!string.IsNullOrEmpty(parameters.qc()))
                        description = string.Format(ResourceStrings.LoadString(-2115383724), result, TableHelper.ez(dataTable, parameters.qc()));
                }
                break;

            case SummationType.Modul:
                result = CriteriaFormatter.ru(parameters.pu());
                description = CriteriaFormatter.rt(parameters.pu());
                break;

            case SummationType.DatumVyst:
                if (!string.IsNullOrEmpty(parameters.ajj()) && TableHelper.agu(dataTable, parameters.ajj()) != DateTime.MinValue)
                {
                    result = TableHelper.agu(dataTable, parameters.ajj()).ToString(ResourceStrings.LoadString(-2115383704));
                    description = string.Format(ResourceStrings.LoadString(-2115383653), result, GetDayName(TableHelper.agu(dataTable, parameters.ajj())));
                }
                break;
        }

        return result;
    }

    /// <summary>
    /// Get name of the day of week.
    /// </summary>
    private string GetDayName(DateTime date)
    {
        switch (date.DayOfWeek)
        {
            case DayOfWeek.Monday:
                return ResourceStrings.LoadString(-2115383669);
            case DayOfWeek.Tuesday:
                return ResourceStrings.LoadString(-2115383618);
            case DayOfWeek.Wednesday:
                return ResourceStrings.LoadString(-2115383638);
            case DayOfWeek.Thursday:
                return ResourceStrings.LoadString(-2115383585);
            case DayOfWeek.Friday:
                return ResourceStrings.LoadString(-2115383566);
            case DayOfWeek.Saturday:
                return ResourceStrings.LoadString(-2115383554);
            case DayOfWeek.Sunday:
                return ResourceStrings.LoadString(-2115383571);
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Add item to in-memory tables.
    /// </summary>
    private bool AddItem(string title, string location, string target, bool isFile, ItemKind kind, string xmlFileName)
    {
        bool result = false;
        DataRow row;
        Guid id;
        BindingSource source;
        string description;

        foreach (SummationType type in Enum.GetValues(typeof(SummationType)))
        {
            source = GetBindingSource(type);
            string key = GetSummaryValue(type, out description);

            if (x.FolderScanner.ug(source, ResourceStrings.LoadString(-2115386842), key)) continue;

            row = ((DataTable)source.DataSource).NewRow();
            id = Guid.NewGuid();
            row[ResourceStrings.LoadString(-2115381816)] = id;
            row[ResourceStrings.LoadString(-2115386842)] = key;
            row[ResourceStrings.LoadString(-2115386800)] = description;
            ((DataTable)source.DataSource).Rows.Add(row);
            x.FolderScanner.ug(source, ResourceStrings.LoadString(-2115381816), id);
        }

        row = itemsTable.NewRow();
        id = Guid.NewGuid();
        row[ResourceStrings.LoadString(-2115381816)] = id;
        row[ResourceStrings.LoadString(-2115386567)] = title;
        row[ResourceStrings.LoadString(-2115386579)] = location;
        row[ResourceStrings.LoadString(-2115386534)] = target;
        row[ResourceStrings.LoadString(-2115386545)] = (int)kind;
        row[ResourceStrings.LoadString(-2115386477)] = GetIconIndex(kind, target);
        row[ResourceStrings.LoadString(-2115386528)] = isFile;
        foreach (SummationType type in Enum.GetValues(typeof(SummationType)))
        {
            source = GetBindingSource(type);
            row[string.Format(ResourceStrings.LoadString(-2115386825), Enum.GetName(typeof(SummationType), type))] =
                ((DataRowView)source.Current).Row[ResourceStrings.LoadString(-2115381816)];
        }
        row[ResourceStrings.LoadString(-2115386429)] = (int)parameters.pu();
        row[ResourceStrings.LoadString(-2115386382)] = CriteriaFormatter.rt(parameters.pu());
        row[ResourceStrings.LoadString(-2115386859)] = GetItemKey();
        row[ResourceStrings.LoadString(-2115386876)] = xmlFileName;
        row[ResourceStrings.LoadString(-2115386494)] = GetCompanyName();
        row[ResourceStrings.LoadString(-2115386443)] = GetCompanyNumber();
        row[ResourceStrings.LoadString(-2115386460)] = GetDocumentNumber();
        row[ResourceStrings.LoadString(-2115386413)] = GetDate();
        row[ResourceStrings.LoadString(-2115386391)] = GetDescription();
        itemsTable.Rows.Add(row);

        result = true;
        return result;
    }

    private string GetDescription()
    {
        if (!string.IsNullOrEmpty(parameters.qc())) return TableHelper.ez(dataTable, parameters.qc());
        return string.Empty;
    }

    private DateTime GetDate()
    {
        if (!string.IsNullOrEmpty(parameters.ajj())) return TableHelper.agu(dataTable, parameters.ajj());
        return DateTime.MinValue;
    }

    private string GetDocumentNumber()
    {
        if (!string.IsNullOrEmpty(parameters.pv())) return TableHelper.ez(dataTable, parameters.pv());
        return string.Empty;
    }

    private string GetCompanyName()
    {
        string result = string.Empty;

        if (!string.IsNullOrEmpty(parameters.qb())) result = TableHelper.ez(dataTable, parameters.qb());
        else if (!string.IsNullOrEmpty(parameters.px()) && companyTable.Seek(TableHelper.agr(dataTable, parameters.px())) == SeekFound)
            result = TableHelper.ez(companyTable, ResourceStrings.LoadString(-2115383730));

        return result;
    }

    private int GetCompanyNumber()
    {
        int result = 0;

        if (!string.IsNullOrEmpty(parameters.px())) result = TableHelper.agr(dataTable, parameters.px());

        return result;
    }

    private string GetItemKey()
    {
        string result = TableHelper.ez(dataTable, parameters.qd());

        if (parameters.aji()) result = string.Format(ResourceStrings.LoadString(-2115385058), result, currentFolder);

        return result;
    }

    /// <summary>
    /// Get icon index according to item type.
    /// </summary>
    private int GetIconIndex(ItemKind kind, string target)
    {
        int result = 0;
        bool useFileIcon = false;
        string extension;
        bool shared;

        switch (kind)
        {
            case ItemKind.XmlLink:
                result = 2;
                break;
            case ItemKind.Custom:
                result = int.Parse(target) + 9;
                break;
            case ItemKind.File:
            case ItemKind.FileLink:
            case ItemKind.FileProject:
            case ItemKind.FileAttachment:
                if (!File.Exists(target)) result = 3;
                else useFileIcon = true;
                break;
            case ItemKind.Protocol1:
                result = 4;
                break;
            case ItemKind.Protocol2:
                result = 5;
                break;
            case ItemKind.Protocol3:
                result = 6;
                break;
            case ItemKind.Protocol4:
                result = 7;
                break;
            case ItemKind.Protocol5:
                result = 8;
                break;
            case ItemKind.Protocol6:
                result = 9;
                break;
            default:
                result = 0;
                break;
        }

        if (!useFileIcon) return result;

        extension = x.FolderScanner.ui(target).ToLower();
        shared = sharedIconExtensions.ContainsKey(extension);
        if (!shared && iconIndexes.ContainsKey(extension))
        {
            result = (iconIndexes[extension] + 1) * -1;
            return result;
        }

        GetImageList().Images.Add(aa.rp(target, aa.am.Small, false));
        if (!shared) iconIndexes.Add(extension, GetImageList().Images.Count - 1);

        result = GetImageList().Images.Count * -1;
        return result;
    }

    private string GetProtocolName(ItemKind kind)
    {
        switch (kind)
        {
            case ItemKind.Protocol1:
                return ResourceStrings.LoadString(-2115385076);
            case ItemKind.Protocol2:
                return ResourceStrings.LoadString(-2115385054);
            case ItemKind.Protocol3:
                return ResourceStrings.LoadString(-2115384991);
            case ItemKind.Protocol4:
                return ResourceStrings.LoadString(-2115384939);
            case ItemKind.Protocol5:
                return ResourceStrings.LoadString(-2115384950);
            case ItemKind.Protocol6:
                return ResourceStrings.LoadString(-2115384898);
        }

        return string.Empty;
    }

    /// <summary>
    /// Get title from protocol value.
    /// </summary>
    private string GetProtocolTitle(string value)
    {
        string result = string.Empty;

        string[] parts = value.Split(new char[] { ':' });
        if (parts.Length > 3) result = parts[3];

        return result;
    }

    /// <summary>
    /// Get key from protocol value.
    /// </summary>
    private string GetProtocolKey(string value)
    {
        string result = string.Empty;

        string[] parts = value.Split(new char[] { '#' });
        if (parts.Length > 1) result = parts[1];

        return result;
    }

    /// <summary>
    /// Get description from protocol value.
    /// </summary>
    private string GetProtocolDescription(string value)
    {
        string result = string.Empty;

        string[] parts = value.Split(new char[] { '#' });
        if (parts.Length > 1) result = parts[0];

        return result;
    }

    private string GetXmlPath(string value)
    {
        string result = value;

        int start = result.IndexOf(ResourceStrings.LoadString(-2115384873));
        if (start == -1) return result;
        result = result.Substring(0, start);

        return result;
    }

    private string GetCentralFileName(string value)
    {
        string result = value;

        int start = result.IndexOf(ResourceStrings.LoadString(-2115384873));
        if (start == -1)
        {
            return result;
        }

        int end = result.IndexOf(ResourceStrings.LoadString(-2115384894), start + 3);
        if (end == -1)
        {
            return result;
        }

        result = result.Substring(start + 6, end - start - 6);

        return result;
    }

    private string GetDocumentPath(string value)
    {
        if (value.IndexOf(ResourceStrings.LoadString(-2115380553)) != -1)
        {
            return value;
        }
        else
        {
            return GetHost().aik().qt() + ResourceStrings.LoadString(-2115384847) + value;
        }
    }

    private string GetDocumentFolder(string value)
    {
        string result = value;
        if (value.IndexOf(ResourceStrings.LoadString(-2115380553)) != -1) result = x.FolderScanner.ug(x.FolderScanner.ul(value));
        else result = GetHost().aik().qt() + ResourceStrings.LoadString(-2115384847);
        return result;
    }

    private string ExpandPath(string value)
    {
        string result = value;

        result = result.Replace(ResourceStrings.LoadString(-2115384864), GetHost().aik().qt());
        result = result.Replace(ResourceStrings.LoadString(-2115385324), GetHost().aik().qz());

        return result;
    }

    private string GetDocumentTitle(string value)
    {
        string result = value;

        result = x.FolderScanner.uj(result);

        int start = result.IndexOf(ResourceStrings.LoadString(-2115385338));
        if (start != -1)
        {
            int end = result.IndexOf(ResourceStrings.LoadString(-2115385338), start + 3);
            if (end != -1)
            {
                result = result.Substring(start + 3, end - start - 3) + x.FolderScanner.ui(value);
            }
        }

        return result;
    }

    private bool IsInDateRange()
    {
        bool result = false;

        if (preferences.Option05 && !string.IsNullOrEmpty(parameters.ajj()))
        {
            DateTime date = TableHelper.agu(dataTable, parameters.ajj());
            if ((date < preferences.FirstDate) || (date > preferences.SecondDate)) return result;
        }

        result = true;
        return result;
    }

    /// <summary>
    /// Open tables according to module.
    /// </summary>
    private bool OpenDataTable(string folder)
    {
        bool result = false;

        currentFolder = folder;

        CloseDataTable();

        string tableName = string.Empty;

        switch (parameters.pu())
        {
            case SearchCriteria.Unlinked:
                tableName = string.Format(ResourceStrings.LoadString(-2115385296), GetHost().aik().qt(), folder); break;
            case SearchCriteria.UnlinkedSelected:
                tableName = string.Format(ResourceStrings.LoadString(-2115385302), GetHost().aik().qt(), folder); break;
            case SearchCriteria.Company:
                tableName = string.Format(ResourceStrings.LoadString(-2115385276), GetHost().aik().qt()); break;
            case SearchCriteria.Job:
                tableName = string.Format(ResourceStrings.LoadString(-2115385226), GetHost().aik().qt(), folder); break;
            case SearchCriteria.AutoCad:
                tableName = string.Format(ResourceStrings.LoadString(-2115385199), GetHost().aik().qt(), folder); break;
            case SearchCriteria.ArchiPhone:
                tableName = string.Format(ResourceStrings.LoadString(-2115385205), GetHost().aik().qt(), folder); break;
            case SearchCriteria.ConstrucAd:
                tableName = string.Format(ResourceStrings.LoadString(-2115385179), GetHost().aik().qt(), folder); break;
            case SearchCriteria.Bfw:
                tableName = string.Format(ResourceStrings.LoadString(-2115385124), GetHost().aik().qt(), folder); break;
            case SearchCriteria.Mep:
                tableName = string.Format(ResourceStrings.LoadString(-2115385098), GetHost().aik().qt(), folder); break;
            case SearchCriteria.MegaStroj:
                tableName = string.Format(ResourceStrings.LoadString(-2115384559), GetHost().aik().qt(), folder); break;
            case SearchCriteria.PowerStroj:
                tableName = string.Format(ResourceStrings.LoadString(-2115384559), GetHost().aik().qt(), folder); break;
            case SearchCriteria.MegaElektro:
                tableName = string.Format(ResourceStrings.LoadString(-2115384559), GetHost().aik().qt(), folder); break;
            case SearchCriteria.PowerElektro:
                tableName = string.Format(ResourceStrings.LoadString(-2115384559), GetHost().aik().qt(), folder); break;
            case SearchCriteria.Dvk:
                tableName = string.Format(ResourceStrings.LoadString(-2115384559), GetHost().aik().qt(), folder); break;
            case SearchCriteria.MicroStavba:
                tableName = string.Format(ResourceStrings.LoadString(-2115384559), GetHost().aik().qt(), folder); break;
            case SearchCriteria.Minutes:
                tableName = string.Format(ResourceStrings.LoadString(-2115384565), GetHost().aik().qt()); break;
            case SearchCriteria.AuxiliaryNorms:
                tableName = string.Format(ResourceStrings.LoadString(-2115384517), GetHost().aik().qt()); break;
            case SearchCriteria.Inquiries:
                tableName = string.Format(ResourceStrings.LoadString(-2115384534), GetHost().aik().qt()); break;
            case SearchCriteria.TextEditor:
                tableName = string.Format(ResourceStrings.LoadString(-2115384486), GetHost().aik().qt()); break;
            case SearchCriteria.WorkPlan:
                tableName = string.Format(ResourceStrings.LoadString(-2115384500), GetHost().aik().qt(), folder); break;
        }
        dataTable = new BFTableClass();
        if (dataTable.Open(tableName) != 0)
        {
            GetHost().op(string.Format(ResourceStrings.LoadString(-2115379883), tableName));
            dataTable = null;
            return result;
        }

        if ((!string.IsNullOrEmpty(parameters.qg())) && (dataTable.SetIndex(parameters.qg()) != 0))
        {
            GetHost().op(string.Format(ResourceStrings.LoadString(-2115383285), tableName));
            CloseDataTable();
            return result;
        }

        result = true;
        return result;
    }

    /// <summary>
    /// Sets DBase table literals according to type of module.
    /// </summary>
    private void SetParameters(SearchCriteria module)
    {
        switch (module)
        {
            case SearchCriteria.Unlinked:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384474));
                parameters.pv(ResourceStrings.LoadString(-2115386460));
                parameters.pw(ResourceStrings.LoadString(-2115384426));
                parameters.px(ResourceStrings.LoadString(-2115384446));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384416));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384354));
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;

            case SearchCriteria.UnlinkedSelected:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384474));
                parameters.pv(ResourceStrings.LoadString(-2115386460));
                parameters.pw(ResourceStrings.LoadString(-2115384326));
                parameters.px(ResourceStrings.LoadString(-2115384346));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384416));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384810));
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;

            case SearchCriteria.Company:
                parameters.pu(module);
                parameters.pu(false);
                parameters.pu(string.Empty);
                parameters.pv(string.Empty);
                parameters.pw(ResourceStrings.LoadString(-2115383740));
                parameters.px(ResourceStrings.LoadString(-2115384370));
                parameters.py(string.Empty);
                parameters.pz(string.Empty);
                parameters.qa(string.Empty);
                parameters.qb(ResourceStrings.LoadString(-2115383730));
                parameters.qc(string.Empty);
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;

            case SearchCriteria.Job:
                parameters.pu(module);
                parameters.pu(false);
                parameters.pu(string.Empty);
                parameters.pv(ResourceStrings.LoadString(-2115386659));
                parameters.pw(string.Empty);
                parameters.px(ResourceStrings.LoadString(-2115384826));
                parameters.py(ResourceStrings.LoadString(-2115386659));
                parameters.pz(string.Empty);
                parameters.qa(string.Empty);
                parameters.qb(string.Empty);
                parameters.qc(ResourceStrings.LoadString(-2115386679));
                parameters.qd(ResourceStrings.LoadString(-2115386659));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;

            case SearchCriteria.AutoCad:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384779));
                parameters.pv(ResourceStrings.LoadString(-2115386460));
                parameters.pw(ResourceStrings.LoadString(-2115384797));
                parameters.px(ResourceStrings.LoadString(-2115384785));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384739));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384759));
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;

            case SearchCriteria.ArchiPhone:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384779));
                parameters.pv(ResourceStrings.LoadString(-2115386460));
                parameters.pw(ResourceStrings.LoadString(-2115384797));
                parameters.px(ResourceStrings.LoadString(-2115384785));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384739));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384759));
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;

            case SearchCriteria.ConstrucAd:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384779));
                parameters.pv(ResourceStrings.LoadString(-2115386460));
                parameters.pw(ResourceStrings.LoadString(-2115384797));
                parameters.px(ResourceStrings.LoadString(-2115384785));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384739));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384759));
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;

            case SearchCriteria.Bfw:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384779));
                parameters.pv(ResourceStrings.LoadString(-2115386460));
                parameters.pw(ResourceStrings.LoadString(-2115384797));
                parameters.px(ResourceStrings.LoadString(-2115384785));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384739));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384759));
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;

            case SearchCriteria.Mep:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384713));
                parameters.pv(ResourceStrings.LoadString(-2115386460));
                parameters.pw(ResourceStrings.LoadString(-2115384797));
                parameters.px(ResourceStrings.LoadString(-2115384785));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384739));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384759));
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;

            case SearchCriteria.MegaStroj:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384474));
                parameters.pv(ResourceStrings.LoadString(-2115386460));
                parameters.pw(ResourceStrings.LoadString(-2115384731));
                parameters.px(ResourceStrings.LoadString(-2115384687));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384416));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384354));
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(ResourceStrings.LoadString(-2115384676));
                parameters.qf(ResourceStrings.LoadString(-2115379733));
                parameters.qg(ResourceStrings.LoadString(-2115384689));
                break;

            case SearchCriteria.PowerStroj:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384474));
                parameters.pv(ResourceStrings.LoadString(-2115386460));
                parameters.pw(ResourceStrings.LoadString(-2115384731));
                parameters.px(ResourceStrings.LoadString(-2115384687));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384416));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384354));
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(ResourceStrings.LoadString(-2115384676));
                parameters.qf(ResourceStrings.LoadString(-2115384665));
                parameters.qg(ResourceStrings.LoadString(-2115384689));
                break;

            case SearchCriteria.MegaElektro:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384474));
                parameters.pv(ResourceStrings.LoadString(-2115386460));
                parameters.pw(ResourceStrings.LoadString(-2115384731));
                parameters.px(ResourceStrings.LoadString(-2115384687));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384416));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384354));
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(ResourceStrings.LoadString(-2115384676));
                parameters.qf(ResourceStrings.LoadString(-2115384657));
                parameters.qg(ResourceStrings.LoadString(-2115384689));
                break;

            case SearchCriteria.PowerElektro:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384474));
                parameters.pv(ResourceStrings.LoadString(-2115386460));
                parameters.pw(ResourceStrings.LoadString(-2115384731));
                parameters.px(ResourceStrings.LoadString(-2115384687));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384416));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384354));
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(ResourceStrings.LoadString(-2115384676));
                parameters.qf(ResourceStrings.LoadString(-2115384169));
                parameters.qg(ResourceStrings.LoadString(-2115384689));
                break;

            case SearchCriteria.Dvk:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384474));
                parameters.pv(ResourceStrings.LoadString(-2115386460));
                parameters.pw(ResourceStrings.LoadString(-2115384731));
                parameters.px(ResourceStrings.LoadString(-2115384687));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384416));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384354));
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(ResourceStrings.LoadString(-2115384676));
                parameters.qf(ResourceStrings.LoadString(-2115384193));
                parameters.qg(ResourceStrings.LoadString(-2115384689));
                break;

            case SearchCriteria.MicroStavba:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384474));
                parameters.pv(ResourceStrings.LoadString(-2115386460));
                parameters.pw(ResourceStrings.LoadString(-2115384731));
                parameters.px(ResourceStrings.LoadString(-2115384687));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384416));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384354));
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(ResourceStrings.LoadString(-2115384676));
                parameters.qf(ResourceStrings.LoadString(-2115384209));
                parameters.qg(ResourceStrings.LoadString(-2115384689));
                break;

            case SearchCriteria.Minutes:
                parameters.pu(module);
                parameters.pu(false);
                parameters.pu(string.Empty);
                parameters.pv(ResourceStrings.LoadString(-2115384617));
                parameters.pw(string.Empty);
                parameters.px(string.Empty);
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384416));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(string.Empty);
                parameters.qc(ResourceStrings.LoadString(-2115386679));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;

            case SearchCriteria.AuxiliaryNorms:
                parameters.pu(module);
                parameters.pu(false);
                parameters.pu(string.Empty);
                parameters.pv(ResourceStrings.LoadString(-2115384634));
                parameters.pw(string.Empty);
                parameters.px(string.Empty);
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384416));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(string.Empty);
                parameters.qc(ResourceStrings.LoadString(-2115386679));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;

            case SearchCriteria.Inquiries:
                parameters.pu(module);
                parameters.pu(false);
                parameters.pu(string.Empty);
                parameters.pv(ResourceStrings.LoadString(-2115384587));
                parameters.pw(string.Empty);
                parameters.px(ResourceStrings.LoadString(-2115384785));
                parameters.py(string.Empty);
                parameters.pz(ResourceStrings.LoadString(-2115384739));
                parameters.qa(string.Empty);
                parameters.qb(ResourceStrings.LoadString(-2115381796));
                parameters.qc(string.Empty);
                parameters.qd(ResourceStrings.LoadString(-2115381816));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;

            case SearchCriteria.TextEditor:
                parameters.pu(module);
                parameters.pu(false);
                parameters.pu(string.Empty);
                parameters.pv(ResourceStrings.LoadString(-2115384605));
                parameters.pw(string.Empty);
                parameters.px(string.Empty);
                parameters.py(string.Empty);
                parameters.pz(string.Empty);
                parameters.qa(string.Empty);
                parameters.qb(string.Empty);
                parameters.qc(ResourceStrings.LoadString(-2115386391));
                parameters.qd(ResourceStrings.LoadString(-2115384370));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;

            case SearchCriteria.WorkPlan:
                parameters.pu(module);
                parameters.pu(true);
                parameters.pu(ResourceStrings.LoadString(-2115384593));
                parameters.pv(ResourceStrings.LoadString(-2115373797));
                parameters.pw(ResourceStrings.LoadString(-2115384731));
                parameters.px(ResourceStrings.LoadString(-2115373814));
                parameters.py(ResourceStrings.LoadString(-2115384398));
                parameters.pz(ResourceStrings.LoadString(-2115384416));
                parameters.qa(ResourceStrings.LoadString(-2115384368));
                parameters.qb(ResourceStrings.LoadString(-2115384354));
                parameters.qc(ResourceStrings.LoadString(-2115373768));
                parameters.qd(ResourceStrings.LoadString(-2115373785));
                parameters.qe(string.Empty);
                parameters.qf(string.Empty);
                parameters.qg(string.Empty);
                break;
        }
    }


    /// <summary>
    /// Open company and link tables.
    /// </summary>
    private bool OpenLinkTables()
    {
        bool result = false;

        CloseLinkTables();

        string tableName = GetHost().aik().qt() + ResourceStrings.LoadString(-2115373740);
        companyTable = new BFTableClass();
        if (companyTable.Open(tableName) != 0)
        {
            GetHost().op(string.Format(ResourceStrings.LoadString(-2115379883), tableName));
            companyTable = null;
            return result;
        }

        if (companyTable.SetIndex(ResourceStrings.LoadString(-2115384370)) != 0)
        {
            GetHost().op(string.Format(ResourceStrings.LoadString(-2115383285), tableName));
            return result;
        }

        if (preferences.Option07)
        {
            tableName = GetHost().aik().qt() + ResourceStrings.LoadString(-2115373755);
            linksTable = new BFTableClass();
            if (linksTable.Open(tableName) != 0)
            {
                GetHost().op(string.Format(ResourceStrings.LoadString(-2115379883), tableName));
                linksTable = null;
                return result;
            }

            if (linksTable.SetIndex(ResourceStrings.LoadString(-2115373707)) != 0)
            {
                GetHost().op(string.Format(ResourceStrings.LoadString(-2115383285), tableName));
                return result;
            }

            tableName = GetHost().aik().qz() + ResourceStrings.LoadString(-2115373695);
            protocolTable = new BFTableClass();
            if (protocolTable.Open(tableName) != 0)
            {
                GetHost().op(string.Format(ResourceStrings.LoadString(-2115379883), tableName));
                protocolTable = null;
                return result;
            }

            if (protocolTable.SetIndex(ResourceStrings.LoadString(-2115373683)) != 0)
            {
                GetHost().op(string.Format(ResourceStrings.LoadString(-2115383285), tableName));
                return result;
            }
        }

        result = true;
        return result;
    }


    /// <summary>
    /// Close company and link tables.
    /// </summary>
    private void CloseLinkTables()
    {
        if (companyTable != null)
        {
            try {companyTable.Close();}
            catch {}
            companyTable = null;
        }

        if (linksTable != null)
        {
            try {linksTable.Close();}
            catch {}
            linksTable = null;
        }

        if (protocolTable != null)
        {
            try {protocolTable.Close();}
            catch {}
            protocolTable = null;
        }
    }


    /// <summary>
    /// Close DBase tables.
    /// </summary>
    private void CloseDataTable()
    {
        if (dataTable != null)
        {
            try {dataTable.Close();}
            catch {}
            dataTable = null;
        }
    }


    /// <summary>
    /// Column settings of the exported module.
    /// </summary>
    private sealed partial class ExportParameters
    {
        private SearchCriteria module;
        private bool linked;
        private string dateColumn;

        private string documentColumn;
        private string companyIdColumn;
        private string companyNumberColumn;
        private string jobColumn;
        private string centreColumn;

        private string activityColumn;
        private string companyNameColumn;
        private string descriptionColumn;
        private string keyColumn;
        private string filterColumn;
        private string filterValue;
        private string indexName;
    }
}

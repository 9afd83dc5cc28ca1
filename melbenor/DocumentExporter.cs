/*
 * Reads document links from the records of each selected module table and loads them into an
 * in-memory DataSet made of one item table, one summary table per SummationType, and an ImageList
 * of file icons. RunExport asks for options, opens the shared company and link tables, and lets
 * ExportAll call ExportModule for each chosen module, which applies that module's column settings,
 * opens its table per folder and walks the records. ProcessLinks splits each record's link text,
 * and AddItem writes the summary rows and one item row per link. FillSummaryDescriptions then
 * fills summary descriptions from code tables. The fields parameters, dataTable and currentFolder,
 * and the Current position of each BindingSource, carry state from call to call, so the order of
 * these calls matters.
 */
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
    /// <summary>
    /// Return value of Seek, MultiSeek and MultiSeek3 that the class treats as a match; every
    /// lookup here compares against this value, and any other result counts as not found.
    /// </summary>
    internal const int SeekFound = 7;
    /// <summary>
    /// Value returned by Next() that ends the record loop in ExportModule; any other return value
    /// moves on to process the next record.
    /// </summary>
    private const int EndOfTable = 1;

    /// <summary>
    /// Options chosen in EditPreferences for one run. They exist only from the start of RunExport
    /// to its cleanup, so every method that reads them must be reached from inside RunExport.
    /// </summary>
    private Preferences preferences;
    /// <summary>
    /// Table of the module now being read, opened per folder by OpenDataTable. Its current record
    /// is what GetSummaryValue, GetItemKey, FindXmlLink and the small Get helpers read, so they are
    /// only meaningful while the loop in ExportModule sits on a record.
    /// </summary>
    private BFTableClass dataTable;
    /// <summary>
    /// Company table, opened in OpenLinkTables with an index on the column loaded from -2115384370
    /// and searched by company number when a module table holds only the number.
    /// </summary>
    private BFTableClass companyTable;
    /// <summary>
    /// Link table, opened only when ReadXmlLinks is set. FindXmlLink searches it with a four-part
    /// key for the current record.
    /// </summary>
    private BFTableClass linksTable;
    /// <summary>
    /// Opened together with linksTable; GetPathPrefix uses a match in it to replace the built-in
    /// prefix for a path type.
    /// </summary>
    private BFTableClass protocolTable;
    /// <summary>
    /// Column names and flags of the module being exported. One instance is reused for the whole
    /// life of the exporter and SetParameters rewrites it before each module.
    /// </summary>
    private ExportParameters parameters;
    /// <summary>
    /// One BindingSource per SummationType, stored at the enum value's integer, so the enum values
    /// must run from zero up without gaps to fit the array sized by their count.
    /// FolderScanner.Locate moves each Current and AddItem reads it.
    /// </summary>
    private BindingSource[] summarySources;
    /// <summary>
    /// One row per exported link. Its Guid columns hold the id of one row in each summary table.
    /// </summary>
    private DataTable itemsTable;
    /// <summary>
    /// Year folder of the table now open. It becomes part of FindXmlLink's search key and of
    /// GetItemKey's result for linked modules.
    /// </summary>
    private string currentFolder;
    /// <summary>
    /// Maps a lower-cased file extension to the position of its icon in the ImageList, so an
    /// extension's icon is added once and then reused.
    /// </summary>
    private Dictionary<string, int> iconIndexes;
    /// <summary>
    /// Extensions that are never put into iconIndexes: every file with one of them gets an icon of
    /// its own. Only the keys are read; the int values are not.
    /// </summary>
    private Dictionary<string, int> sharedIconExtensions;
    /// <summary>
    /// When true, ProcessLinks stops adding items as soon as itemsTable holds any row.
    /// </summary>
    private bool limitedMode;
    private AppInfo host;

    /// <summary>
    /// Holds itemsTable and every summary table, all created in CreateTables.
    /// </summary>
    private DataSet dataSet;
    /// <summary>
    /// Receives the shell icons of existing files; negative icon numbers in itemsTable point into
    /// it.
    /// </summary>
    private ImageList imageList;
    /// <summary>
    /// Initialize new instance.
    /// </summary>
    /// <param name="owner">Host application.</param>
    public DocumentExporter(AppInfo owner)
    {
        SetHost(owner);

        // parameters must exist before the first module is processed; SetParameters only
        // overwrites its values and never creates it.
        parameters = new ExportParameters();
        // The tables and the icon list are built once per instance. RunExport only adds rows, and
        // nothing in this class clears them, so a second run appends to the rows of the first.
        CreateTables();
    }


    //===============================================================================
    /// <summary>
    /// Get host application.
    /// </summary>
    public AppInfo GetHost()
    {
        return host;
    }


    /// <summary>
    /// Set host application.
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
        // Replacing the DataSet leaves itemsTable and summarySources pointing at the tables made
        // in CreateTables.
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
        // The negative icon numbers made by GetIconIndex are positions in whatever list is set
        // here when they are computed; iconIndexes is not reset when the list is replaced.
        imageList = value;
    }
    //===============================================================================

    /// <summary>
    /// Process.
    /// </summary>
    /// <returns>True if success.</returns>
    public bool RunExport()
    {
        // Runs one complete export. Returns true only if the options dialog is accepted, the
        // lookup tables open, every chosen module is read without error or cancel, and the summary
        // descriptions are filled.
        bool result = false;

        // A fresh Preferences object is built for every run. If the dialog is not accepted the
        // method returns false before any table is opened, so no cleanup is needed on that path.
        preferences = new Preferences(GetHost());
        GetHost().ClearStatus();
        if (!preferences.EditPreferences())
        {
            preferences = null;
            return result;
        }
        GetHost().ShowStatus(ResourceStrings.LoadString(-2115387226), true, false);

        GetHost().PagePanel().BackgroundImage = ResourceStrings.GetBitmap();

        // limitedMode is computed anew each run. aiq() returning 1 sets it outright; 2 sets it
        // only when PathValidator.rr returns false for ow(), the path built from the common
        // application data folder and a resource name, and the value 300; any other value leaves
        // it false.
        limitedMode = false;
        if (GetHost().aiq() == 1) limitedMode = true;
        else if (GetHost().aiq() == 2)
        {
            if (!PathValidator.rr(GetHost().ow(), FolderScanner.WithTrailingSeparator(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)) +
                ResourceStrings.LoadString(-2115387151), 300)) limitedMode = true;
        }

        // ExportAll runs only when OpenLinkTables succeeds; otherwise result stays false and the
        // run goes straight to cleanup.
        if (OpenLinkTables()) result = ExportAll();

        // Cleanup runs on success, failure and cancel alike. Both close methods accept tables that
        // were never opened or were left half opened, and preferences is dropped so no options
        // outlive the run.
        GetHost().ShowStatus(ResourceStrings.LoadString(-2115387226), true, false);
        CloseDataTable();
        CloseLinkTables();
        preferences = null;

        GetHost().ClearStatus();
        return result;
    }

    //===============================================================================


    /// <summary>
    /// Get BindingSource corresponding to given enum value.
    /// </summary>
    /// <param name="type">Enum value.</param>
    private BindingSource GetBindingSource(SummationType type)
    {
        // Looks the source up by the enum value's integer, the same index CreateTables used when
        // filling the array.
        return summarySources[(int)type];
    }


    /// <summary>
    /// Create in-memory table.
    /// </summary>
    private void CreateTables()
    {
        DataTable dt;

        // Builds an empty DataSet with the item table and one summary table per SummationType,
        // plus empty icon caches. Column names come from resource strings, and AddItem and
        // FillSummaryDescriptions must use the same resource numbers to reach these columns.
        SetDataSet(new DataSet());

        // Sixteen fixed columns. Their types must match what AddItem stores: Guid id, string
        // title, location and target, int kind, bool file flag, int icon number, then company,
        // document, date, module, description, item key and xml file columns.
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
        // One extra Guid column per SummationType, named by formatting the enum member's name into
        // a pattern. AddItem rebuilds the same name to fill it, so renaming an enum member renames
        // the column.
        foreach (string s in Enum.GetNames(typeof(SummationType))) itemsTable.Columns.Add(string.Format(ResourceStrings.LoadString(-2115386825), s), typeof(Guid));
        GetDataSet().Tables.Add(itemsTable);

        // Sized by the number of enum values and filled below at each value's integer.
        summarySources = new BindingSource[Enum.GetValues(typeof(SummationType)).Length];
        foreach (SummationType type in Enum.GetValues(typeof(SummationType)))
        {
            // Each summary table is named after its enum member and has three columns: Guid id,
            // string key and string description. Keys are kept unique by AddItem looking them up
            // first, not by a constraint on the table.
            dt = new DataTable();
            dt.TableName = Enum.GetName(typeof(SummationType), type);
            dt.Columns.Add(ResourceStrings.LoadString(-2115381816), typeof(Guid));
            dt.Columns.Add(ResourceStrings.LoadString(-2115386842), typeof(string));
            dt.Columns.Add(ResourceStrings.LoadString(-2115386800), typeof(string));

            // The BindingSource wraps the table so FolderScanner.Locate can move its Current row;
            // AddItem reads the id of that Current row.
            summarySources[(int)type] = new BindingSource();
            summarySources[(int)type].DataSource = dt;
            GetDataSet().Tables.Add(dt);
        }

        // ikony
        iconIndexes = new Dictionary<string, int>();

        SetImageList(new ImageList());

        // Dictionary.Add throws on a duplicate key, so the two resource strings loaded here must
        // differ.
        sharedIconExtensions = new Dictionary<string, int>();
        sharedIconExtensions.Add(ResourceStrings.LoadString(-2115386787), 0);
        sharedIconExtensions.Add(ResourceStrings.LoadString(-2115386810), 0);
    }

    /// <summary>
    /// Import files.
    /// </summary>
    private bool ExportAll()
    {
        // Modules are read in this fixed order, each only if its preference flag is set. The first
        // module that fails or is cancelled ends the run with false and skips both the later
        // modules and the summary descriptions. The order also sets the row order of itemsTable
        // and, in limitedMode, which single link is kept.
        bool result = false;

        if (preferences.ExportUnlinked)
        {
            if (!ExportModule(SearchCriteria.Unlinked)) return result;
        }

        if (preferences.ExportUnlinkedSelected)
        {
            if (!ExportModule(SearchCriteria.UnlinkedSelected)) return result;
        }

        if (preferences.ExportCompany)
        {
            if (!ExportModule(SearchCriteria.Company)) return result;
        }

        if (preferences.ExportJob)
        {
            if (!ExportModule(SearchCriteria.Job)) return result;
        }

        if (preferences.ExportAutoCad)
        {
            if (!ExportModule(SearchCriteria.AutoCad)) return result;
        }

        if (preferences.ExportArchiPhone)
        {
            if (!ExportModule(SearchCriteria.ArchiPhone)) return result;
        }

        if (preferences.ExportConstrucAd)
        {
            if (!ExportModule(SearchCriteria.ConstrucAd)) return result;
        }

        if (preferences.ExportBfw)
        {
            if (!ExportModule(SearchCriteria.Bfw)) return result;
        }

        if (preferences.ExportMep)
        {
            if (!ExportModule(SearchCriteria.Mep)) return result;
        }

        if (preferences.ExportMegaStroj)
        {
            if (!ExportModule(SearchCriteria.MegaStroj)) return result;
        }

        if (preferences.ExportPowerStroj)
        {
            if (!ExportModule(SearchCriteria.PowerStroj)) return result;
        }

        if (preferences.ExportMegaElektro)
        {
            if (!ExportModule(SearchCriteria.MegaElektro)) return result;
        }

        if (preferences.ExportPowerElektro)
        {
            if (!ExportModule(SearchCriteria.PowerElektro)) return result;
        }

        if (preferences.ExportDvk)
        {
            if (!ExportModule(SearchCriteria.Dvk)) return result;
        }

        if (preferences.ExportMicroStavba)
        {
            if (!ExportModule(SearchCriteria.MicroStavba)) return result;
        }

        if (preferences.ExportMinutes)
        {
            if (!ExportModule(SearchCriteria.Minutes)) return result;
        }

        if (preferences.ExportAuxiliaryNorms)
        {
            if (!ExportModule(SearchCriteria.AuxiliaryNorms)) return result;
        }

        if (preferences.ExportInquiries)
        {
            if (!ExportModule(SearchCriteria.Inquiries)) return result;
        }

        if (preferences.ExportTextEditor)
        {
            if (!ExportModule(SearchCriteria.TextEditor)) return result;
        }

        if (preferences.ExportWorkPlan)
        {
            if (!ExportModule(SearchCriteria.WorkPlan)) return result;
        }

        // Descriptions are filled only after every module, because a summary row may be created by
        // any of them and FillSummaryDescriptions only rewrites rows that already exist.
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
        // Reads every record of one module in one or more folders and hands each record within the
        // date range to ProcessLinks. Returns false when a table cannot be opened or the user
        // cancelled.
        bool result = false;

        // Must come first: the status text, the folder choice, OpenDataTable and every reader of
        // the current record use the values set here.
        SetParameters(module);

        GetHost().ShowStatus(string.Format(ResourceStrings.LoadString(-2115386765), CriteriaFormatter.GetModuleName(module)), true, true);
        List<string> folders = new List<string>();
        // Without the date filter, or for a module that is not linked, only the current year
        // folder is read. With the filter on a linked module, YearFolders is asked for the folders
        // under DataFolder, given FirstDate, and IsInDateRange still checks each record.
        if (!preferences.FilterDates || !parameters.IsLinked()) folders.Add(GetHost().Folders().YearFolder());
        else folders = GetHost().YearFolders(GetHost().Folders().DataFolder(), true, preferences.FirstDate);
        // The status line naming each folder is shown only when more than one folder is read.
        bool multiple = folders.Count > 1;

        foreach (string folder in folders)
        {
            if (multiple) GetHost().ShowStatus(string.Format(ResourceStrings.LoadString(-2115386724), CriteriaFormatter.GetModuleName(module), folder), true, true);

            // A folder whose table cannot be opened ends the module at once with false;
            // OpenDataTable has already shown the error and left dataTable null.
            if (!OpenDataTable(folder)) return result;

            // import dat
            if (dataTable.RecCount > 0)
            {
                // The progress bar is scaled to this folder's record count and reset to zero for
                // each folder.
                GetHost().ProgressBar().Maximum = dataTable.RecCount;

                int count = 0;
                GetHost().ProgressBar().Value = count;
                Application.DoEvents();

                bool filtered = false;
                // Only the six modules that share one table set a filter column, value and index.
                // Seek places the cursor at the filter value under that index, and the check at
                // the top of the loop ends the walk as soon as the filter column differs, so only
                // the run of matching records is read. Other modules start at Top and read every
                // record.
                if (!string.IsNullOrEmpty(parameters.GetFilterColumn()))
                {
                    filtered = true;
                    dataTable.Seek(parameters.GetFilterValue());
                }
                else dataTable.Top();

                do
                {
                    if (filtered) if (TableHelper.GetString(dataTable, parameters.GetFilterColumn()) != parameters.GetFilterValue()) break;

                    count++;
                    // Every 50th record the bar moves, the cancel flag is checked and window
                    // messages are pumped. A folder of 120 records updates at 50 and 100 only, and
                    // a cancel is noticed at the next multiple of 50.
                    if (count % 50 == 0)
                    {
                        GetHost().ProgressBar().Value = count;
                        // Break leaves only this folder's loop; the foreach still opens the next
                        // folder and checks again after 50 more records there, and the Cancelled()
                        // test below turns the result to false.
                        if (GetHost().Cancelled()) break; // preruseno uzivatelem
                        Application.DoEvents();
                    }

                    // Records outside the date range still count for progress, but their links are
                    // not read.
                    if (IsInDateRange()) ProcessLinks();

                } while (dataTable.Next() != EndOfTable);
            }
        }

        // Closes the table of the last folder; OpenDataTable has already closed the earlier ones.
        CloseDataTable();

        // A cancel returns false, which makes ExportAll stop without reading the later modules.
        if (!GetHost().Cancelled()) result = true;
        return result;
    }

    /// <summary>
    /// Fill descriptions of summary tables.
    /// </summary>
    private bool FillSummaryDescriptions()
    {
        // Gives the summary rows their final descriptions. Code tables supply texts for some
        // types, and the row whose key equals a per-type default key gets a fixed text. Returns
        // false if a code table cannot be opened or indexed.
        bool result = false;
        BFTableClass table;
        string tableName = string.Empty;
        string indexName = string.Empty;
        string descriptionColumn = string.Empty;
        string defaultKey = string.Empty;
        string defaultDescription = string.Empty;
        DataRow current;

        // All five settings are assigned in every case, so nothing from the previous summary type
        // carries into the next. Only Cinnost, Stredisko and Zakazka have a code table in
        // CodesFolder, all searched by the same index and read from the same description column;
        // the others get only their default description.
        foreach (SummationType type in Enum.GetValues(typeof(SummationType)))
        {
            BindingSource source = GetBindingSource(type);

            switch (type)
            {
                case SummationType.Cinnost:
                    tableName = GetHost().Folders().CodesFolder() + ResourceStrings.LoadString(-2115386706);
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
                    // The same text GetSummaryValue uses as the key when a module has no company
                    // number column, so the row gathered for such records gets this default
                    // description.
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
                    // Both defaults are empty: a Modul row with an empty key, if one exists, has
                    // its description set to an empty text.
                    defaultDescription = string.Empty;
                    break;
                case SummationType.Stredisko:
                    tableName = GetHost().Folders().CodesFolder() + ResourceStrings.LoadString(-2115383926);
                    indexName = ResourceStrings.LoadString(-2115386659);
                    descriptionColumn = ResourceStrings.LoadString(-2115386679);
                    defaultKey = string.Empty;
                    defaultDescription = ResourceStrings.LoadString(-2115383880);
                    break;
                case SummationType.Zakazka:
                    tableName = GetHost().Folders().CodesFolder() + ResourceStrings.LoadString(-2115383841);
                    indexName = ResourceStrings.LoadString(-2115386659);
                    descriptionColumn = ResourceStrings.LoadString(-2115386679);
                    defaultKey = string.Empty;
                    defaultDescription = ResourceStrings.LoadString(-2115383859);
                    break;
            }

            // An empty tableName means the type has no code table and only the default step below
            // runs.
            if (!string.IsNullOrEmpty(tableName))
            {
                table = new BFTableClass();
                // An open failure ends the pass with false, which makes ExportAll and RunExport
                // return false; the rows already added stay in the tables.
                if (table.Open(tableName) != 0)
                {
                    GetHost().ShowError(string.Format(ResourceStrings.LoadString(-2115379883), tableName));
                    table = null;
                    return result;
                }

                if (table.SetIndex(indexName) != 0)
                {
                    GetHost().ShowError(string.Format(ResourceStrings.LoadString(-2115383285), tableName));
                    table.Close();
                    table = null;
                    return result;
                }

                // Deleted rows and rows with an empty key are skipped. A key found in the code
                // table replaces the description AddItem stored with the code record's
                // description; keys not found keep theirs. AcceptChanges returns each edited row
                // to the Unchanged state.
                foreach (DataRow row in ((DataTable)source.DataSource).Rows)
                {
                    if (row.RowState != DataRowState.Deleted &&
                        !string.IsNullOrEmpty(row[ResourceStrings.LoadString(-2115386842)].ToString()) &&
                        table.Seek(row[ResourceStrings.LoadString(-2115386842)].ToString()) == SeekFound)
                    {
                        row.BeginEdit();
                        row[ResourceStrings.LoadString(-2115386800)] = TableHelper.GetString(table, descriptionColumn);
                        row.EndEdit();
                        row.AcceptChanges();
                    }
                }

                table.Close();
                table = null;
            }

            // Locate moves Current to the row whose key equals defaultKey, and if there is one its
            // description is overwritten. For most types defaultKey is empty, so this labels the
            // row gathered for records that had no value for that type.
            if (FolderScanner.Locate(source, ResourceStrings.LoadString(-2115386842), defaultKey))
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
        // Turns the link text of the current record into items. Record links and the link-table
        // entry are merged into one ';'-separated list, each part is classified by its leading
        // tag, and a title, location and target are derived for AddItem.
        bool result = false;

        string links = string.Empty;
        string xmlFileName = string.Empty;

        // Links stored on the record itself are read only when ReadRecordLinks is set.
        if (preferences.ReadRecordLinks) links = dataTable.get_LinksValue(ResourceStrings.LoadString(-2115383839));

        string xmlLink;
        string[] parts;
        ItemKind kind;
        string value;
        bool isFile;
        string title;
        string location;
        string target;

        // The link-table entry is added after the record's own links, joined by a separator text.
        // The xml file name found with it is passed to every item of this record, including the
        // record's own links.
        if ((preferences.ReadXmlLinks) && (FindXmlLink(out xmlFileName, out xmlLink)))
        {
            if (!string.IsNullOrEmpty(links)) links += ResourceStrings.LoadString(-2115384303);
            links += xmlLink;
        }
        // A record with no links adds nothing and counts as success.
        if (string.IsNullOrEmpty(links))
        {
            result = true;
            return result;
        }

        // The number of characters cut from each part (7, 8, 10, 10, 7, 10 or 4) is fixed per
        // kind; value keeps what follows that cut.
        parts = links.Split(new char[] { ';' });

        // These values are set once here and carry from part to part. A part with no known tag
        // stays ItemKind.None and is never added, so its carried values are not stored.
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
                // The protocol letter is the character at index 10. value also starts at index 10,
                // so it keeps the letter as its first character. A letter that matches none of the
                // six leaves kind None and the part is dropped.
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

            // For the four file kinds the placeholders are expanded first, then the title, folder
            // and full path are all derived from the expanded value.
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
                // For the link-table entry the title is the text between its markers, location is
                // the text before the first marker, and target is a fixed prefix text followed by
                // that location.
                title = GetCentralFileName(value);
                location = GetXmlPath(value);
                target = ResourceStrings.LoadString(-2115384184) + location;
            }
            else if ((kind == ItemKind.Protocol1) || (kind == ItemKind.Protocol2) || (kind == ItemKind.Protocol3) || (kind == ItemKind.Protocol4) ||
                (kind == ItemKind.Protocol5) || (kind == ItemKind.Protocol6))
            {
                // For the six protocol kinds the title is the fourth ':' field, location is the
                // name of the kind, and target is the raw value.
                isFile = false;
                title = GetProtocolTitle(value);
                location = GetProtocolName(kind);
                target = value;
            }
            else if (kind == ItemKind.Custom)
            {
                // For custom links the title is the text after '#' and the target is the text
                // before it; GetIconIndex later reads that target as a whole number.
                isFile = false;
                title = GetProtocolKey(value);
                location = ResourceStrings.LoadString(-2115384138);
                target = GetProtocolDescription(value);
            }

            // Checked after the title is known: with SkipTemporaryFiles set, a file link whose
            // lower-cased title starts with a resource prefix is skipped. Other kinds are never
            // skipped here.
            if ((isFile) && (preferences.SkipTemporaryFiles) && (title.ToLower().StartsWith(ResourceStrings.LoadString(-2115384099)))) continue;
            // In limitedMode any part reached after itemsTable holds a row is turned into None, so
            // only the first link of the whole run is added.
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
        // Looks up the current record in linksTable. On a match with a non-empty file name it
        // returns true, the xml file name, and a link text for ProcessLinks.
        int pathType;
        bool found = false;
        xmlFileName = string.Empty;
        link = string.Empty;

        // Key parts for MultiSeek under the index set in OpenLinkTables, in this order: the
        // constant 0, the module code, the current year folder for linked modules or an empty text
        // otherwise, and the value of the record's key column.
        Array keys = Array.CreateInstance(typeof(object), 4);
        keys.SetValue(0, 0);
        keys.SetValue(CriteriaFormatter.GetModuleCode(parameters.GetModule()), 1);
        keys.SetValue((parameters.IsLinked()) ? currentFolder : string.Empty, 2);
        keys.SetValue(TableHelper.GetString(dataTable, parameters.GetKeyColumn()), 3);

        // No match leaves both out values empty and returns false.
        if (linksTable.MultiSeek(ref keys) != SeekFound) return found;

        xmlFileName = TableHelper.GetString(linksTable, ResourceStrings.LoadString(-2115384117));
        // A match whose file name column is empty also returns false.
        if (!string.IsNullOrEmpty(xmlFileName))
        {
            pathType = TableHelper.GetInt(linksTable, ResourceStrings.LoadString(-2115384088));
            // The link text is formatted from a pattern with the path type number and the prefix
            // from GetPathPrefix, and ProcessLinks then parses it like any other ';' part.
            link = string.Format(ResourceStrings.LoadString(-2115384074), pathType.ToString(),
                GetPathPrefix(TableHelper.GetInt(linksTable, ResourceStrings.LoadString(-2115384088)), TableHelper.GetString(linksTable, ResourceStrings.LoadString(-2115383529))));
            found = true;
        }

        return found;
    }

    /// <summary>
    /// Path types 1 to 8 each have a built-in prefix text and any other type starts empty. A
    /// protocolTable record matching the type, 0 and the name then replaces it, so type 3 with a
    /// matching record returns that record's column instead of the built-in text. protocolTable is
    /// open here because it and linksTable are both opened, and this method only reached, when
    /// ReadXmlLinks is set.
    /// </summary>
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
            result = TableHelper.GetString(protocolTable, ResourceStrings.LoadString(-2115383768));

        return result;
    }

    /// <summary>
    /// Get value and description of the current record for given summary.
    /// </summary>
    private string GetSummaryValue(SummationType type, out string description)
    {
        // Returns the key under which the current record is grouped for one summary type and,
        // through description, the text stored if a new summary row is made. A type whose column
        // is not set for the module gives an empty key, so all such records share one row that
        // FillSummaryDescriptions labels.
        string result = string.Empty;
        description = string.Empty;

        switch (type)
        {
            // Uses the module's own id and name columns when present. Otherwise, given a number
            // column, it looks the number up in companyTable and takes the id and name from there;
            // with neither, the key stays empty.
            case SummationType.FirmaICO:
                if (!string.IsNullOrEmpty(parameters.GetCompanyIdColumn()))
                {
                    result = TableHelper.GetString(dataTable, parameters.GetCompanyIdColumn());
                    description = string.Format(ResourceStrings.LoadString(-2115383724), result, TableHelper.GetString(dataTable, parameters.GetCompanyNameColumn()));
                }
                else if (!string.IsNullOrEmpty(parameters.GetCompanyNumberColumn()) && companyTable.Seek(TableHelper.GetInt(dataTable, parameters.GetCompanyNumberColumn())) == SeekFound)
                {
                    result = TableHelper.GetString(companyTable, ResourceStrings.LoadString(-2115383740));
                    description = string.Format(ResourceStrings.LoadString(-2115383724), result, TableHelper.GetString(companyTable, ResourceStrings.LoadString(-2115383730)));
                }
                break;

            case SummationType.FirmaCislo:
                // Default key used when the module has no company number column;
                // FillSummaryDescriptions gives this key a fixed description.
                result = ResourceStrings.LoadString(-2115380205);
                if (!string.IsNullOrEmpty(parameters.GetCompanyNumberColumn()))
                {
                    // The number is read as an int, so a record with number 42 gives the key "42".
                    // The description uses the record's own name column when one is set, otherwise
                    // the name found in companyTable.
                    int number = TableHelper.GetInt(dataTable, parameters.GetCompanyNumberColumn());
                    result = number.ToString();
                    if (!string.IsNullOrEmpty(parameters.GetCompanyNameColumn()))
                    {
                        description = string.Format(ResourceStrings.LoadString(-2115383682), TableHelper.GetString(dataTable, parameters.GetCompanyNameColumn()));
                    }
                    else if (companyTable.Seek(TableHelper.GetInt(dataTable, parameters.GetCompanyNumberColumn())) == SeekFound)
                    {
                        description = string.Format(ResourceStrings.LoadString(-2115383682), TableHelper.GetString(companyTable, ResourceStrings.LoadString(-2115383730)));
                    }
                }
                break;

            case SummationType.Zakazka:
                // Job, centre and activity keys are the raw column values, with no description;
                // the code tables fill descriptions later.
                if (!string.IsNullOrEmpty(parameters.GetJobColumn())) result = TableHelper.GetString(dataTable, parameters.GetJobColumn());
                break;

            case SummationType.Stredisko:
                if (!string.IsNullOrEmpty(parameters.GetCentreColumn())) result = TableHelper.GetString(dataTable, parameters.GetCentreColumn());
                break;

            case SummationType.Cinnost:
                if (!string.IsNullOrEmpty(parameters.GetActivityColumn())) result = TableHelper.GetString(dataTable, parameters.GetActivityColumn());
                break;

            case SummationType.Doklad:
                // The document key is the document column; the description joins it with the
                // description column only when that column is set.
                if (!string.IsNullOrEmpty(parameters.GetDocumentColumn()))
                {
                    result = TableHelper.GetString(dataTable, parameters.GetDocumentColumn());
                    if (!string.IsNullOrEmpty(parameters.GetDescriptionColumn()))
                        description = string.Format(ResourceStrings.LoadString(-2115383724), result, TableHelper.GetString(dataTable, parameters.GetDescriptionColumn()));
                }
                break;

            case SummationType.Modul:
                // Always set, so every item is linked to the row of its module.
                result = CriteriaFormatter.GetModuleCode(parameters.GetModule());
                description = CriteriaFormatter.GetModuleName(parameters.GetModule());
                break;

            case SummationType.DatumVyst:
                // A key is made only when the date column is set and its value is not
                // DateTime.MinValue. The key is the date formatted by a resource pattern, so
                // records with the same formatted date share one row, and the description adds the
                // day name.
                if (!string.IsNullOrEmpty(parameters.GetDateColumn()) && TableHelper.GetDate(dataTable, parameters.GetDateColumn()) != DateTime.MinValue)
                {
                    result = TableHelper.GetDate(dataTable, parameters.GetDateColumn()).ToString(ResourceStrings.LoadString(-2115383704));
                    description = string.Format(ResourceStrings.LoadString(-2115383653), result, GetDayName(TableHelper.GetDate(dataTable, parameters.GetDateColumn())));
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
        // Maps each weekday to its resource text; the default branch covers values outside the
        // seven members.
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
        // Adds one item for the current record. It first makes sure each summary table has a row
        // for the record's key and places that table's Current on it, then writes the item row
        // pointing at those rows.
        bool result = false;
        DataRow row;
        Guid id;
        BindingSource source;
        string description;

        // For each summary type Locate searches for the record's key and, when found, leaves
        // Current on that row. So three links on records of the same job add one Zakazka row, and
        // all three items point at its id.
        foreach (SummationType type in Enum.GetValues(typeof(SummationType)))
        {
            source = GetBindingSource(type);
            string key = GetSummaryValue(type, out description);

            if (FolderScanner.Locate(source, ResourceStrings.LoadString(-2115386842), key)) continue;

            // The description is stored only when the row is created; later records with the same
            // key do not change it.
            row = ((DataTable)source.DataSource).NewRow();
            id = Guid.NewGuid();
            row[ResourceStrings.LoadString(-2115381816)] = id;
            row[ResourceStrings.LoadString(-2115386842)] = key;
            row[ResourceStrings.LoadString(-2115386800)] = description;
            ((DataTable)source.DataSource).Rows.Add(row);
            // This Locate by id moves Current onto the new row; without it Current would stay
            // where the failed search left it and the item would point at a different summary row.
            FolderScanner.Locate(source, ResourceStrings.LoadString(-2115381816), id);
        }

        // The item row gets a fresh Guid and the values derived in ProcessLinks.
        row = itemsTable.NewRow();
        id = Guid.NewGuid();
        row[ResourceStrings.LoadString(-2115381816)] = id;
        row[ResourceStrings.LoadString(-2115386567)] = title;
        row[ResourceStrings.LoadString(-2115386579)] = location;
        row[ResourceStrings.LoadString(-2115386534)] = target;
        row[ResourceStrings.LoadString(-2115386545)] = (int)kind;
        // This call can add an image to the ImageList for an existing file.
        row[ResourceStrings.LoadString(-2115386477)] = GetIconIndex(kind, target);
        row[ResourceStrings.LoadString(-2115386528)] = isFile;
        // Reads the id of each source's Current row, placed by the first loop, into the item's
        // column for that summary type; nothing may move Current between the two loops.
        foreach (SummationType type in Enum.GetValues(typeof(SummationType)))
        {
            source = GetBindingSource(type);
            row[string.Format(ResourceStrings.LoadString(-2115386825), Enum.GetName(typeof(SummationType), type))] =
                ((DataRowView)source.Current).Row[ResourceStrings.LoadString(-2115381816)];
        }
        row[ResourceStrings.LoadString(-2115386429)] = (int)parameters.GetModule();
        row[ResourceStrings.LoadString(-2115386382)] = CriteriaFormatter.GetModuleName(parameters.GetModule());
        // The remaining fields are read from the current record of dataTable through the module's
        // column settings.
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

    /// <summary>
    /// Empty when the module has no description column.
    /// </summary>
    private string GetDescription()
    {
        if (!string.IsNullOrEmpty(parameters.GetDescriptionColumn())) return TableHelper.GetString(dataTable, parameters.GetDescriptionColumn());
        return string.Empty;
    }

    /// <summary>
    /// DateTime.MinValue when the module has no date column; the value still fills the DateTime
    /// column.
    /// </summary>
    private DateTime GetDate()
    {
        if (!string.IsNullOrEmpty(parameters.GetDateColumn())) return TableHelper.GetDate(dataTable, parameters.GetDateColumn());
        return DateTime.MinValue;
    }

    /// <summary>
    /// Empty when the module has no document column.
    /// </summary>
    private string GetDocumentNumber()
    {
        if (!string.IsNullOrEmpty(parameters.GetDocumentColumn())) return TableHelper.GetString(dataTable, parameters.GetDocumentColumn());
        return string.Empty;
    }

    /// <summary>
    /// Takes the record's own name column first; otherwise looks the company number up in
    /// companyTable. Empty when neither gives a name.
    /// </summary>
    private string GetCompanyName()
    {
        string result = string.Empty;

        if (!string.IsNullOrEmpty(parameters.GetCompanyNameColumn())) result = TableHelper.GetString(dataTable, parameters.GetCompanyNameColumn());
        else if (!string.IsNullOrEmpty(parameters.GetCompanyNumberColumn()) && companyTable.Seek(TableHelper.GetInt(dataTable, parameters.GetCompanyNumberColumn())) == SeekFound)
            result = TableHelper.GetString(companyTable, ResourceStrings.LoadString(-2115383730));

        return result;
    }

    /// <summary>
    /// Zero when the module has no company number column.
    /// </summary>
    private int GetCompanyNumber()
    {
        int result = 0;

        if (!string.IsNullOrEmpty(parameters.GetCompanyNumberColumn())) result = TableHelper.GetInt(dataTable, parameters.GetCompanyNumberColumn());

        return result;
    }

    /// <summary>
    /// Key column value of the current record. For linked modules the current year folder is
    /// formatted in as well, so the same key read from two folders gives two different item keys.
    /// </summary>
    private string GetItemKey()
    {
        string result = TableHelper.GetString(dataTable, parameters.GetKeyColumn());

        if (parameters.IsLinked()) result = string.Format(ResourceStrings.LoadString(-2115385058), result, currentFolder);

        return result;
    }

    /// <summary>
    /// Get icon index according to item type.
    /// </summary>
    private int GetIconIndex(ItemKind kind, string target)
    {
        // Non-negative results are fixed numbers chosen by kind: 2 for the link-table entry, 3 for
        // a file that does not exist, 4 to 9 for the six protocol kinds, the parsed target plus 9
        // for custom links (target "3" gives 12), and 0 otherwise. An existing file gets a
        // negative result that encodes its ImageList position as -(position + 1).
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

        // The extension is lower-cased, so ".DOC" and ".doc" share one cached icon.
        extension = Path.GetExtension(target).ToLower();
        shared = sharedIconExtensions.ContainsKey(extension);
        // Cache hit: an extension cached at position 4 returns -5 without adding an image.
        if (!shared && iconIndexes.ContainsKey(extension))
        {
            result = (iconIndexes[extension] + 1) * -1;
            return result;
        }

        // Otherwise the small shell icon of this file is added. A shared extension is not cached,
        // so each such file adds an image of its own.
        GetImageList().Images.Add(ShellIcon.GetIcon(target, ShellIcon.IconSize.Small, false));
        if (!shared) iconIndexes.Add(extension, GetImageList().Images.Count - 1);

        // The new image is the last one, so -Count equals -(position + 1); with an empty list the
        // first icon added returns -1.
        result = GetImageList().Images.Count * -1;
        return result;
    }

    /// <summary>
    /// Empty text for any kind that is not one of the six protocol kinds.
    /// </summary>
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
        // Fourth ':'-separated field, or empty when there are fewer than four; "a:b:c:Plan:x"
        // gives "Plan".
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
        // Text after the first '#' up to any next '#'; "7#ABC" gives "ABC", and a value with no
        // '#' gives an empty key.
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
        // Text before the first '#', but only when a '#' is present; "7#ABC" gives "7", while "7"
        // alone gives an empty text.
        string result = string.Empty;

        string[] parts = value.Split(new char[] { '#' });
        if (parts.Length > 1) result = parts[0];

        return result;
    }

    /// <summary>
    /// Text before the first marker; the whole value when the marker is absent.
    /// </summary>
    private string GetXmlPath(string value)
    {
        string result = value;

        int start = result.IndexOf(ResourceStrings.LoadString(-2115384873));
        if (start == -1) return result;
        result = result.Substring(0, start);

        return result;
    }

    /// <summary>
    /// Returns the whole value when the start marker is absent, or when the end marker is not found
    /// from three characters after it. Otherwise the result skips six characters from the start
    /// marker: with the start at 10 and the end at 30 it is the 14 characters from index 16.
    /// </summary>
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

    /// <summary>
    /// A value containing the resource text is taken as a full path and returned as is; any other
    /// value is placed under DataFolder plus a subfolder text.
    /// </summary>
    private string GetDocumentPath(string value)
    {
        if (value.IndexOf(ResourceStrings.LoadString(-2115380553)) != -1)
        {
            return value;
        }
        else
        {
            return GetHost().Folders().DataFolder() + ResourceStrings.LoadString(-2115384847) + value;
        }
    }

    /// <summary>
    /// Mirrors GetDocumentPath: the directory of a full path with a trailing separator, otherwise
    /// the same DataFolder subfolder that GetDocumentPath prefixes.
    /// </summary>
    private string GetDocumentFolder(string value)
    {
        string result = value;
        if (value.IndexOf(ResourceStrings.LoadString(-2115380553)) != -1) result = FolderScanner.WithTrailingSeparator(Path.GetDirectoryName(value));
        else result = GetHost().Folders().DataFolder() + ResourceStrings.LoadString(-2115384847);
        return result;
    }

    /// <summary>
    /// Replaces two placeholder texts with the host's DataFolder and SystemFolder; text without
    /// them passes through unchanged. It runs before the other path helpers so their checks see the
    /// expanded path.
    /// </summary>
    private string ExpandPath(string value)
    {
        string result = value;

        result = result.Replace(ResourceStrings.LoadString(-2115384864), GetHost().Folders().DataFolder());
        result = result.Replace(ResourceStrings.LoadString(-2115385324), GetHost().Folders().SystemFolder());

        return result;
    }

    /// <summary>
    /// Starts from the file name. When the marker appears and again at least three characters
    /// later, the title is the text between them, skipping three characters after the first, plus
    /// the extension of the value. With the marker at 0 and again at 12 the title is the 9
    /// characters from index 3 followed by the extension; otherwise the plain file name is kept.
    /// </summary>
    private string GetDocumentTitle(string value)
    {
        string result = value;

        result = Path.GetFileName(result);

        int start = result.IndexOf(ResourceStrings.LoadString(-2115385338));
        if (start != -1)
        {
            int end = result.IndexOf(ResourceStrings.LoadString(-2115385338), start + 3);
            if (end != -1)
            {
                result = result.Substring(start + 3, end - start - 3) + Path.GetExtension(value);
            }
        }

        return result;
    }

    /// <summary>
    /// Both bounds are inclusive, so a record dated exactly on FirstDate or SecondDate passes.
    /// Without the date filter, or for a module with no date column, every record passes.
    /// </summary>
    private bool IsInDateRange()
    {
        bool result = false;

        if (preferences.FilterDates && !string.IsNullOrEmpty(parameters.GetDateColumn()))
        {
            DateTime date = TableHelper.GetDate(dataTable, parameters.GetDateColumn());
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
        // Opens the module's table for one folder and sets its index when the module names one.
        // Returns false with dataTable null after showing an error.
        bool result = false;

        // Set before opening so FindXmlLink and GetItemKey see the folder whose records are being
        // read; it is set even when the open fails.
        currentFolder = folder;

        // Any table left from the previous folder or module is closed first.
        CloseDataTable();

        string tableName = string.Empty;

        // Each module has a name pattern. Most are formatted with DataFolder and the year folder,
        // while the Company, Minutes, AuxiliaryNorms, Inquiries and TextEditor patterns receive
        // only DataFolder, so the folder has no effect for them. Six modules share one pattern and
        // are told apart by the filter set in SetParameters.
        switch (parameters.GetModule())
        {
            case SearchCriteria.Unlinked:
                tableName = string.Format(ResourceStrings.LoadString(-2115385296), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.UnlinkedSelected:
                tableName = string.Format(ResourceStrings.LoadString(-2115385302), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.Company:
                tableName = string.Format(ResourceStrings.LoadString(-2115385276), GetHost().Folders().DataFolder()); break;
            case SearchCriteria.Job:
                tableName = string.Format(ResourceStrings.LoadString(-2115385226), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.AutoCad:
                tableName = string.Format(ResourceStrings.LoadString(-2115385199), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.ArchiPhone:
                tableName = string.Format(ResourceStrings.LoadString(-2115385205), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.ConstrucAd:
                tableName = string.Format(ResourceStrings.LoadString(-2115385179), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.Bfw:
                tableName = string.Format(ResourceStrings.LoadString(-2115385124), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.Mep:
                tableName = string.Format(ResourceStrings.LoadString(-2115385098), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.MegaStroj:
                tableName = string.Format(ResourceStrings.LoadString(-2115384559), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.PowerStroj:
                tableName = string.Format(ResourceStrings.LoadString(-2115384559), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.MegaElektro:
                tableName = string.Format(ResourceStrings.LoadString(-2115384559), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.PowerElektro:
                tableName = string.Format(ResourceStrings.LoadString(-2115384559), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.Dvk:
                tableName = string.Format(ResourceStrings.LoadString(-2115384559), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.MicroStavba:
                tableName = string.Format(ResourceStrings.LoadString(-2115384559), GetHost().Folders().DataFolder(), folder); break;
            case SearchCriteria.Minutes:
                tableName = string.Format(ResourceStrings.LoadString(-2115384565), GetHost().Folders().DataFolder()); break;
            case SearchCriteria.AuxiliaryNorms:
                tableName = string.Format(ResourceStrings.LoadString(-2115384517), GetHost().Folders().DataFolder()); break;
            case SearchCriteria.Inquiries:
                tableName = string.Format(ResourceStrings.LoadString(-2115384534), GetHost().Folders().DataFolder()); break;
            case SearchCriteria.TextEditor:
                tableName = string.Format(ResourceStrings.LoadString(-2115384486), GetHost().Folders().DataFolder()); break;
            case SearchCriteria.WorkPlan:
                tableName = string.Format(ResourceStrings.LoadString(-2115384500), GetHost().Folders().DataFolder(), folder); break;
        }
        // A table that fails to open is dropped and the error names the table.
        dataTable = new BFTableClass();
        if (dataTable.Open(tableName) != 0)
        {
            GetHost().ShowError(string.Format(ResourceStrings.LoadString(-2115379883), tableName));
            dataTable = null;
            return result;
        }

        // An index is set only for modules that name one, which the filtered walk in ExportModule
        // needs; an index failure closes the table again.
        if ((!string.IsNullOrEmpty(parameters.GetIndexName())) && (dataTable.SetIndex(parameters.GetIndexName()) != 0))
        {
            GetHost().ShowError(string.Format(ResourceStrings.LoadString(-2115383285), tableName));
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
        // Fills parameters for one module. Every case sets all fifteen values, so nothing carries
        // over from the module before. Linked decides the folder list in ExportModule and the
        // folder part of FindXmlLink's key and of GetItemKey. An empty column name leaves the
        // matching summary key or item field empty for that module.
        switch (module)
        {
            case SearchCriteria.Unlinked:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384474));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386460));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384426));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384446));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384416));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384354));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;

            case SearchCriteria.UnlinkedSelected:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384474));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386460));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384326));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384346));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384416));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384810));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;

            // The company table itself: id, number and name come from its own columns, and the
            // number column is also the key.
            case SearchCriteria.Company:
                parameters.SetModule(module);
                parameters.SetLinked(false);
                parameters.SetDateColumn(string.Empty);
                parameters.SetDocumentColumn(string.Empty);
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115383740));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetJobColumn(string.Empty);
                parameters.SetCentreColumn(string.Empty);
                parameters.SetActivityColumn(string.Empty);
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115383730));
                parameters.SetDescriptionColumn(string.Empty);
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;

            // One column serves as document, job and key, so each record is its own job summary.
            case SearchCriteria.Job:
                parameters.SetModule(module);
                parameters.SetLinked(false);
                parameters.SetDateColumn(string.Empty);
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386659));
                parameters.SetCompanyIdColumn(string.Empty);
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384826));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115386659));
                parameters.SetCentreColumn(string.Empty);
                parameters.SetActivityColumn(string.Empty);
                parameters.SetCompanyNameColumn(string.Empty);
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386679));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115386659));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;

            case SearchCriteria.AutoCad:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384779));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386460));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384797));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384785));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384739));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384759));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;

            case SearchCriteria.ArchiPhone:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384779));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386460));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384797));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384785));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384739));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384759));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;

            case SearchCriteria.ConstrucAd:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384779));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386460));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384797));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384785));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384739));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384759));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;

            case SearchCriteria.Bfw:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384779));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386460));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384797));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384785));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384739));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384759));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;

            case SearchCriteria.Mep:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384713));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386460));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384797));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384785));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384739));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384759));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;

            // First of six modules that read one shared table under the same index. Only the
            // filter value differs, so each module reads only its own run of records.
            case SearchCriteria.MegaStroj:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384474));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386460));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384731));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384687));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384416));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384354));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(ResourceStrings.LoadString(-2115384676));
                parameters.SetFilterValue(ResourceStrings.LoadString(-2115379733));
                parameters.SetIndexName(ResourceStrings.LoadString(-2115384689));
                break;

            case SearchCriteria.PowerStroj:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384474));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386460));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384731));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384687));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384416));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384354));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(ResourceStrings.LoadString(-2115384676));
                parameters.SetFilterValue(ResourceStrings.LoadString(-2115384665));
                parameters.SetIndexName(ResourceStrings.LoadString(-2115384689));
                break;

            case SearchCriteria.MegaElektro:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384474));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386460));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384731));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384687));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384416));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384354));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(ResourceStrings.LoadString(-2115384676));
                parameters.SetFilterValue(ResourceStrings.LoadString(-2115384657));
                parameters.SetIndexName(ResourceStrings.LoadString(-2115384689));
                break;

            case SearchCriteria.PowerElektro:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384474));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386460));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384731));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384687));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384416));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384354));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(ResourceStrings.LoadString(-2115384676));
                parameters.SetFilterValue(ResourceStrings.LoadString(-2115384169));
                parameters.SetIndexName(ResourceStrings.LoadString(-2115384689));
                break;

            case SearchCriteria.Dvk:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384474));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386460));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384731));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384687));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384416));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384354));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(ResourceStrings.LoadString(-2115384676));
                parameters.SetFilterValue(ResourceStrings.LoadString(-2115384193));
                parameters.SetIndexName(ResourceStrings.LoadString(-2115384689));
                break;

            case SearchCriteria.MicroStavba:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384474));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115386460));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384731));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384687));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384416));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384354));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(ResourceStrings.LoadString(-2115384676));
                parameters.SetFilterValue(ResourceStrings.LoadString(-2115384209));
                parameters.SetIndexName(ResourceStrings.LoadString(-2115384689));
                break;

            case SearchCriteria.Minutes:
                parameters.SetModule(module);
                parameters.SetLinked(false);
                parameters.SetDateColumn(string.Empty);
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115384617));
                parameters.SetCompanyIdColumn(string.Empty);
                parameters.SetCompanyNumberColumn(string.Empty);
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384416));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(string.Empty);
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386679));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;

            case SearchCriteria.AuxiliaryNorms:
                parameters.SetModule(module);
                parameters.SetLinked(false);
                parameters.SetDateColumn(string.Empty);
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115384634));
                parameters.SetCompanyIdColumn(string.Empty);
                parameters.SetCompanyNumberColumn(string.Empty);
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384416));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(string.Empty);
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386679));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;

            // No job or activity column, so these records fall into the empty-key rows of those
            // summaries.
            case SearchCriteria.Inquiries:
                parameters.SetModule(module);
                parameters.SetLinked(false);
                parameters.SetDateColumn(string.Empty);
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115384587));
                parameters.SetCompanyIdColumn(string.Empty);
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115384785));
                parameters.SetJobColumn(string.Empty);
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384739));
                parameters.SetActivityColumn(string.Empty);
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115381796));
                parameters.SetDescriptionColumn(string.Empty);
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115381816));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;

            case SearchCriteria.TextEditor:
                parameters.SetModule(module);
                parameters.SetLinked(false);
                parameters.SetDateColumn(string.Empty);
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115384605));
                parameters.SetCompanyIdColumn(string.Empty);
                parameters.SetCompanyNumberColumn(string.Empty);
                parameters.SetJobColumn(string.Empty);
                parameters.SetCentreColumn(string.Empty);
                parameters.SetActivityColumn(string.Empty);
                parameters.SetCompanyNameColumn(string.Empty);
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115386391));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115384370));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;

            // The only linked module with its own date, document, number, description and key
            // columns.
            case SearchCriteria.WorkPlan:
                parameters.SetModule(module);
                parameters.SetLinked(true);
                parameters.SetDateColumn(ResourceStrings.LoadString(-2115384593));
                parameters.SetDocumentColumn(ResourceStrings.LoadString(-2115373797));
                parameters.SetCompanyIdColumn(ResourceStrings.LoadString(-2115384731));
                parameters.SetCompanyNumberColumn(ResourceStrings.LoadString(-2115373814));
                parameters.SetJobColumn(ResourceStrings.LoadString(-2115384398));
                parameters.SetCentreColumn(ResourceStrings.LoadString(-2115384416));
                parameters.SetActivityColumn(ResourceStrings.LoadString(-2115384368));
                parameters.SetCompanyNameColumn(ResourceStrings.LoadString(-2115384354));
                parameters.SetDescriptionColumn(ResourceStrings.LoadString(-2115373768));
                parameters.SetKeyColumn(ResourceStrings.LoadString(-2115373785));
                parameters.SetFilterColumn(string.Empty);
                parameters.SetFilterValue(string.Empty);
                parameters.SetIndexName(string.Empty);
                break;
        }
    }


    /// <summary>
    /// Open company and link tables.
    /// </summary>
    private bool OpenLinkTables()
    {
        // Opens companyTable and, when ReadXmlLinks is set, linksTable and protocolTable, each
        // with its index. Returns false after showing an error on the first failure.
        bool result = false;

        // Closing first lets a repeated call start from no open tables.
        CloseLinkTables();

        string tableName = GetHost().Folders().DataFolder() + ResourceStrings.LoadString(-2115373740);
        companyTable = new BFTableClass();
        if (companyTable.Open(tableName) != 0)
        {
            GetHost().ShowError(string.Format(ResourceStrings.LoadString(-2115379883), tableName));
            companyTable = null;
            return result;
        }

        // On an index failure the table stays assigned, so the CloseLinkTables call in RunExport's
        // cleanup still closes it.
        if (companyTable.SetIndex(ResourceStrings.LoadString(-2115384370)) != 0)
        {
            GetHost().ShowError(string.Format(ResourceStrings.LoadString(-2115383285), tableName));
            return result;
        }

        // The link and protocol tables are needed only to resolve xml links; without ReadXmlLinks
        // they stay null and FindXmlLink is never called.
        if (preferences.ReadXmlLinks)
        {
            tableName = GetHost().Folders().DataFolder() + ResourceStrings.LoadString(-2115373755);
            linksTable = new BFTableClass();
            if (linksTable.Open(tableName) != 0)
            {
                GetHost().ShowError(string.Format(ResourceStrings.LoadString(-2115379883), tableName));
                linksTable = null;
                return result;
            }

            if (linksTable.SetIndex(ResourceStrings.LoadString(-2115373707)) != 0)
            {
                GetHost().ShowError(string.Format(ResourceStrings.LoadString(-2115383285), tableName));
                return result;
            }

            tableName = GetHost().Folders().SystemFolder() + ResourceStrings.LoadString(-2115373695);
            protocolTable = new BFTableClass();
            if (protocolTable.Open(tableName) != 0)
            {
                GetHost().ShowError(string.Format(ResourceStrings.LoadString(-2115379883), tableName));
                protocolTable = null;
                return result;
            }

            if (protocolTable.SetIndex(ResourceStrings.LoadString(-2115373683)) != 0)
            {
                GetHost().ShowError(string.Format(ResourceStrings.LoadString(-2115383285), tableName));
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
        // Close errors are swallowed so one failing table does not keep the others open, and each
        // field is set to null so a later call does nothing.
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
        // Same pattern as CloseLinkTables; OpenDataTable and ExportModule both rely on being able
        // to call it when no table is open.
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
        /// <summary>
        /// Module whose code and name go into the summary, item and link-table keys.
        /// </summary>
        private SearchCriteria module;
        /// <summary>
        /// True when a module is read per year folder for the date filter and its keys include the
        /// current folder.
        /// </summary>
        private bool linked;
        /// <summary>
        /// Empty when the module has no date, which turns off both the date summary and the
        /// date-range check.
        /// </summary>
        private string dateColumn;

        private string documentColumn;
        private string companyIdColumn;
        private string companyNumberColumn;
        private string jobColumn;
        private string centreColumn;

        private string activityColumn;
        private string companyNameColumn;
        private string descriptionColumn;
        /// <summary>
        /// Column whose value becomes the item key and the last part of the link-table search.
        /// </summary>
        private string keyColumn;
        /// <summary>
        /// Set together with filterValue and indexName only for the six modules sharing one table;
        /// ExportModule treats an empty filterColumn as reading every record.
        /// </summary>
        private string filterColumn;
        private string filterValue;
        private string indexName;
    }
}

/// <summary>
/// Accessors of the column settings.
/// </summary>
internal sealed partial class DocumentExporter
{
    private sealed partial class ExportParameters
    {
        /// <summary>
        /// Module.
        /// </summary>
        public SearchCriteria GetModule() { return module; }

        /// <summary>
        /// Set by SetParameters before each module is scanned. It selects the table that
        /// OpenDataTable opens and supplies the module code and name written to item rows.
        /// </summary>
        public void SetModule(SearchCriteria value) { module = value; }

        /// <summary>
        /// Tables of the module are kept per year folder.
        /// </summary>
        public bool IsLinked() { return linked; }

        /// <summary>
        /// When true and dates are filtered, ExportModule scans every year folder from the first
        /// date on. The item key and the XML link lookup then also include the current folder.
        /// </summary>
        public void SetLinked(bool value) { linked = value; }

        /// <summary>
        /// Date column.
        /// </summary>
        public string GetDateColumn() { return dateColumn; }

        /// <summary>
        /// An empty name turns off the date range check in IsInDateRange. The date summary then
        /// stays empty and the item date is DateTime.MinValue.
        /// </summary>
        public void SetDateColumn(string value) { dateColumn = value; }

        /// <summary>
        /// Document number column.
        /// </summary>
        public string GetDocumentColumn() { return documentColumn; }

        public void SetDocumentColumn(string value) { documentColumn = value; }

        /// <summary>
        /// Company ID column.
        /// </summary>
        public string GetCompanyIdColumn() { return companyIdColumn; }

        public void SetCompanyIdColumn(string value) { companyIdColumn = value; }

        /// <summary>
        /// Company number column.
        /// </summary>
        public string GetCompanyNumberColumn() { return companyNumberColumn; }

        public void SetCompanyNumberColumn(string value) { companyNumberColumn = value; }

        /// <summary>
        /// Job column.
        /// </summary>
        public string GetJobColumn() { return jobColumn; }

        public void SetJobColumn(string value) { jobColumn = value; }

        /// <summary>
        /// Centre column.
        /// </summary>
        public string GetCentreColumn() { return centreColumn; }

        public void SetCentreColumn(string value) { centreColumn = value; }

        /// <summary>
        /// Activity column.
        /// </summary>
        public string GetActivityColumn() { return activityColumn; }

        public void SetActivityColumn(string value) { activityColumn = value; }

        /// <summary>
        /// Company name column.
        /// </summary>
        public string GetCompanyNameColumn() { return companyNameColumn; }

        public void SetCompanyNameColumn(string value) { companyNameColumn = value; }

        /// <summary>
        /// Description column.
        /// </summary>
        public string GetDescriptionColumn() { return descriptionColumn; }

        public void SetDescriptionColumn(string value) { descriptionColumn = value; }

        /// <summary>
        /// Record key column.
        /// </summary>
        public string GetKeyColumn() { return keyColumn; }

        public void SetKeyColumn(string value) { keyColumn = value; }

        /// <summary>
        /// Filter column.
        /// </summary>
        public string GetFilterColumn() { return filterColumn; }

        /// <summary>
        /// An empty name makes ExportModule read the whole table from Top instead of seeking the
        /// filter value.
        /// </summary>
        public void SetFilterColumn(string value) { filterColumn = value; }

        /// <summary>
        /// Filter value.
        /// </summary>
        public string GetFilterValue() { return filterValue; }

        public void SetFilterValue(string value) { filterValue = value; }

        /// <summary>
        /// Index name.
        /// </summary>
        public string GetIndexName() { return indexName; }

        /// <summary>
        /// An empty name keeps the table's default order, because SetIndex is then not called.
        /// </summary>
        public void SetIndexName(string value) { indexName = value; }
    }
}

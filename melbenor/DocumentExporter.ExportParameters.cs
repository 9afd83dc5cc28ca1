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
        public SearchCriteria pu() { return module; }

        public void pu(SearchCriteria value) { module = value; }

        /// <summary>
        /// Tables of the module are kept per year folder.
        /// </summary>
        public bool aji() { return linked; }

        public void pu(bool value) { linked = value; }

        /// <summary>
        /// Date column.
        /// </summary>
        public string ajj() { return dateColumn; }

        public void pu(string value) { dateColumn = value; }

        /// <summary>
        /// Document number column.
        /// </summary>
        public string pv() { return documentColumn; }

        public void pv(string value) { documentColumn = value; }

        /// <summary>
        /// Company ID column.
        /// </summary>
        public string pw() { return companyIdColumn; }

        public void pw(string value) { companyIdColumn = value; }

        /// <summary>
        /// Company number column.
        /// </summary>
        public string px() { return companyNumberColumn; }

        public void px(string value) { companyNumberColumn = value; }

        /// <summary>
        /// Job column.
        /// </summary>
        public string py() { return jobColumn; }

        public void py(string value) { jobColumn = value; }

        /// <summary>
        /// Centre column.
        /// </summary>
        public string pz() { return centreColumn; }

        public void pz(string value) { centreColumn = value; }

        /// <summary>
        /// Activity column.
        /// </summary>
        public string qa() { return activityColumn; }

        public void qa(string value) { activityColumn = value; }

        /// <summary>
        /// Company name column.
        /// </summary>
        public string qb() { return companyNameColumn; }

        public void qb(string value) { companyNameColumn = value; }

        /// <summary>
        /// Description column.
        /// </summary>
        public string qc() { return descriptionColumn; }

        public void qc(string value) { descriptionColumn = value; }

        /// <summary>
        /// Record key column.
        /// </summary>
        public string qd() { return keyColumn; }

        public void qd(string value) { keyColumn = value; }

        /// <summary>
        /// Filter column.
        /// </summary>
        public string qe() { return filterColumn; }

        public void qe(string value) { filterColumn = value; }

        /// <summary>
        /// Filter value.
        /// </summary>
        public string qf() { return filterValue; }

        public void qf(string value) { filterValue = value; }

        /// <summary>
        /// Index name.
        /// </summary>
        public string qg() { return indexName; }

        public void qg(string value) { indexName = value; }
    }
}

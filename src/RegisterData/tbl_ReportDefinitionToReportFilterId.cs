namespace MediationPortal.RegisterData
{
    /// <summary>
    /// A row of tbl_ReportDefinitionToReportFilterId: a filter as one report uses it.
    /// </summary>
    public class tbl_ReportDefinitionToReportFilterId
    {
        public int ID { get; set; }
        public int ReportDefinitionID { get; set; }
        public int ReportFilterID { get; set; }
        public string StoredProcedureFilterName { get; set; }
        public string FilterType { get; set; }
        public int? FilterOrderNumber { get; set; }
        public string SpecificSQLStatement { get; set; }
        public bool IsHidden { get; set; }
        public string FilterDescription { get; set; }
    }
}

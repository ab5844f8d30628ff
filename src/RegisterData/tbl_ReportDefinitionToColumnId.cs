namespace MediationPortal.RegisterData
{
    /// <summary>
    /// A row of tbl_ReportDefinitionToColumnId: a column as one report uses it.
    /// </summary>
    public class tbl_ReportDefinitionToColumnId
    {
        public int ID { get; set; }
        public int ColumnID { get; set; }
        public int ReportDefinitionID { get; set; }
    }
}

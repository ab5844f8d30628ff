/*
 * Defines one report filter: its names and title, the parameter it feeds, and a lookup table named
 * together with its id and value columns.
 */
namespace MediationPortal.RegisterData
{
    /// <summary>
    /// A row of tbl_ReportFilters.
    /// </summary>
    public class tbl_ReportFilters
    {
        public int ReportFilterID { get; set; }
        public string FilterName { get; set; }
        public string FilterTitleName { get; set; }
        public string FilterParameterName { get; set; }
        public string TableName { get; set; }
        public string IdColumnName { get; set; }
        public string ValueColumnName { get; set; }
    }
}

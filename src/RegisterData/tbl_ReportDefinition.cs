/*
 * Entity for one report definition, naming the stored procedure and table it draws on; [Key] makes
 * ReportDefinitionID the primary key Entity Framework uses to track rows.
 */
using System.ComponentModel.DataAnnotations;

namespace MediationPortal.RegisterData
{
    /// <summary>
    /// A row of tbl_ReportDefinition.
    /// </summary>
    public class tbl_ReportDefinition
    {
        [Key]
        public int ReportDefinitionID { get; set; }
        public string ReferenceNumber { get; set; }
        public string ReportName { get; set; }
        public int ReportCategoryID { get; set; }
        public string PurposeDesc { get; set; }
        public int ReportTypeID { get; set; }
        public string StoredProcedureName { get; set; }
        public string ReportTableName { get; set; }
    }
}

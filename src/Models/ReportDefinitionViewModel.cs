namespace Reporting.Models {
    /// <summary>
    /// this is view model definition
    /// </summary>
    public class ReportDefinitionViewModel {
        /// <summary>
        /// Report Definition Identifier
        /// </summary>
        public int ReportDefinitionID { get; set; }
        /// <summary>
        /// Reference number
        /// </summary>
        public string ReferenceNumber { get; set; }
        /// <summary>
        /// Report Name
        /// </summary>
        public string ReportName { get; set; }
        /// <summary>
        /// Report Category identifier
        /// </summary>
        public int ReportCategoryID { get; set; }
        /// <summary>
        /// Description
        /// </summary>
        public string PurposeDesc { get; set; }
        /// <summary>
        /// Report Type
        /// </summary>
        public int ReportTypeID { get; set; }
        /// <summary>
        /// Stored Procedure Name
        /// </summary>
        public string StoredProcedureName { get; set; }
        /// <summary>
        /// Report Table Name
        /// </summary>
        public string ReportTableName { get; set; }
        /// <summary>
        /// the report parent
        /// </summary>
        public string ReportParentId { get; set; }
        /// <summary>
        /// Report Definition Name
        /// </summary>
        public string ReportDefinitionName { get; set; }

        /// <summary>
        /// Blank ctor
        /// </summary>
        public ReportDefinitionViewModel() {
        }

        /// <summary>
        /// Creates the view model for a report definition
        /// </summary>
        /// <param name="reportDefinitionId">Report Definition Identifier</param>
        public ReportDefinitionViewModel(int reportDefinitionId) {
            // Only the identifier is set here; the other properties keep their defaults (null or
            // 0) until something fills them.
            ReportDefinitionID = reportDefinitionId;
        }
    }
}

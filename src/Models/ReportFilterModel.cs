namespace Reporting.Models {
    /// <summary>
    /// Report Filter Model
    /// </summary>
    public class ReportFilterModel : BaseEntity {
        /// <summary>
        /// ReportFilter Identifier
        /// </summary>
        public int ReportFilterID { get; set; }
        /// <summary>
        /// ReportDefinitionToReportFilterId Identifier
        /// </summary>
        public int ReportDefinitionToReportFilterId { get; set; }
        /// <summary>
        /// FilterNameToDisplay
        /// </summary>
        public string FilterNameToDisplay { get; set; }
        /// <summary>
        /// DefaultFilterValue
        /// </summary>
        public string DefaultFilterValue { get; set; }
        /// <summary>
        /// FilterParameterName
        /// </summary>
        public string FilterParameterName { get; set; }
        /// <summary>
        /// StoredProcedureFilterName
        /// </summary>
        public string StoredProcedureFilterName { get; set; }
        /// <summary>
        /// FilterTypeName
        /// </summary>
        public string FilterTypeName { get; set; }
        /// <summary>
        /// TextUnderFilter
        /// </summary>
        public string TextUnderFilter { get; set; }
        /// <summary>
        /// IsNumericField
        /// </summary>
        public bool IsNumericField { get; set; }
        /// <summary>
        /// SpecificSQLStatement
        /// </summary>
        public string SpecificSQLStatement { get; set; }
        /// <summary>
        /// ReportTableName
        /// </summary>
        public string ReportTableName { get; set; }
        /// <summary>
        /// ClassPropertyName
        /// </summary>
        public string ClassPropertyName { get; set; }
        /// <summary>
        /// ColumnTitle
        /// </summary>
        public string ColumnTitle { get; set; }
    }
}

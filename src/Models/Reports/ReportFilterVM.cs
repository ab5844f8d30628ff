namespace Reporting.Models.Reports {
    /// <summary>
    /// Report Filter ViewModel
    /// </summary>
    public class ReportFilterVM {
        /// <summary>
        /// Identifier Filter
        /// </summary>
        public int ReportFilterID { get; set; }
        /// <summary>
        /// Report Definition Identifier
        /// </summary>
        public int ReportDefinitionId { get; set; }
        /// <summary>
        /// Report Definition To Report Filter Identifier
        /// </summary>
        public int ReportDefinitionToReportFilterId { get; set; }
        /// <summary>
        /// Filter Name
        /// </summary>
        public string FilterName { get; set; }
        /// <summary>
        /// Filter Title Name
        /// </summary>
        public string FilterTitleName { get; set; }
        /// <summary>
        /// Filter Parameter Name
        /// </summary>
        public string FilterParameterName { get; set; }
        /// <summary>
        /// Table Name
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// Table Column for Id
        /// </summary>
        public string IdColumnName { get; set; }
        /// <summary>
        /// Stored Procedure Filter Name
        /// </summary>
        public string StoredProcedureFilterName { get; set; }
        /// <summary>
        /// Type Name
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// Filter Type
        /// </summary>
        public string FilterType { get; set; }
        /// <summary>
        /// Filter Order Number
        /// </summary>
        public int? FilterOrderNumber { get; set; }
        /// <summary>
        /// Specific SQL Statement
        /// </summary>
        public string SpecificSQLStatement { get; set; }
        /// <summary>
        /// Is Hidden
        /// </summary>
        public bool IsHidden { get; set; }
        /// <summary>
        /// Param Name
        /// </summary>
        public string ParamName { get; set; }
        /// <summary>
        /// ParamID
        /// </summary>
        public int? ParamID { get; set; }
        /// <summary>
        /// ParamTypeName
        /// </summary>
        public string ParamTypeName { get; set; }
        /// <summary>
        /// ParamType
        /// </summary>
        public string ParamType { get; set; }
        /// <summary>
        /// Filter Status
        /// </summary>
        public int ReportFilterStatus { get; set; }
        /// <summary>
        /// Filter Status Message
        /// </summary>
        public string FilterStatusMessage { get; set; }
        /// <summary>
        /// Filter Description
        /// </summary>
        public string FilterDescription { get; set; }
    }
}

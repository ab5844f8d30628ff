namespace Reporting.Models.Reports {
    /// <summary>
    /// Report Column ViewModel
    /// </summary>
    public class ReportColumnVM {
        /// <summary>
        /// Column Identifier
        /// </summary>
        public int ColumnID { get; set; }
        /// <summary>
        /// Report Definition Identifier
        /// </summary>
        public int ReportDefinitionId { get; set; }
        /// <summary>
        /// Report Definition To Column Identifier
        /// </summary>
        public int ReportDefinitionToColumnId { get; set; }
        /// <summary>
        /// Name of Column
        /// </summary>
        public string ColumnName { get; set; }
        /// <summary>
        /// Class Property Name
        /// </summary>
        public string ClassPropertyName { get; set; }
        /// <summary>
        /// Type Name
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// Column Type
        /// </summary>
        public string ColumnType { get; set; }
        /// <summary>
        /// Column Order Number
        /// </summary>
        public int? ColumnOrderNumber { get; set; }
        /// <summary>
        /// Is Hidden
        /// </summary>
        public bool IsHidden { get; set; }
        /// <summary>
        /// Report Column Status ID
        /// </summary>
        public int ReportColumnStatus { get; set; }
        /// <summary>
        /// Column Status Message
        /// </summary>
        public string ColumnStatusMessage { get; set; }
        /// <summary>
        /// Column Description
        /// </summary>
        public string ColumnDescription { get; set; }
    }
}

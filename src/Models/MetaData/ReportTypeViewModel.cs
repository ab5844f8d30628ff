namespace Reporting.Models.MetaData {
    /// <summary>
    /// View Model for ReportType
    /// </summary>
    public class ReportTypeViewModel {
        /// <summary>
        /// Blank ctor
        /// </summary>
        public ReportTypeViewModel() {
        }
        /// <summary>
        /// the report type id
        /// </summary>
        public int ReportTypeID { get; set; }
        /// <summary>
        /// the report type name
        /// </summary>
        public string ReportTypeName { get; set; }
        /// <summary>
        /// the report type description
        /// </summary>
        public string ReportTypeDescription { get; set; }
    }
}

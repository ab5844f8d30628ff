using System.Collections.Generic;

namespace Reporting.Models.Reports {
    /// <summary>
    /// Report Params
    /// </summary>
    public class ReportParams {
        /// <summary>
        /// FilterParameterName
        /// </summary>
        public string FilterParameterName { get; set; }
        /// <summary>
        /// FilterValue
        /// </summary>
        public object FilterValue { get; set; }
        /// <summary>
        /// Collection of user filters with name and value
        /// </summary>
        public Dictionary<string, object> UserFilters { get; set; }
        /// <summary>
        /// Report Definition ID
        /// </summary>
        public int ReportDefinitionID { get; set; }
    }
}

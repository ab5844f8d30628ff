using System;

namespace Reporting.Models {
    /// <summary>
    /// Dropdown Model
    /// </summary>
    public class ReportDropdownModel {
        /// <summary>
        /// Description used for dropdown value
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Guid mapping for item
        /// </summary>
        public Guid Value { get; set; }
    }
}

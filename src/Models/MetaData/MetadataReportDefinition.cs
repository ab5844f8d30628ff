using System.ComponentModel.DataAnnotations;

namespace Reporting.Models.MetaData {
    /// <summary>
    /// Report Definition MetaData
    /// </summary>
    public class MetadataReportDefinition : BaseEntity {
        /// <summary>
        /// the identifier
        /// </summary>
        public int ReportDefintionId { get; set; }
        /// <summary>
        /// reference number
        /// </summary>
        public string ReferenceNumber { get; set; }
        /// <summary>
        /// Report Name
        /// </summary>
        [Required]
        public string ReportName { get; set; }
        /// <summary>
        /// Description
        /// </summary>
        [DataType(DataType.MultilineText)]
        public string PurposeDesc { get; set; }

        /// <summary>
        /// report type
        /// </summary>
        [Required]
        [UIHint("ReportTypesDropdown")]
        public ReportTypeViewModel ReportType { get; set; }
        /// <summary>
        /// Report category
        /// </summary>
        [Required]
        [UIHint("ReportCategoryDropdown")]
        public MetadataReportCategory ReportCategory { get; set; }
    }
}

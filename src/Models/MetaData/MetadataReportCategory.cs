using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Reporting.Models.MetaData {
    /// <summary>
    /// The Report Category
    /// </summary>
    public class MetadataReportCategory : BaseEntity {
        /// <summary>
        /// the report category id
        /// </summary>
        public int? ReportCategoryId { get; set; }
        /// <summary>
        /// report category description
        /// </summary>
        [Required]
        public string ReportCategoryDescription { get; set; }
        /// <summary>
        /// parent category
        /// </summary>
        public int? ParentCategoryId { get; set; }
        /// <summary>
        /// the parent
        /// </summary>
        [UIHint("ReportCategoryDropdown")]
        public MetadataReportCategory Parent { get; set; }
    }
}

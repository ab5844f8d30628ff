using Reporting.Models;
using Reporting.Models.Reports;
using System.Collections.Generic;

namespace Reporting.Services
{

    /// <summary>
    /// Admin view model of a report definition. Mapping it to tbl_ReportDefinition copies the
    /// reference number, name, purpose, stored procedure and table name, and sets category and type
    /// to 1.
    /// </summary>
    public class ReportDefinitionVM
    {

        // Gets or Sets the Unique identifier of the Report Definition
        public int ReportDefinitionID { get; set; }

        // Gets or Sets the reference number/code of the Report Definition
        public string ReferenceNumber { get; set; }

        // Gets or Sets the name of the Report Definition
        public string ReportName { get; set; }

        // Gets or Sets the category id of the Report Definition
        public int ReportCategoryID { get; set; }

        // Gets or Sets the description of the Report Definition
        public string PurposeDesc { get; set; }

        // Gets or Sets the type id of the Report Definition
        public int ReportTypeID { get; set; }

        // Gets or Sets the stored procedure name of the Report Definition
        public string StoredProcedureName { get; set; }

        // Gets or Sets the table name for the Report Definition
        public string ReportTableName { get; set; }


        /// <summary>
        /// Filled from PurposeDesc by GetAddInformationForReport.
        /// </summary>
        public string ReportDescription { get; set; }

        public string ReportParentId { get; set; }

        public string ReportDefinitionName { get; set; }

        /// <summary>
        /// When filled by GetAddInformationForReport, column items carry only name and description,
        /// and filter items only title and description.
        /// </summary>
        public virtual ICollection<ReportColumnVM> ReportColumns { get; set; }

        public virtual ICollection<ReportFilterVM> ReportFilters { get; set; }

        public virtual ICollection<AspNetUserModel> ReportUsers { get; set; }


    }

}

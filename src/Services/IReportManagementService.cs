using System.Collections.Generic;
using Reporting.Models;
using Reporting.Repositories;
using Reporting.Models.Reports;

namespace Reporting.Services {
    /// <summary>
    /// Report Measures Management Service
    /// </summary>
    public interface IReportManagementService {
        /// <summary>
        /// Gets all additional information needed for specific report
        /// </summary>
        /// <param name="reportID">Report Identifier</param>
        /// <returns>The collection of data rows with specific data type</returns>
        ReportDefinitionVM GetAddInformationForReport(int reportID);
        /// <summary>
        /// Get report filter data for dropdown
        /// </summary>
        /// <param name="reportDefinitionToReportFilterId">id of the report's link row to the filter</param>
        /// <return>a collection filter</return>
        List<ReportDropdownModel> GetDropdownFilterValues(int reportDefinitionToReportFilterId);
    }
}

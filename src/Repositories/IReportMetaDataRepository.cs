using Reporting.Models;
using Dapper;
using System.Collections.Generic;

namespace Reporting.Repositories {
    /// <summary>
    /// Interface for report MetaData
    /// </summary>
    public interface IReportMetaDataRepository {
        /// <summary>
        /// Gets a report filters by report identifier
        /// </summary>
        /// <param name="parameters">Dynamic Parameters</param>
        /// <returns>Report Filters</returns>
        IEnumerable<ReportFilterModel> GetReportFilters(DynamicParameters parameters);
        /// <summary>
        /// Get the Report Column MetaData for a specific report
        /// </summary>
        /// <param name="parameters">Dynamic Parameters</param>
        /// <returns>Report Columns</returns>
        IEnumerable<ReportColumnMetaData> GetReportColumnsMetaData(DynamicParameters parameters);
        /// <summary>
        /// Get report definition properties
        /// </summary>
        /// <param name="parameters">Dynamic Parameters</param>
        /// <returns><see cref="ReportDefinitionViewModel"/></returns>
        ReportDefinitionViewModel GetReportDefinitionProperties(DynamicParameters parameters);
    }
}

using System.Collections.Generic;
using System.Data;
using Dapper;

namespace Reporting.Repositories {
    /// <summary>
    /// Report Measures
    /// </summary>
    public interface IReportsRepository {
        /// <summary>
        /// Report Data
        /// </summary>
        /// <param name="storedProcedureName">Name Stored Procedure</param>
        /// <param name="reportFilters">the filters as dynamic params</param>
        /// <returns>a collection of data rows</returns>
        IEnumerable<IDataRecord> GetReportData(string storedProcedureName, DynamicParameters reportFilters);
    }
}

/*
 * Reads report details for management screens: a report's name, description, column list and
 * filter list, and the values for a dropdown filter. The dropdown values come from SQL text stored
 * per filter link, which is read first and then executed. Dapper queries go through the connection
 * factory, while the report name lookup uses the entity context inherited from BaseService.
 */
using Dapper;
using MediationPortal.RegisterData.Factories;
using Reporting.Models;
using Reporting.Models.Reports;
using System.Collections.Generic;
using System.Linq;

namespace Reporting.Services
{
    public class ReportManagementService : BaseService, IReportManagementService
    {
        private IConnectionFactory _connectionFactory;

        /// <summary>
        /// The parameterless base constructor runs first, so the shared maps and the default entity
        /// contexts are set up before the factory is assigned.
        /// </summary>
        public ReportManagementService()
        {
            _connectionFactory = new ConnectionFactory();
        }

        public ReportManagementService(IConnectionFactory connectionFactory)
        {
            this._connectionFactory = connectionFactory;
        }


        // Get the additional information (columns and filters) for a given report
        public ReportDefinitionVM GetAddInformationForReport(int reportID)
        {
            var reportInformationVm = new ReportDefinitionVM();
            // Find returns null for an unknown id, and the next line then throws
            // NullReferenceException.
            var rep = db.tbl_ReportDefinition.Find(reportID);
            reportInformationVm.ReportName = rep.ReportName;
            reportInformationVm.ReportDescription = rep.PurposeDesc;
            reportInformationVm.ReportDefinitionID = reportID;

            using (var connection = _connectionFactory.GetConnection)
            {
                var parameters = new DynamicParameters();
                // The same parameter object feeds both queries below, which both filter on
                // @reportID.
                parameters.Add("@reportID", reportID);
                // Only ColumnName and ColumnDescription are selected, so the other properties of
                // each ReportColumnVM keep their defaults.
                reportInformationVm.ReportColumns = connection.Query<ReportColumnVM>(@"SELECT rdc.ColumnName, rd2c.ColumnDescription FROM tbl_ReportDefinition r
                                                                                   JOIN  tbl_ReportDefinitionToColumnId rd2c on rd2c.ReportDefinitionID =r.ReportDefinitionID
                                                                                   JOIN tbl_ReportDefinitionColumns rdc on rdc.ID = rd2c.ColumnID
                                                                                   WHERE r.ReportDefinitionID = @reportID", parameters).ToList();

                // Unlike the metadata repository, this query does not filter on IsHidden, so
                // hidden filters are listed as well. Only the title and the description are
                // filled.
                reportInformationVm.ReportFilters = connection.Query<ReportFilterVM>(@"SELECT rf.FilterTitleName, rd2f.FilterDescription FROM tbl_ReportDefinition r
                                                                                   JOIN tbl_ReportDefinitionToReportFilterId rd2f on rd2f.ReportDefinitionID = r.ReportDefinitionID
                                                                                   JOIN tbl_ReportFilters rf on rd2f.ReportFilterID = rf.ReportFilterID
                                                                                   WHERE r.ReportDefinitionID = @reportID", parameters).ToList();

                return reportInformationVm;
            }
        }

        /// <summary>
        /// Takes the id of a report-definition-to-filter link row, not a filter id.
        /// </summary>
        public List<ReportDropdownModel> GetDropdownFilterValues(int reportDefinitionToReportFilterId)
        {
            using (var connection = _connectionFactory.GetConnection)
            {
                // The id is formatted straight into the SQL text. FirstOrDefault yields the stored
                // statement, or null when no link row has that id.
                var command = connection.Query<string>(string.Format("SELECT SpecificSQLStatement FROM tbl_ReportDefinitionToReportFilterId WHERE ID = {0}", reportDefinitionToReportFilterId)).FirstOrDefault();

                // Runs the stored statement on the same open connection, and Dapper maps its
                // result columns to ReportDropdownModel properties by name.
                return connection.Query<ReportDropdownModel>(command).ToList();
            }
        }

    }

}

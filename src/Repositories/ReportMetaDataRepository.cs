/*
 * Reads the metadata that drives one report run from the definition tables: its visible filters,
 * its non-hidden columns and its core properties. All three queries read the id from the same
 * @ReportDefinitionID parameter, so one DynamicParameters instance carrying that name can be
 * passed to each method in turn. Each call opens and disposes its own connection, and Dapper's
 * default buffering fills the results before the connection closes.
 */
using Dapper;
using MediationPortal.RegisterData.Factories;
using Reporting.Models;
using System.Collections.Generic;
using System.Linq;

namespace Reporting.Repositories
{
    public class ReportMetaDataRepository : IReportMetaDataRepository
    {
        IConnectionFactory _connectionFactory;

        public ReportMetaDataRepository()
        {
            _connectionFactory = new ConnectionFactory();
        }

        /// <summary>
        /// Lets a caller supply the connection factory instead of the default one built by the
        /// parameterless constructor.
        /// </summary>
        public ReportMetaDataRepository(IConnectionFactory connectionFactory)
        {
            this._connectionFactory = connectionFactory;
        }

        public IEnumerable<ReportFilterModel> GetReportFilters(DynamicParameters parameters)
        {
            using (var connection = _connectionFactory.GetConnection)
            {
                // Only filter links with IsHidden = 0 are returned, sorted by FilterOrderNumber,
                // so the list order is the display order. StoredProcedureFilterName is selected
                // twice under the same name, and both copies carry the same value. It is the key
                // that user-supplied filter values are matched against, and it becomes the stored
                // procedure parameter name.
                return connection.Query<ReportFilterModel>(@"SELECT
                                                                        rf.ReportFilterID,
                                                                        rf.FilterTitleName AS FilterNameToDisplay,
                                                                        rdtrf.StoredProcedureFilterName, 
                                                                        rdtrf.DefaultFilterValue AS DefaultFilterValue, 
                                                                        rf.FilterParameterName AS FilterParameterName,
                                                                        rdtrf.StoredProcedureFilterName AS StoredProcedureFilterName, 
                                                                        rdtrf.FilterType AS FilterTypeName,
                                                                        rdtrf.TextUnderFilter AS TextUnderFilter, 
                                                                        rdtrf.IsNumericField AS IsNumericField, 
                                                                        rdtrf.SpecificSQLStatement AS SpecificSQLStatement,
                                                                        rdtrf.ID AS ReportDefinitionToReportFilterId

                                                                        
                                                                        FROM tbl_ReportFilters rf
                                                                        JOIN tbl_ReportDefinitionToReportFilterId rdtrf ON rf.ReportFilterID = rdtrf.ReportFilterID
                                                                        WHERE rdtrf.ReportDefinitionID = @ReportDefinitionID AND rdtrf.IsHidden = 0 
                                                                        ORDER BY rdtrf.FilterOrderNumber", parameters);
            }
        }

        public IEnumerable<ReportColumnMetaData> GetReportColumnsMetaData(DynamicParameters parameters)
        {
            using (var connection = _connectionFactory.GetConnection)
            {
                // IsVisible is the constant 1, so every returned column counts as visible. Hidden
                // columns are filtered out by the query instead. Under SQL comparison rules, a row
                // whose Hidden is NULL also fails Hidden != 1 and is excluded. ColumnName fills
                // both the column title, through the ColumnName alias property, and
                // TitleToDisplay. There is no ORDER BY, so callers must sort by ColumnOrderNumber
                // themselves.
                return connection.Query<ReportColumnMetaData>(@"SELECT 
                                                                          rdc.[ID],
                                                                          rd2c.ReportDefinitionID,
                                                                          rdc.[ColumnName],
                                                                          rdc.[ColumnOrderNumber],                                                                          
                                                                          rdc.[Type] AS [TypeName],
                                                                          [IsVisible] = 1,
                                                                          rdc.[ClassPropertyName],
                                                                          rdc.ColumnName AS TitleToDisplay
                                                                          FROM tbl_ReportDefinitionColumns rdc
                                                                          JOIN tbl_ReportDefinitionToColumnId rd2c ON rd2c.ColumnID = rdc.ID
                                                                          WHERE rd2c.ReportDefinitionID = @ReportDefinitionID AND rdc.Hidden!=1", parameters);
            }
        }

        public ReportDefinitionViewModel GetReportDefinitionProperties(DynamicParameters parameters)
        {
            using (var connection = _connectionFactory.GetConnection)
            {
                // FirstOrDefault returns null when no definition has that id. ReportDefinitionName
                // is built by joining the reference number and the name with an underscore, for
                // example "R01" and "Sales" give "R01_Sales". StoredProcedureName is the procedure
                // that ReportsRepository later runs.
                return connection.Query<ReportDefinitionViewModel>(@"SELECT 
                                                                            ReportDefinitionID AS ReportDefinitonId, +
                                                                            ReferenceNumber + '_' + ReportName  AS ReportDefinitionName,
                                                                            StoredProcedureName,
                                                                            ReportName
                                                                        FROM tbl_ReportDefinition
                                                                        WHERE ReportDefinitionID = @ReportDefinitionID", parameters).FirstOrDefault();
            }
        }

    }
}

using Dapper;
using MediationPortal.RegisterData.Factories;
using Reporting.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace Reporting.Models
{
    /// <summary>
    /// Loads a report's metadata on construction and turns the user's filter values into typed
    /// stored procedure parameters. GetReportData then runs the procedure and returns headers and
    /// rows keyed by ClassPropertyName.
    /// </summary>
    public class ReportBase
    {
        public Dapper.DynamicParameters StoredProcedureParametersWithValues;
        public IEnumerable<ReportFilterModel> ReportFilters;
        public IEnumerable<ReportColumnMetaData> ReportColumnsMetaData;
        public DataTable ReportDataTable;
        private readonly IReportsRepository _reportsRepository;
        private readonly IReportMetaDataRepository _reportMetaDataRepository;
        private readonly IConnectionFactory _connectionFactory;

        public ReportContentClass ReportContent { get; set; }
        public ReportDefinitionViewModel ReportDefinitionProperties { get; set; }
        public string PurposeDesc { get; set; }

        public class ReportContentClass
        {
            public List<object> ReportHeaders { get; set; }
            public List<Dictionary<string, object>> ReportRows { get; set; }
        }
        /// <summary>
        /// Construction makes three metadata queries. If userFilters is null, no parameter object
        /// is built and the procedure runs without parameters.
        /// </summary>
        public ReportBase(int reportDefinitionId, Dictionary<string, object> userFilters)
        {
            _connectionFactory = new ConnectionFactory();      // Create a DB connection factory
            ReportDefinitionProperties = new ReportDefinitionViewModel(reportDefinitionId);  // Get the report definition properties only
            _reportsRepository = new ReportsRepository(_connectionFactory);
            _reportMetaDataRepository = new ReportMetaDataRepository();

            // Prepare the input parameter @ReportDefinitionID
            // That will pull the Report Definitions etc.
            var parameters = new Dapper.DynamicParameters();
            // This takes the ID from the placeholder view model, before GetReportDefinitionProperties
            // below replaces it with the database copy.
            parameters.Add("@ReportDefinitionID", ReportDefinitionProperties.ReportDefinitionID);

            // Filters must load before the parameters are built, since each user value is matched
            // against them.
            ReportFilters = _reportMetaDataRepository.GetReportFilters(parameters);
            ReportColumnsMetaData = GetReportColumnsMetaData(parameters);
            // Null when no definition has this ID, and GetReportData then fails.
            ReportDefinitionProperties = _reportMetaDataRepository.GetReportDefinitionProperties(parameters);

            if (userFilters != null)
            {
                StoredProcedureParametersWithValues = GetStoredProcedureParametersWithValues(userFilters);
            }

            ReportDataTable = GetBasicReportDataTable();
        }
        /// <summary>
        /// Create a DynamicParameters object which contains parameters and their values to be passed to the report class instance.
        /// </summary>
        /// <param name="userFilters"></param>
        /// <returns></returns>
        private Dapper.DynamicParameters GetStoredProcedureParametersWithValues(Dictionary<string, object> userFilters)
        {
            Dapper.DynamicParameters parameters = new Dapper.DynamicParameters();

            // Keys are matched case-sensitively against StoredProcedureFilterName. Keys with no
            // visible filter are dropped. Filters the user leaves out are not sent, so the
            // procedure's own defaults apply. Null or empty values are sent as an explicit NULL.
            foreach (KeyValuePair<string, object> filter in userFilters)
            {
                // Get the Properties of the objet
                var reportDefinitionFilter = ReportFilters.Where(x => x.StoredProcedureFilterName == filter.Key).FirstOrDefault();
                if (reportDefinitionFilter != null)
                {
                    if (filter.Value != null && !string.IsNullOrEmpty(filter.Value.ToString()))
                    {
                        // Map Type of Filter value
                        if (reportDefinitionFilter.FilterTypeName == "System.DateTime")
                        {
                            DateTime d;
                            // TryParse uses the current thread culture, so the day and month order
                            // of the input depends on it.
                            if (DateTime.TryParse(filter.Value.ToString(), out d))
                            {
                                parameters.Add(reportDefinitionFilter.StoredProcedureFilterName, d);
                            }
                            else
                            {
                                parameters.Add(reportDefinitionFilter.StoredProcedureFilterName, filter.Value);  // Can't parse the value as DateTime type so it gets passed as is!
                            }
                        }
                        else
                        {
                            parameters.Add(reportDefinitionFilter.StoredProcedureFilterName, filter.Value);
                        }
                    }
                    else
                    {
                        parameters.Add(reportDefinitionFilter.StoredProcedureFilterName, (object)null);  // No matter what we just pass this with null to the SQL server
                    }
                }
            }

            return parameters;
        }

        /// <summary>
        /// Builds an empty DataTable with one column per column definition. A column that cannot be
        /// added, for example because GetType returned null for its type name, is skipped and the
        /// rest are kept.
        /// </summary>
        private DataTable GetBasicReportDataTable()
        {
            DataTable table = new DataTable();

            foreach (ReportColumnMetaData columnMetaData in ReportColumnsMetaData)
            {
                try
                {
                    DataColumn column = new DataColumn();

                    column.ColumnName = columnMetaData.ColumnTitle;
                    column.DataType = Type.GetType(columnMetaData.TypeName);
                    table.Columns.Add(column);
                }
                catch (Exception)
                {
                }
            }
            return table;
        }
        /// <summary>
        /// Gets the data from the stored procedure as report headers and rows
        /// </summary>
        /// <returns></returns>
        public ReportContentClass GetReportData()
        {
            // Each call starts from empty content and runs the stored procedure again.
            ReportContent = new ReportContentClass
            {
                ReportHeaders = new List<object>(),
                ReportRows = new List<Dictionary<string, object>>()
            };

            // Headers cover the visible column definitions in ColumnOrderNumber order, the columns
            // each row holds. Key is the name used in every row dictionary.
            foreach (var reportColumn in ReportColumnsMetaData)
            {
                if (reportColumn.IsVisible)
                {
                    ReportContent.ReportHeaders.Add(new { Title = reportColumn.TitleToDisplay, Key = reportColumn.ClassPropertyName });
                }
            }

            List<string> notMappedHeaders = new List<string>();
            var resultSet = _reportsRepository.GetReportData(ReportDefinitionProperties.StoredProcedureName, StoredProcedureParametersWithValues);
            // A column's ordinal is looked up on the first row and reused, since all rows of one
            // result set share a layout.
            Dictionary<string, int> headerOrdinals = new Dictionary<string, int>();
            // Enumerating here runs the procedure; the connection stays open until the loop ends.
            foreach (var result in resultSet)
            {
                // Create a Dictionary
                var d = new Dictionary<string, object>();
                // Foreach column (header) in the report definition get the correct value and map it to d (Dictionary)
                foreach (ReportColumnMetaData reportColumnMetadata in ReportColumnsMetaData)
                {
                    if (reportColumnMetadata.IsVisible)
                    {
                        try
                        {
                            int ordinalId;
                            // When GetOrdinal throws because the procedure did not return that
                            // column, nothing is cached. The lookup is retried on every row and
                            // the key gets an empty string in every row.
                            if (headerOrdinals.ContainsKey(reportColumnMetadata.ClassPropertyName))
                            {
                                ordinalId = headerOrdinals[reportColumnMetadata.ClassPropertyName];
                            }
                            else
                            {
                                ordinalId = result.GetOrdinal(reportColumnMetadata.ClassPropertyName);
                                headerOrdinals.Add(reportColumnMetadata.ClassPropertyName, ordinalId);
                            }
                            if (!result.IsDBNull(ordinalId))
                            {
                                object columnValue = result.GetValue(ordinalId);
                                d.Add(reportColumnMetadata.ClassPropertyName, columnValue);
                            }
                            else
                            {
                                // A database NULL becomes an empty string, so a column that maps
                                // has its key in every row.
                                d.Add(reportColumnMetadata.ClassPropertyName, string.Empty);
                            }
                        }
                        catch (Exception)
                        {
                            // If two columns share a ClassPropertyName, the second Add throws and
                            // lands here, and the row keeps the first value. A column that could not
                            // be read is kept empty, so the row's cells stay under their headers.
                            d.TryAdd(reportColumnMetadata.ClassPropertyName, string.Empty);
                            var message = "Column " + reportColumnMetadata.ColumnTitle + " could not be mapped in report def id: " + reportColumnMetadata.ReportDefinitionID.ToString();
                            if (!notMappedHeaders.Contains(message))
                            {
                                notMappedHeaders.Add(message);
                            }
                        }
                    }
                }
                ReportContent.ReportRows.Add(d);
            }
            return ReportContent;
        }
        public IEnumerable<ReportColumnMetaData> GetReportColumnsMetaData(Dapper.DynamicParameters parameters)
        {
            // ToList materialises the sorted list, so the repeated loops over it do not query
            // again.
            return _reportMetaDataRepository.GetReportColumnsMetaData(parameters).OrderBy(x => x.ColumnOrderNumber).ToList();
        }
    }
}

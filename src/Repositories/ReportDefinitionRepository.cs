/*
 * Loads every report definition together with its category and its type. It runs one joined query
 * and lets Dapper split each row into three objects, then joins them back together. The
 * parameterless constructor builds its own connection factory, and the other takes one from the
 * caller.
 */
using Dapper;
using MediationPortal.RegisterData.Factories;
using Reporting.Models.MetaData;
using System.Collections.Generic;
using System.Linq;

namespace Reporting.Repositories
{
    public class ReportDefinitionRepository
    {
        IConnectionFactory _connectionFactory;

        public ReportDefinitionRepository()
        {
            _connectionFactory = new ConnectionFactory();
        }

        public ReportDefinitionRepository(IConnectionFactory connectionFactory)
        {
            this._connectionFactory = connectionFactory;
        }

        public IEnumerable<MetadataReportDefinition> GetAllReportDefinitions()
        {
            using (var connection = _connectionFactory.GetConnection)
            {
                // The column order drives the split: definition columns come first, category
                // columns start at ReportCategoryId, and type columns start at ReportTypeID. Inner
                // joins leave out any definition whose category or type row is missing.
                string sql = @"SELECT 
                                     repdef.ReportName,
                                     repdef.ReferenceNumber,
                                     repdef.PurposeDesc,
                                     repdef.ReportDefinitionID as ReportDefintionId,
                                     repcat.ReportCategoryID as ReportCategoryId,
                                     repcat.ReportCategoryDescription,
                                     repty.ReportTypeID,
                                     repty.ReportTypeName,
                                     repty.ReportTypeDescription
                               FROM  tbl_ReportDefinition repdef
                               JOIN tbl_ReportCategory repcat ON repcat.ReportCategoryId = repdef.ReportCategoryId
                               JOIN tbl_ReportType repty ON repty.ReportTypeID = repdef.ReportTypeID";

                // For each row, the lambda attaches the category and the type to the definition
                // and returns it, giving one definition per joined row. Dapper buffers by default,
                // so every row is read before the using block disposes the connection.
                return connection.Query<MetadataReportDefinition, MetadataReportCategory, ReportTypeViewModel, MetadataReportDefinition>(sql, (repdef, repcat, repty) =>
                 {
                     repdef.ReportCategory = repcat;
                     repdef.ReportType = repty;
                     return repdef;
                 },splitOn: (@"ReportCategoryId, ReportTypeID")
            ).AsEnumerable();
            }
        }


    }
}

/*
 * Runs a report's stored procedure and streams its result rows to the caller one at a time.
 * Because the method is an iterator, nothing runs until enumeration starts. The connection and
 * reader then stay open until enumeration finishes or the enumerator is disposed.
 */
using Dapper;
using MediationPortal.RegisterData;
using MediationPortal.RegisterData.Factories;
using System.Collections.Generic;
using System.Data;

namespace Reporting.Repositories
{
    public class ReportsRepository : IReportsRepository
    {
        IConnectionFactory _connectionFactory;

        public ReportsRepository()
        {
            _connectionFactory = new ConnectionFactory();
        }

        public ReportsRepository(IConnectionFactory connectionFactory)
        {
            this._connectionFactory = connectionFactory;
        }

        /// <summary>
        /// Every yielded item is the same live reader positioned on the current row, so its values
        /// must be read before moving to the next row. A caller that stores the records and reads
        /// them later gets the reader's state, not the rows it saw.
        /// </summary>
        public IEnumerable<IDataRecord> GetReportData(string storedProcedureName, DynamicParameters storedProcedureParameters)
        {
            using (var connection = _connectionFactory.GetConnection)
            {
                // The command runs as a stored procedure with a 180-second timeout. The parameters
                // may be null when a report has no filter values.
                using(var storedProcedureResultReader = connection.ExecuteReader(storedProcedureName, storedProcedureParameters, commandTimeout: 180, commandType: CommandType.StoredProcedure))
                {
                    while (storedProcedureResultReader.Read())
                    {
                        yield return storedProcedureResultReader;
                    }
                }
            }
        }

    }
}

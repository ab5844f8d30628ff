using System;
using System.Data;
using Stubs.SqlServer;

namespace MediationPortal.RegisterData.Factories
{
    /// <summary>
    /// Connections to the portal's database. The connection string comes from the environment
    /// variable REPORTING_CONNECTION_STRING, else the local database that stubs/start-mariadb.sh
    /// creates.
    /// </summary>
    public class ConnectionFactory : IConnectionFactory
    {
        internal static string ConnectionString =>
            Environment.GetEnvironmentVariable("REPORTING_CONNECTION_STRING")
            ?? "Server=localhost;Port=3306;Database=MediationPortal;User ID=reporting;Password=reporting";

        public IDbConnection GetConnection => new TSqlOnMariaDbConnection(ConnectionString);
    }
}

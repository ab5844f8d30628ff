/*
 * Entity Framework context over the report definition table; OnConfiguring uses
 * ConnectionFactory's connection string with the MySQL provider pinned to MariaDB 10.11, so each
 * context reaches the same database.
 */
using MediationPortal.RegisterData.Factories;
using Microsoft.EntityFrameworkCore;

namespace MediationPortal.RegisterData
{
    /// <summary>
    /// Entity Framework context on the portal's database.
    /// </summary>
    public class MediationPortalEntities : DbContext
    {
        public DbSet<tbl_ReportDefinition> tbl_ReportDefinition { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseMySql(ConnectionFactory.ConnectionString, new MariaDbServerVersion(new System.Version(10, 11)));
        }
    }
}

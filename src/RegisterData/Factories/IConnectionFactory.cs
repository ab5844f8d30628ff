using System.Data;

namespace MediationPortal.RegisterData.Factories
{
    /// <summary>
    /// Hands out connections to the portal's database.
    /// </summary>
    public interface IConnectionFactory
    {
        /// <summary>
        /// A new, closed connection; the caller disposes it.
        /// </summary>
        IDbConnection GetConnection { get; }
    }
}

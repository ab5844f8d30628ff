namespace Reporting.Models
{
    /// <summary>
    /// Common base of the report metadata models.
    /// </summary>
    public abstract class BaseEntity
    {
    }
}

namespace MediationPortal.RegisterData
{
    /// <summary>
    /// The context the portal uses for logged changes; here the same context.
    /// </summary>
    public class MediationPortalEntitiesLoggable : MediationPortalEntities
    {
    }
}

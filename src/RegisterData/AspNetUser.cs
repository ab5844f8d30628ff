/*
 * Plain data holder for a portal user's identifier, names, login and contact details, with no
 * behavior of its own.
 */
namespace MediationPortal.RegisterData
{
    /// <summary>
    /// A portal user.
    /// </summary>
    public class AspNetUser
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
    }
}

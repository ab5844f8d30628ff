/*
 * Holds a user's identity and contact fields as a flat model, filled either through its setters or
 * by copying them from an AspNetUser.
 */
using MediationPortal.RegisterData;

namespace Reporting.Models
{
    public class AspNetUserModel
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Neither constructor sets Role, so it stays null unless a caller assigns it afterwards.
        /// </summary>
        public string Role { get; set; }

        public AspNetUserModel()
        {

        }
        public AspNetUserModel(AspNetUser user) // This is a constructor for converting an AspNetUser object into a AspNetUserModel object
        {
            this.Id = user.Id;
            this.FirstName = user.FirstName;
            this.LastName = user.LastName;
            this.UserName = user.UserName;
            this.Email = user.Email;
            this.PhoneNumber = user.PhoneNumber;
        }
    }
}

/*
 * Holds the contact details found for a username and whether domain login is enabled for it.
 */
namespace LanvoBex.Mobile.Data.Models.User
{
    public class CheckUsernameResultDto
    {
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string Username { get; set; }
        public bool IsEnableDomainLogin { get; set; }
    }
}

/*
 * Result of a user-existence check: IsExist flag plus a Message.
 */
namespace LanvoBex.Mobile.Data.Models.Account
{
    public class CheckUserExistsDto
    {
        public string Message { get; set; }

        public bool IsExist { get; set; }
    }
}

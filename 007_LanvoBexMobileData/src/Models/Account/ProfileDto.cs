namespace LanvoBex.Mobile.Data.Models.Account
{
    public class ProfileDto
    {
    }
}

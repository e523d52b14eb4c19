namespace LanvoBex.Mobile.Data.Models.Common
{
    public class IdNameDto
    {
    }
}

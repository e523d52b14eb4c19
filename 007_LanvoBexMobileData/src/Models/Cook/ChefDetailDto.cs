namespace LanvoBex.Mobile.Data.Models.Cook
{
    public class ChefDetailDto
    {
    }
}

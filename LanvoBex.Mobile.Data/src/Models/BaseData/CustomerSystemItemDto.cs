namespace LanvoBex.Mobile.Data.Models.BaseData
{
    public class CustomerSystemItemDto
    {
    }
}

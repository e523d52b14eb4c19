namespace LanvoBex.Mobile.Data.Models.Bill
{
    public class FullGiftReqDto
    {
    }
}

namespace LanvoBex.Mobile.Data.Models.Kv.OriginalResult
{
    public class SaleInfoDto
    {
    }
}

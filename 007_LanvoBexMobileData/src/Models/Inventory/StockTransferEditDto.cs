namespace LanvoBex.Mobile.Data.Models.Inventory
{
    public class StockTransferEditDto
    {
    }
}

/*
 * Holds a remote and a local stock figure that can be set only through Create. Default builds a
 * new instance with both values at 0 on every access.
 */
namespace LanvoBex.Mobile.Data.Models.Product
{
    public class StockInfoDto
    {
        public decimal RemoteStock { get; private set; }
        public decimal LocalStock { get; private set; }

        public static StockInfoDto Default { get => new StockInfoDto(); }

        public static StockInfoDto Create(decimal remote,decimal local)
        {
            return new StockInfoDto
            {
                RemoteStock = remote,
                LocalStock = local
            };
        }
    }
}

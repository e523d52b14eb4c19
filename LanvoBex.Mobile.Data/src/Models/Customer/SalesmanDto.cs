/*
 * Adds a free-text remark to the shared BaseLookUpDto lookup fields.
 */
namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class SalesmanDto : BaseLookUpDto
    {
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}

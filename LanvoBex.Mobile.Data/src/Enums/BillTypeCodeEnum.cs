namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Bill type codes compared as strings. 113 and 114 are the gift counterparts of 101 and 102.
    /// </summary>
    public class BillTypeCodeEnum
    {


        /// <summary>
        /// 正常订单
        /// </summary>
        public const string Nomarl = "101";
        /// <summary>
        /// 销售退货单
        /// </summary>
        public const string SalesReturn = "102";
        /// <summary>
        /// 销售赠送单
        /// </summary>
        public const string SaleGift = "113";
        /// <summary>
        /// 销售赠送退货单
        /// </summary>
        public const string SalesGiftReturn = "114";



    }
}

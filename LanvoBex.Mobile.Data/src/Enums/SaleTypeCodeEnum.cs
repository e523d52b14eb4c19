namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Sale type codes. The gift, welfare, advance and cash-on-delivery codes use a longer "SD00"
    /// form, so compare whole strings, not prefixes.
    /// </summary>
    public class SaleTypeCodeEnum
    {

        /// <summary>
        /// 即销(产生应收账款)
        /// </summary>
        public static readonly string SellNow = "SD001";
        /// <summary>
        /// 赊销(产生应收账款)
        /// </summary>
        public static readonly string SellCredit = "SD002";
        /// <summary>
        /// 分期代收货款(预收款结算)
        /// </summary>
        public static readonly string InstallmentCollectionSales = "SD003";
        /// <summary>
        /// 代销(产生应收账款)
        /// </summary>
        public static readonly string SellCommission = "SD004";
        /// <summary>
        /// 销售赠送
        /// </summary>
        public static readonly string SalesGifts = "SD0011";
        /// <summary>
        ///  内购福利
        /// </summary>
        public static readonly string WelfareGifts = "SD0012";
        /// <summary>
        /// 预付款(生成预收款单和收款单)
        /// </summary>
        public static readonly string AdvancePayment = "SD0013";


        /// <summary>
        /// 货到付款
        /// </summary>
        public static readonly string CashOnDelivery = "SD0015";

    }
}

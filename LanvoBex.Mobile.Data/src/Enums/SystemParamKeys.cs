/*
 * Names system parameters by string key, one constant per parameter. Each value repeats its
 * constant's name without the Key prefix, except KeyIsApprovalForPrice, whose value is
 * MobilePriceApproval; a lookup must use the value, not the constant name.
 */
namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Holds only const strings, which are inlined at each call site at compile time, so changing a
    /// value means rebuilding every caller.
    /// </summary>
    public class SystemParamKeys
    {
        /// <summary>
        /// 价格小数位数
        /// </summary>
        public const string KeyPriceDecimalPlace = "PriceDecimalPlace";
        /// <summary>
        /// 允许移动端手动修改价格
        /// </summary>
        public const string KeyIsAllowMobileSetPrice = "IsAllowMobileSetPrice";
        /// <summary>
        /// 手动修改价格需要审批
        /// </summary>
        public const string KeyIsApprovalForPrice = "MobilePriceApproval";
        /// <summary>
        /// 车销是否自动核销订单
        /// </summary>
        public const string keyIsVanSaleAutoAccount = "IsVanSaleAutoAccount";
        /// <summary>
        /// 预售单是否在激活时参与促销计算
        /// </summary>
        public const string KeyIsPreSaleOrderActivationPromotion = "IsPreSaleOrderActivationPromotion";
        /// <summary>
        /// 审批类型
        /// </summary>
        public const string KeyApprovalTypes = "ApprovalTypes";

        /// <summary>
        /// 车销打印模板
        /// </summary>
        public const string KeyVanSalePrintTemplate = "VanSalePrintTemplate";

        /// <summary>
        /// 销售类型是否按客户区分
        /// </summary>
        public const string KeyCustomizeSaleType = "CustomizeSaleType";

        public const string KeyIsSaleTypeRestrictionBill = "IsSaleTypeRestrictionBill";
    }
}

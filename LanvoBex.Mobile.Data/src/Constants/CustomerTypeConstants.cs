/*
 * Holds string codes for customer classification: store classes A, B, C and L, an NA marker, SAP
 * codes of several customer types, and a B2B customer type id. CustTypesRequiredCustSystem gathers
 * six of the SAP codes into one array for membership checks.
 */
namespace LanvoBex.Mobile.Data.Constants
{
    /// <summary>
    /// Codes are compared as text, so FreshShopSapCode, 236689, is found in
    /// CustTypesRequiredCustSystem, while B2B and the store class codes are not in that array.
    /// WholesaleMarketSapCode holds the same text as CustomerTypeCode.WholesaleMarket. Because
    /// these are const strings, their values are compiled into every caller, so changing one needs
    /// those callers rebuilt.
    /// </summary>
    public class CustomerTypeConstants
    {
        /// <summary>
        /// a类门店枚举Code
        /// </summary>
        public const string A_Shop_Code = "31089";
        /// <summary>
        /// B类门店枚举Code
        /// </summary>
        public const string B_Shop_Code = "31090";

        /// <summary>
        /// C类门店枚举Code
        /// </summary>
        public const string C_Shop_Code = "31091";
        /// <summary>
        /// L类门店枚举Code
        /// </summary>
        public const string L_Shop_Code = "31092";

        /// <summary>
        /// “NA”客户
        /// </summary>
        public const string NA_Code = "NA";
        /// <summary>
        /// 是社区团购客户类型sap编码(243983)
        /// </summary>
        public const string CommunityGrouponSapCode = "243983";

        /// <summary>
        /// 是生鲜门店客户类型sap编码(236689)
        /// </summary>
        public const string FreshShopSapCode = "236689";

        /// <summary>
        /// 是批发客户类型sap编码(102507)
        /// </summary>
        public const string WholesaleSapCode = "102507";

        /// <summary>
        /// 是农产品集市(农产的集市)客户类型sap编码(260207)
        /// </summary>
        public const string FarmProductFairSapCode = "260207";

        /// <summary>
        /// 是便利店客户类型sap编码(260208)
        /// </summary>
        public const string ConvenienceStoreSapCode = "260208";

        /// <summary>
        /// 是批发市场客户类型sap编码(102509)
        /// </summary>
        public const string WholesaleMarketSapCode = "102509";

        /// <summary>
        /// B2B，客户类型id，，这个跟【业务线】不是同一个
        /// </summary>
        public const string B2B = "105550";



        /// <summary>
        /// 根据实际业务过滤的客户类型
        /// </summary>
        public static readonly string[] CustTypesRequiredCustSystem = new string[]{
                                                                         CommunityGrouponSapCode,
                                                                         FreshShopSapCode,
                                                                         WholesaleSapCode,
                                                                         FarmProductFairSapCode,
                                                                         ConvenienceStoreSapCode,
                                                                         WholesaleMarketSapCode
                                                                          };
    }
}

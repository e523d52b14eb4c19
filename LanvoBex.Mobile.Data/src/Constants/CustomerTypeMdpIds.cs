namespace LanvoBex.Mobile.Data.Constants
{
    /// <summary>
    /// 客户类型门店建议值
    /// </summary>
    public class CustomerTypeMdpIds
    {
        /// <summary>
        /// A类店建议值
        /// </summary>
        public const long A_Shop_MdpId = 31089;

        /// <summary>
        /// B类店建议值
        /// </summary>
        public const long B_Shop_MdpId = 31090;

        /// <summary>
        /// C类店建议值
        /// </summary>
        public const long C_Shop_MdpId = 31091;

        /// <summary>
        /// L类店建议值
        /// </summary>
        public const long L_Shop_MdpId = 31092;

        /// <summary>
        /// “产品类型”Code为“NA”
        /// </summary>
        public const string NA_Code = "NA";
    }
}

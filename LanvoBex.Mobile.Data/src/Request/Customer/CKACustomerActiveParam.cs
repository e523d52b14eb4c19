using LanvoBex.Mobile.Data.Models.Customer;
using static LanvoBex.Mobile.Data.Models.Customer.CustomerClientTypes;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.VisitActive;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Customer
{
    /// <summary>
    /// Activity record for a CKA customer. ActivePhotos and ActiveContent only mirror
    /// MobileVisitPhotos and ActivityDescribe, so the interface sees the same data.
    /// </summary>
    public class CKACustomerActiveParam : ITerminalActiveInformation
    {
        /// <summary>
        /// The customer the activity is recorded against.
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 活动描述
        /// </summary>
        public string ActivityDescribe { get; set; }

        /// <summary>
        /// The same list is exposed as ActivePhotos, so changing one changes the other.
        /// </summary>
        public List<VisitOrActivePhoto> MobileVisitPhotos { get; set; }
        /// <summary>
        /// 直接录入销售(1:是，0:否) 默认是
        /// </summary>
        public bool IsWirteSaleData { get; set; }

        /// <summary>
        /// Always Active for this type; it tells the record apart from a visit.
        /// </summary>
        public CKACustomerVAType VisitType => CKACustomerVAType.Active;

        /// <summary>
        /// 食油销售额
        /// </summary>
        public double? Oil { get; set; }
        
        /// <summary>
        /// 大米销售额
        /// </summary>
        public double? Rice { get; set; }
        
        /// <summary>
        /// 日化销售额
        /// </summary>
        public double? DailyChemicals { get; set; }
        
        /// <summary>
        /// 调味品销售额
        /// </summary>
        public double? Sauce { get; set; }
        
        /// <summary>
        /// 活动费用
        /// </summary>

        public double? Cost { get; set; }
        /// <summary>
        /// 活动类型配置ID
        /// </summary>
        public long? ActiveTypeConfigId { get; set; }

        /// <summary>
        /// 活动图片
        /// </summary>
        public List<VisitOrActivePhoto> ActivePhotos => MobileVisitPhotos;

        /// <summary>
        /// 拜访内容或则活动描述
        /// </summary>
        public string ActiveContent => ActivityDescribe;

        /// <summary>
        /// 签到密钥
        /// </summary>
        public string SigninKey { get; set; }
    }
}

using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Customer
{
    /// <summary>
    /// Update payload; it carries every create field plus the disable state and the account fields.
    /// </summary>
    public class CustomerCpUpdateDto: CustomerCpCreateDto
    {
        public bool IsDisable { get; set; }
        /// <summary>
        /// The enum reason and the text reason travel side by side.
        /// </summary>
        public CustomerDisableReasonEnum? DisableReason { get; set; }
        public string DisableReasonStr { get; set; }
        public long SettleCustId { get; set; }
        
        /// <summary>
        /// Id of the customer code; 0 when not set.
        /// </summary>
        public long CustCodeId { get; set; }
        /// <summary>
        /// 默认仓库
        /// </summary>
        public long GeneralWarehouseId { get; set; }
        /// <summary>
        /// 助记
        /// </summary>
        public string MnemonicCode { get; set; }
        /// <summary>
        /// Contacts are sent only on update.
        /// </summary>
        public List<CustomerContactDto> CustomerContacts { get; set; }
        /// <summary>
        /// 行业模块
        /// </summary>
        public long? CustIndustryCorpId { get; set; }
        /// <summary>
        /// 联系部门
        /// </summary>
        public string ContactDepartment { get; set; }
        /// <summary>
        /// 决策部门
        /// </summary>
        public string DecisionDepartment { get; set; }
        /// <summary>
        /// 决策人
        /// </summary>
        public string DecisionMaker { get; set; }
        /// <summary>
        /// 合作意向
        /// </summary>
        public CustomerCooperationOptionEnum CustomerCooperationOption { get; set; }
        /// <summary>
        /// 预计采购金额(元)
        /// </summary>
        public decimal UsuallyBudget { get; set; }
        /// <summary>
        /// 采购偏好
        /// </summary>
        public string PurchasePrefer { get; set; }
        /// <summary>
        /// 服务员
        /// </summary>
        public string ServeStaff { get; set; }
        /// <summary>
        /// 特殊备注
        /// </summary>
        public string SpecialRemark { get; set; }
        /// <summary>
        /// 商超盘点单审核结果
        /// </summary>
        public bool IsShopReview { get; set; }
    }
}

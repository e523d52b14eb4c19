using System;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 大客户线上开单表主档
    /// </summary>
    [SQLite.Table("sale_order")]
    public partial class SaleOrderEntity : BaseEntity<long>
    {
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompBranchName { get; set; }

        /// <summary>
        /// 机构ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 经销合同ID
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 组织ID
        /// </summary>
        public long CompBranchId { get; set; }
        
        /// <summary>
        /// 单据日
        /// </summary>
        public DateTime DoBillDate { get; set; }

        /// <summary>
        /// 订单总金额
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 总商品类别
        /// </summary>
        public decimal TotalProdCategoryQty { get; set; }

        /// <summary>
        /// 发票号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 业务线ID
        /// </summary>
        public long? CustBussLineId { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public int StatusId { get; set; }

        /// <summary>
        /// 单据状态名称
        /// </summary>
        public string StatusName { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public long BillTypeSubId { get; set; }

        /// <summary>
        /// 单据类型名称
        /// </summary>
        public string BillTypeSubName { get; set; }

        /// <summary>
        /// 销售方式
        /// </summary>
        public string SaleTypeId { get; set; }

        /// <summary>
        /// 销售方式名称
        /// </summary>
        public string SaleTypeName { get; set; }

        /// <summary>
        /// 订单来源平台
        /// </summary>
        public string SourceSysTypeId { get; set; }

        /// <summary>
        /// 发货地址
        /// </summary>
        public string DeliverAddr { get; set; }

        /// <summary>
        /// 开单人
        /// </summary>
        public virtual long CreateUserId { get; set; }

        /// <summary>
        /// 开单人
        /// </summary>
        public virtual string CreateUserName { get; set; }

        /// <summary>
        /// 送货方式
        /// </summary>
        public string DelId { get; set; }

        /// <summary>
        /// 送货人
        /// </summary>
        public string DeliverName { get; set; }

        /// <summary>
        /// 送货人联系方式
        /// </summary>
        public string DeliverContact { get; set; }

        /// <summary>
        /// 送货日期
        /// </summary>
        public DateTime? ICBillDate { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal CostDiscountAmount { get; set; }

        /// <summary>
        /// 折让备注
        /// </summary>
        public string CostDiscountRemark { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 员工ID
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 员工名称
        /// </summary>
        public string EmpName { get; set; }

        /// <summary>
        /// 销售小组员工ID
        /// </summary>
        public long? GroupEmpId { get; set; }

        /// <summary>
        /// 销售小组员工名称
        /// </summary>
        public string GroupEmpName { get; set; }

        /// <summary>
        /// 销售部门名称
        /// </summary>
        public string EmployeeDeptName { get; set; }
        /// <summary>
        /// 回单收款
        /// </summary>
        public decimal ReceiptAmount { get; set; }

        /// <summary>
        /// 发货地址ID
        /// </summary>
        public long? AddressId { get; set; }

        /// <summary>
        /// 结算客户ID
        /// </summary>
        public long SettleCustId { get; set; }

        /// <summary>
        ///  防重机制 唯一码
        /// </summary>
        public string UniqueId { get; set; }
        
        /// <summary>
        ///  价格审批历史
        /// </summary>
        public string PriceApprovalContent { get; set; }

        /// <summary>
        /// 扩展详情Json
        /// </summary>
        public string SaleOrderExtJson { get; set; }

        /// <summary>
        /// 扩展详情（不支持序列化）
        /// </summary>
        [SQLite.Ignore]
        public SaleOrderExtDto SaleOrderExt
        {
            // SQLite-net skips this property, so only SaleOrderExtJson is a column. Each read
            // builds a new SaleOrderExtDto, and changing its members leaves the row unchanged
            // until the object is assigned back.
            get
            {
                // string.IsNullOrEmpty treats a null column and the empty string written by the
                // setter the same way. For example, setting SaleOrderExt = null stores "", and the
                // next read returns null.
                if (string.IsNullOrEmpty(SaleOrderExtJson))
                {
                    return null;
                }
                else
                {
                    // Any non-empty text must be valid JSON for SaleOrderExtDto. Otherwise
                    // Newtonsoft.Json throws here, so a bad stored value fails on every read of
                    // this property.
                    return JsonConvert.DeserializeObject<SaleOrderExtDto>(SaleOrderExtJson);
                }
            }
            // Assigning replaces the whole stored JSON and does not merge with the earlier
            // content.
            set
            {
                if (value == null)
                {
                    // An empty string is stored instead of null, and the IsNullOrEmpty check above
                    // turns it back into null.
                    SaleOrderExtJson = "";
                }
                else
                {
                    // This uses the same JsonConvert defaults as the read above, so an object
                    // written here can be read back with the same settings.
                    SaleOrderExtJson = JsonConvert.SerializeObject(value);
                }
            }
        }
    }
}

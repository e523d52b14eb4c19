using System;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 大客户线上开单草稿表主档
    /// </summary>
    [SQLite.Table("sedo_order_draft")]
    public partial class SedoOrderDraftEntity : BaseEntity<long>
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
        /// 订单总基本单位数量
        /// </summary>
        public decimal TotalBaseUnitQty { get; set; }

        /// <summary>
        /// 订单总最小单位数量
        /// </summary>
        public decimal TotalMinUnitQty { get; set; }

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
        /// 发货地址
        /// </summary>
        public string DeliverAddr { get; set; }

        /// <summary>
        /// 订单来源平台
        /// </summary>
        public string SourceSysTypeId { get; set; }

        /// <summary>
        /// 开单人
        /// </summary>
        public long CreateUserId { get; set; }

        /// <summary>
        /// 开单人
        /// </summary>
        public string CreateUserName { get; set; }

        /// <summary>
        /// 送货方式
        /// </summary>
        public string DeliveryType { get; set; }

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
        public DateTime ICBillDate { get; set; }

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
        /// 员工激励规则数量
        /// </summary>
        public int? WageRuleCount { get; set; }

        /// <summary>
        /// 员工激励规则金额
        /// </summary>
        public decimal? WageAmount { get; set; }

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
        /// 送货费用
        /// </summary>
        public decimal? DeliveryCost { get; set; }

        /// <summary>
        /// 发货地址ID
        /// </summary>
        public long? AddressId { get; set; }

        /// <summary>
        /// 合同订单ID
        /// </summary>
        public long? OrderId { get; set; }

        /// <summary>
        /// 合同单据号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 结算客户ID
        /// </summary>
        public long SettleCustId { get; set; }

        /// <summary>
        /// 回单收款
        /// </summary>
        public decimal CollectionAmount { get; set; }

        /// <summary>
        /// 优先级
        /// </summary>
        public SedoOrderPriority? Priority { get; set; }
    }
}

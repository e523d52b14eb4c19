using System;
using SQLite;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 标准版销售订单草稿
    /// </summary>
    [Table("sedo_order_draft")]
    public class SedoOrderDraftEntity : BaseEntity<long>
    {
        /// <summary>
        /// 经销商归属分支
        /// </summary>
        public string CompBranchName { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 销售合同
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 经销商
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 分支机构
        /// </summary>
        public long CompBranchId { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public DateTime DoBillDate { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 品种数
        /// </summary>
        public decimal TotalProdCategoryQty { get; set; }

        /// <summary>
        /// 单品基本计价单位数量合计
        /// </summary>
        public decimal TotalBaseUnitQty { get; set; }

        /// <summary>
        /// 基础单位数量
        /// </summary>
        public decimal TotalMinUnitQty { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 客户（一级经销商Or送达方）
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 业务条线ID
        /// </summary>
        public long? CustBussLineId { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public int StatusId { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public string StatusName { get; set; }

        /// <summary>
        /// 借款方式
        /// </summary>
        public long BillTypeSubId { get; set; }

        /// <summary>
        /// 借款类别名称
        /// </summary>
        public string BillTypeSubName { get; set; }

        /// <summary>
        /// 售卖类型
        /// </summary>
        public string SaleTypeId { get; set; }

        /// <summary>
        /// 销售类型名称
        /// </summary>
        public string SaleTypeName { get; set; }

        /// <summary>
        /// 送货地址
        /// </summary>
        public string DeliverAddr { get; set; }

        /// <summary>
        /// 来源系统
        /// </summary>
        public string SourceSysTypeId { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public long CreateUserId { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserName { get; set; }

        /// <summary>
        /// 经营体
        /// </summary>
        public string DeliveryType { get; set; }

        /// <summary>
        /// 送货人名
        /// </summary>
        public string DeliverName { get; set; }

        /// <summary>
        /// 联系人电话
        /// </summary>
        public string DeliverContact { get; set; }

        /// <summary>
        /// 业务执行日期
        /// </summary>
        public DateTime ICBillDate { get; set; }

        /// <summary>
        /// 客户折扣合计
        /// </summary>
        public decimal CostDiscountAmount { get; set; }

        /// <summary>
        /// 折扣原因
        /// </summary>
        public string CostDiscountRemark { get; set; }

        /// <summary>
        /// 经销商备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 计件任务数
        /// </summary>
        public int? WageRuleCount { get; set; }

        /// <summary>
        /// 送货单价类型（计件任务）
        /// </summary>
        public decimal? WageAmount { get; set; }

        /// <summary>
        /// 业务员
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 业务员
        /// </summary>
        public string EmpName { get; set; }

        /// <summary>
        /// 业员组ID（配送类型订单）
        /// </summary>
        public long? GroupEmpId { get; set; }

        /// <summary>
        /// 业员组名称
        /// </summary>
        public string GroupEmpName { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        public string EmployeeDeptName { get; set; }

        /// <summary>
        /// 送货费
        /// </summary>
        public decimal? DeliveryCost { get; set; }

        /// <summary>
        /// 送达方仓库
        /// </summary>
        public long? AddressId { get; set; }

        /// <summary>
        /// 来源PO单ID
        /// </summary>
        public long? OrderId { get; set; }

        /// <summary>
        /// 来源PO单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 收单人
        /// </summary>
        public long SettleCustId { get; set; }

        /// <summary>
        /// 代收业务款
        /// </summary>
        public decimal CollectionAmount { get; set; }
        /// <summary>
        /// 紧急级别
        /// </summary>
        public SedoOrderPriority? Priority { get; set; }
    }
}

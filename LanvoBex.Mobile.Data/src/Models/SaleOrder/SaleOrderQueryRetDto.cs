using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// 查询销售单返回值
    /// </summary>
    public class SaleOrderQueryRetDto: BaseDto<long>
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 单据类型Id
        /// </summary>
        public long BillTypeId { get; set; }

        /// <summary>
        /// 销售的子类
        /// </summary>
        public long BillTypeSubId { get; set; }

        /// <summary>
        /// 销售的子类名称
        /// </summary>
        public string BillTypeSubName { get; set; }

        /// <summary>
        /// WelnotoCompany
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 分销商Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// BASE_DistributorContract
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 分公司
        /// </summary>
        public long CompBranchId { get; set; }

        /// <summary>
        /// 分公司
        /// </summary>
        public string CompBranchName { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 客户编号
        /// </summary>
        public string CustCode { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public long CustTypeId { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public string CustTypeName { get; set; }

        /// <summary>
        /// 客户小类型
        /// </summary>
        public long CustSmallTypeId { get; set; }


        /// <summary>
        /// 客户小类型
        /// </summary>
        public string CustSmallTypeName { get; set; }

        /// <summary>
        /// 客户渠道
        /// </summary>
        public long CustChannelTypeId { get; set; }

        /// <summary>
        /// 客户渠道
        /// </summary>
        public string CustChannelTypeName { get; set; }

        /// <summary>
        /// 预销售点
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 预销售点
        /// </summary>
        public string EmpCode { get; set; }

        /// <summary>
        /// 预销售点
        /// </summary>
        public string EmpName { get; set; }

        /// <summary>
        /// 配送点
        /// </summary>
        public string DelId { get; set; }

        /// <summary>
        /// 客户邮编
        /// </summary>
        public string PinCode { get; set; }

        /// <summary>
        /// 交货地址
        /// </summary>
        public string DeliverAddr { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        public string DeliverContact { get; set; }

        /// <summary>
        /// 录单员
        /// </summary>
        public long ICBillUserId { get; set; }

        /// <summary>
        /// 业务日期
        /// </summary>
        public DateTime? ICBillDate { get; set; }

        /// <summary>
        /// 交货日期
        /// </summary>
        public DateTime? DoBillDate { get; set; }

        /// <summary>
        /// 参照单号,是经销协议，政策单的单号
        /// </summary>
        public string RefBillNo { get; set; }

        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleTypeId { get; set; }

        /// <summary>
        /// 单据来源
        /// </summary>
        public string SourceSysTypeId { get; set; }

        /// <summary>
        /// 单据来源类型名
        /// </summary>
        public string SourceSysTypeName { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public long CurrId { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public long StatusId { get; set; }
        /// <summary>
        /// 状态名
        /// </summary>
        public string StatusName { get; set; }

        /// <summary>
        /// 校验用户Id
        /// </summary>
        public long CheckUserId { get; set; }

        /// <summary>
        /// 校验用户名
        /// </summary>
        public string CheckUserName { get; set; }

        /// <summary>
        /// 校验日期
        /// </summary>
        public DateTime? CheckDate { get; set; }

        /// <summary>
        /// 过账用户Id
        /// </summary>
        public long PostingUserId { get; set; }

        /// <summary>
        /// 过账用户名
        /// </summary>
        public string PostingUserName { get; set; }

        /// <summary>
        /// 最后打印人Id
        /// </summary>
        public long LastPrintUserId { get; set; }

        /// <summary>
        /// 最后打印人名
        /// </summary>
        public string LastPrintUserName { get; set; }

        /// <summary>
        /// 最后打印日期
        /// </summary>
        public DateTime? LastPrintTime { get; set; }

        /// <summary>
        /// 被红冲单Id
        /// </summary>
        public long ReverseBillId { get; set; }

        /// <summary>
        /// 被红冲单编号
        /// </summary>
        public string ReverseBillNo { get; set; }

        /// <summary>
        /// 订单总金额
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 赠送总金额
        /// </summary>
        public decimal TotalGiveAmount { get; set; }

        /// <summary>
        ///总数量 
        /// </summary>
        public decimal TotalBaseUnitQty { get; set; }

        /// <summary>
        /// TotalMinUnitQty
        /// </summary>
        public decimal TotalMinUnitQty { get; set; }

        /// <summary>
        /// 总重量
        /// </summary>
        public decimal TotalWeight { get; set; }

        /// <summary>
        /// 是否已打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public int PrintTimes { get; set; }

        /// <summary>
        /// 是否计算成功
        /// </summary>
        public bool IsCalc { get; set; }

        /// <summary>
        /// 是否计算成功名称
        /// </summary>
        public string IsCalcName { get; set; }
        /// <summary>
        /// 是否已核销名称
        /// </summary>
        public string VerificationName { get; set; }

        /// <summary>
        /// 司机Id
        /// </summary>
        public long DriverId { get; set; }

        /// <summary>
        /// 司机名称
        /// </summary>
        public string DriverName { get; set; }

        /// <summary>
        /// 打折前金额
        /// </summary>
        public decimal PayableAmount { get; set; }

        /// <summary>
        /// 销售折扣
        /// </summary>
        public decimal CostDiscountAmount { get; set; }

        /// <summary>
        /// 销售折扣备注
        /// </summary>
        public string CostDiscountRemark { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }


        /// <summary>
        /// 详情表集合
        /// </summary>
        public List<SaleOrderDetlQueryRetDto> SaleOrderDetls { get; set; }

        /// <summary>
        /// 薪资过程统计用
        /// </summary>
        public double? WageRuleCount { get; set; }

        /// <summary>
        /// 薪资过程统计用
        /// </summary>
        public double? WageAmount { get; set; }
    }
}

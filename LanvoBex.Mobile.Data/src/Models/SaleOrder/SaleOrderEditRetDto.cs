using LanvoBex.Mobile.Data.Models.Sedo;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// Order returned for editing, including its lines and its print, status and contact lists. Its
    /// key comes from BaseDto&lt;long&gt;.
    /// </summary>
    public class SaleOrderEditRetDto : BaseDto<long>
    {
        /// <summary>
        /// 是否参与赠品
        /// </summary>
        public bool IsJoinGift { get; set; }
        /// <summary>
        /// 是否满足活动激活条件
        /// </summary>
        public bool IsActivationPromotion { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 单据类型
        /// </summary>
        public long BillTypeSubId { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public string BillTypeSubName { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 经销商拜访合同主键
        /// </summary>
        public long DistributorContractId { get; set; }
        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 配送机构
        /// </summary>
        public long CompBranchId { get; set; }
        /// <summary>
        /// 配送机构
        /// </summary>
        public string CompBranchName { get; set; }

        /// <summary>
        /// 送货门店
        /// </summary>
        public long  CustId { get; set; }
        /// <summary>
        /// 送货门店
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 送货门店类型
        /// </summary>
        public long CustTypeId { get; set; }
        /// <summary>
        /// 送货门店类型
        /// </summary>
        public string CustTypeName { get; set; }

        /// <summary>
        /// 送货门店渠道类型
        /// </summary>
        public long CustChannelTypeId { get; set; }
        /// <summary>
        /// 送货门店渠道类型
        /// </summary>
        public string CustChannelTypeName { get; set; }


        /// <summary>
        /// 送货门店
        /// </summary>
        public long CustSmallTypeId { get; set; }

        /// <summary>
        /// 送货门店
        /// </summary>
        public string CustSmallTypeName { get; set; }

        /// <summary>
        /// 业务员
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 业务员
        /// </summary>
        public string EmpName { get; set; }


        /// <summary>
        /// 业务员联系电话
        /// </summary>
        public string EmpMobile { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string DelId { get; set; }
        
        /// <summary>
        /// 收货人名称 
        /// </summary>
        public string DeliverName { get; set; }

        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleTypeId { get; set; }
        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleTypeName { get; set; }


        /// <summary>
        /// 销售单据日期
        /// </summary>
        public DateTime ICBillDate { get; set; }

        /// <summary>
        /// 配送日期
        /// </summary>
        public DateTime DoBillDate { get; set; }


        /// <summary>
        /// 微信群名
        /// </summary>
        public string DeliverContact { get; set; }

        /// <summary>
        /// 送货地址
        /// </summary>
        public string DeliverAddr { get; set; }
        /// <summary>
        /// 地址Id
        /// </summary>
        public long AddressId { get; set; }

        /// <summary>
        /// 订单状态ID
        /// </summary>
        public int StatusId { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string StatusName { get; set; }

        /// <summary>
        /// 订单来源系统ID
        /// </summary>
        public string SourceSysTypeId { get; set; }

        /// <summary>
        /// 订单来源系统
        /// </summary>
        public string SourceSysTypeName { get; set; }

        /// <summary>
        /// 审核人Id
        /// </summary>
        public long CheckUserId { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public string CheckUserName { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime CheckDate { get; set; }

        /// <summary>
        /// 业务参考单号
        /// </summary>
        public string RefBillNo { get; set; }


        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 成交金额
        /// </summary>
        public decimal TotalAmount { get; set; }



        /// <summary>
        /// 订货基本单位数量
        /// </summary>
        public decimal TotalBaseUnitQty { get; set; }


        /// <summary>
        /// 订货最小单位数量
        /// </summary>
        public decimal TotalMinUnitQty { get; set; }


        /// <summary>
        /// 单据毛重
        /// </summary>
        public decimal TotalWeight { get; set; }

        /// <summary>
        /// 增值金额
        /// </summary>
        public decimal TotalGiveAmount { get; set; }

        /// <summary>
        /// 全区域路径
        /// </summary>
        public string CustFullAreaPath { get; set; }


        /// <summary>
        /// 最后打印人Id
        /// </summary>
        public long LastPrintUserId { get; set; }
        /// <summary>
        /// 最后打印人
        /// </summary>
        public string LastPrintUserName { get; set; }
        /// <summary>
        /// 最后打印时间
        /// </summary>
        public DateTime? LastPrintTime { get; set; }
        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal PayableAmount { get; set; }

        /// <summary>
        /// 费用折扣
        /// </summary>
        public decimal CostDiscountAmount { get; set; }

        /// <summary>
        /// 订单信息扩展
        /// </summary>
        public SaleOrderExtDto SaleOrderExt { get; set; }

        /// <summary>
        /// 费用折扣描述
        /// </summary>
        public string CostDiscountRemark { get; set; }

        /// <summary>
        /// 销售订单明细实体集合
        /// </summary>
        public List<SaleOrderDetlEditRetDto> SaleOrderDetls { get; set; }

        /// <summary>
        /// 销售订单打印日志实体集合
        /// </summary>
        public List<SaleOrderPrintLogDto> SaleOrderPrintLogs { get; set; }

        /// <summary>
        /// 销售订单变更日志实体集合
        /// </summary>
        public List<SaleOrderStatusLogDto> SaleOrderStatusLogs { get; set; }

        /// <summary>
        /// 销售员门店关系
        /// </summary>
        public List<CustomerEmployeeRelCreateOrUpdateDto> CustEmpRels { get; set; }
        /// <summary>
        /// 客户联系方式
        /// </summary>
        public List<CustomerContactCreateOrUpdateDto> CustContacts { get; set; }
        /// <summary>
        /// 核实人姓名
        /// </summary>
        public string VerificationName { get; set; }

        /// <summary>
        /// 是否小店网单
        /// </summary>
        public bool IsSubsidiaryCust {get=> SourceSysTypeId== "1024"; }

        /// <summary>
        /// 门店业务线Id
        /// </summary>
        public long CustBussLineId { get; set; }

        /// <summary>
        /// 收款客户ID
        /// </summary>
        public long? SettleCustId { get; set; }
    }
}

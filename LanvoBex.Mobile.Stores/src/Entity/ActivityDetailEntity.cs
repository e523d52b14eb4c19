using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 活动管理详细门店表(sfa_activity_detail)
    /// </summary>
    [Table("activity_detail")]
    public class ActivityDetailEntity : BaseEntity<long>
    {
        /// <summary>
        /// Overrides the base key with an auto-incrementing primary key, so a row inserted with Id
        /// 0 gets its value from SQLite instead of the caller.
        /// </summary>
        [PrimaryKey, AutoIncrement, NotNull]
        public override long Id { get; set; }
        /// <summary>
        /// 活动客户id
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustCode { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public int CustType { get; set; }

        /// <summary>
        /// 活动已签到次数
        /// </summary>
        public int ActivityCheckCount { get; set; }

        /// <summary>
        /// 活动已签到次数
        /// </summary>
        public int CheckCount { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 合同ID
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 网点Id
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 活动方案Id
        /// </summary>
        public long ActivityId { get; set; }

        /// <summary>
        /// 活动类型Id
        /// </summary>
        public long BillTypeId { get; set; }

        /// <summary>
        /// 活动申请号
        /// </summary>
        public string BGAactapplyNo { get; set; }

        /// <summary>
        /// 产线Id
        /// </summary>
        public long ProdLineId { get; set; }

        /// <summary>
        /// 产线名称
        /// </summary>
        public string ProdLineName { get; set; }

        /// <summary>
        /// 品牌Id
        /// </summary>
        public long BrandId { get; set; }

        /// <summary>
        /// 品牌名称
        /// </summary>
        public string BrandName { get; set; }

        /// <summary>
        /// 品类id
        /// </summary>
        public long BreedId { get; set; }

        /// <summary>
        /// 品类名称
        /// </summary>
        public string BreedName { get; set; }

        /// <summary>
        /// 标准码客户Id
        /// </summary>
        public long StdCustId { get; set; }

        /// <summary>
        /// 是否到店
        /// </summary>
        public bool IsToStore { get; set; }

        /// <summary>
        /// 活动名称
        /// </summary>
        public string ActivityName { get; set; }

        /// <summary>
        /// 有效开始时间
        /// </summary>
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// 有效结束时间
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// 申请箱数
        /// </summary>
        public decimal ApplyCount { get; set; }

        /// <summary>
        /// 活动金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string CityFullPath { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        public string CountryFullPath { get; set; }

        /// <summary>
        /// 门店类型
        /// </summary>
        public long OrgId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// 市场面积
        /// </summary>
        public decimal ShowArea { get; set; }

        /// <summary>
        /// 终端关系
        /// </summary>
        public string BGTRelationName { get; set; }

        /// <summary>
        /// 标牌位置
        /// </summary>
        public string ShowPosition { get; set; }

        /// <summary>
        /// 物业费
        /// </summary>
        public decimal AmountA { get; set; }

        /// <summary>
        /// 堆头费
        /// </summary>
        public decimal AmountB { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string SpecName { get; set; }

        /// <summary>
        /// 终端指导价
        /// </summary>
        public decimal TerminalPrice { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// 货物名称
        /// </summary>
        public string ItemGroupName { get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        public string BGTypeName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Numbers { get; set; }

        /// <summary>
        /// 门店类型
        /// </summary>
        public string CustCategory { get; set; }

        /// <summary>
        /// 活动编码
        /// </summary>
        public string BGPlanNO { get; set; }

        /// <summary>
        /// 申请组织名使用WebAPI上传KPI时使用
        /// </summary>
        public string ApplyOrgName { get; set; }

        /// <summary>
        /// 申请人名称(单据操作人名称)
        /// </summary>
        public string Biller { get; set; }

        /// <summary>
        /// 特殊物料名称(文字T恤名称MG2019060753)
        /// </summary>
        public string SpItemTypeName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 投资类型Id(二级)
        /// </summary>
        public long InvestTypeBId { get; set; }

        /// <summary>
        /// 投资类型名称(二级)
        /// </summary>
        public string InvestTypeBName { get; set; }

        /// <summary>
        /// 投资类型Id(一级)
        /// </summary>
        public long InvestTypeMId { get; set; }

        /// <summary>
        /// 投资类型名称(一级)
        /// </summary>
        public string InvestTypeMName { get; set; }

        /// <summary>
        /// 投资类型Id(进入撤店计算需要使用最顶层投资类型)
        /// </summary>
        public long InvestTypeId { get; set; }

        /// <summary>
        /// 投资类型名称(进入撤店计算需要使用最顶层)
        /// </summary>
        public string InvestTypeName { get; set; }

        /// <summary>
        /// 预算类型Id(进入撤店计算需要使用最顶层投资预算类型)
        /// </summary>
        public long RootInvestTypeId { get; set; }

        /// <summary>
        /// 物料类型BGTypeId
        /// </summary>
        public long BGTypeId { get; set; }

        /// <summary>
        /// 所属标准必签到次数
        /// </summary>
        public int MustCheckCount { get; set; }

        public DateTime PlaceOrderEndTime { get; set; }

        public DateTime PlaceOrderStartTime { get; set; }

        public DateTime PlaceOrderTempEndTime { get; set; }

        public DateTime PlaceOrderTempStartTime { get; set; }

        public long SpItemTypeId { get; set; }

        public int Status { get; set; }
    }
}

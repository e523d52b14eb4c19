/*
 * Describes printable bill data as flat rows. PrintSedoProductDto joins one product line's fields
 * (warehouse, units, quantities, prices, discounts, amounts, costs) with its bill's header fields
 * (bill numbers and status, company, distributor, branch, customer, employee, drivers, totals, and
 * the create, audit and print users), so the rows of one bill repeat the same header values. Unit
 * gives one unit of a product with its factor and type, and each row carries an array of them.
 * Both are plain property bags, so nothing here computes, checks or keeps any of these values in
 * step.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// Non-nullable ids, flags and amounts read as zero or false when the source leaves them out,
    /// while the nullable ones stay null. A zero here therefore need not mean the source sent zero.
    /// </summary>
    public class PrintSedoProductDto
    {
        public long Id { get; set; }

        /// <summary>
        /// Each row has three bill ids: OrderBillId here, and BillId and SedoBillId further down.
        /// Each is set on its own, and nothing ties them together.
        /// </summary>
        public long OrderBillId { get; set; }
        public long OrderBillDetailId { get; set; }
        public decimal? SNo { get; set; }
        public string ItemType { get; set; }
        public long WareHouseId { get; set; }
        public long ProdId { get; set; }
        public string ProdCode { get; set; }
        public string ProdName { get; set; }
        public string ProdSpecName { get; set; }
        public long ProdLineId { get; set; }
        public string ProdLineName { get; set; }
        public bool IsWelnoto { get; set; }
        public bool IsWeight { get; set; }
        /// <summary>
        /// A unit id, name and quantity appear three times: for this unit, for the min unit and for
        /// the base unit. Only this unit's id is non-nullable, and no code here converts one
        /// quantity into another.
        /// </summary>
        public long UnitId { get; set; }
        public string UnitName { get; set; }
        public decimal? Quantity { get; set; }
        public long? MinUnitId { get; set; }
        public string MinUnitName { get; set; }
        public decimal? MinUnitQty { get; set; }
        public long? BaseUnitId { get; set; }
        public string BaseUnitName { get; set; }
        public decimal? BaseUnitQty { get; set; }
        public string UnitFactorName { get; set; }
        public long? TaxRateId { get; set; }
        public decimal? TaxRate { get; set; }
        public string Batch { get; set; }
        /// <summary>
        /// WgtFactor is nullable but Weight is not, so an absent weight reads as zero rather than
        /// null.
        /// </summary>
        public decimal? WgtFactor { get; set; }
        public decimal Weight { get; set; }
        public string PriceType { get; set; }
        public decimal? Price { get; set; }
        public decimal? NoTaxPrice { get; set; }
        public decimal? LastPrice { get; set; }
        public decimal? DiscountRate { get; set; }
        public decimal? DiscountAmount { get; set; }
        public decimal? Amount { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// A plain int, so binding accepts any number without checking it against an enum.
        /// </summary>
        public int? UnitType { get; set; }
        public decimal? MinFactor { get; set; }
        /// <summary>
        /// Holds entries of the Unit class below. The array has no initializer, so it is null
        /// unless set.
        /// </summary>
        public Unit[] Units { get; set; }
        public decimal? RealityQty { get; set; }
        public decimal? UsableQty { get; set; }
        public decimal? ProdCost { get; set; }
        public decimal? AuxUnitFactor { get; set; }
        public string AuxUnitName { get; set; }
        public long BillId { get; set; }
        /// <summary>
        /// Display names such as this one sit beside their code fields (ItemType, WareHouseId) and
        /// are filled separately, so a code and its name can disagree.
        /// </summary>
        public string ItemTypeName { get; set; }
        public string WareHouseName { get; set; }
        public string WareHouseCode { get; set; }
        public decimal? GiveAmount { get; set; }
        public decimal? NoTaxAmount { get; set; }
        public decimal? PayableAmount { get; set; }
        public string ProdSapCode { get; set; }
        public string ProdSimpleName { get; set; }
        public string ProdBrandName { get; set; }
        public string MinBarCode { get; set; }
        public string BarCode { get; set; }
        public decimal? QualityGuarantePeriod { get; set; }
        public string ProdBreedName { get; set; }
        public decimal? MinUnitDeliveryQty { get; set; }
        public decimal? DeliveryQty { get; set; }
        public decimal? FCQuantity { get; set; }
        public string FCProdName { get; set; }
        public string FCUnitName { get; set; }
        /// <summary>
        /// Text beside the IsWeight flag; nothing here derives it from the flag.
        /// </summary>
        public string IsWeightDesc { get; set; }
        public long SedoBillId { get; set; }
        public string BillNo { get; set; }
        public string OrderBillNo { get; set; }
        public long BillTypeId { get; set; }
        public long? BillTypeSubId { get; set; }
        public string BillTypeSubName { get; set; }
        /// <summary>
        /// Status is held both as a code and as a name, and the two are set independently.
        /// </summary>
        public string BillStatus { get; set; }
        public string BillStatusName { get; set; }
        public long OrgId { get; set; }
        public string OrgName { get; set; }
        public long CompanyId { get; set; }
        public string CompanyName { get; set; }
        public long DistributorContractId { get; set; }
        public string DistributorContractName { get; set; }
        public long DistributorId { get; set; }
        public string DistributorName { get; set; }
        public long BranchId { get; set; }
        public string BranchTelephone { get; set; }
        public string BranchName { get; set; }
        public long BussLineId { get; set; }
        /// <summary>
        /// BillDate, DeliveryDate, CreateTime, AuditTime and ICBillDate are nullable, so check
        /// HasValue before formatting them.
        /// </summary>
        public DateTime? BillDate { get; set; }
        public long CustId { get; set; }
        public string CustName { get; set; }
        public string CustCode { get; set; }
        public bool CustIsWelnoto { get; set; }
        /// <summary>
        /// Of the parent customer fields only the id is non-nullable. When they are absent, the id
        /// reads as zero while the code and name stay null.
        /// </summary>
        public long ParentCustId { get; set; }
        public string ParentCustCode { get; set; }
        public string ParentCustName { get; set; }
        public long? RegionId { get; set; }
        public long? SaleLineId { get; set; }
        public string SaleLineName { get; set; }
        public string SaleAreaName { get; set; }
        public long CustTypeId { get; set; }
        public string CustTypeName { get; set; }
        public long CustomerSystemId { get; set; }
        public string CustSystemName { get; set; }
        public string BussLineName { get; set; }
        public long CustChannelTypeId { get; set; }
        public string CustChannelTypeName { get; set; }
        public string RefBillNo { get; set; }
        public string SaleType { get; set; }
        public string DeliveryType { get; set; }
        public string SaleTypeName { get; set; }
        public string DeliveryTypeName { get; set; }
        public string SourceSysType { get; set; }
        public string SourceSysTypeName { get; set; }
        public string Address { get; set; }
        public string BranchAddress { get; set; }
        public string Contactor { get; set; }
        public string TelePhone { get; set; }
        public string DeliverContact { get; set; }
        public string OrderRemark { get; set; }
        /// <summary>
        /// EmpId is non-nullable while DriverId and DeliveryDriverId below are nullable, so only
        /// the driver fields can show that none was set.
        /// </summary>
        public long EmpId { get; set; }
        public string EmpName { get; set; }
        public string EmpMobilePhone { get; set; }
        public string CreateUserPhoneNumber { get; set; }
        public string EmpDepartmentName { get; set; }
        /// <summary>
        /// These bill-level totals are carried on each row. They are not summed from the rows here,
        /// so they can differ from the row values.
        /// </summary>
        public decimal? TotalWeight { get; set; }
        public decimal? TotalQty { get; set; }
        public decimal? TotalBaseUnitQty { get; set; }
        public decimal? TotalMinUnitQty { get; set; }
        public decimal? TotalAmount { get; set; }
        public decimal? TotalDiscountAmount { get; set; }
        public decimal? TotalGiveAmount { get; set; }
        public decimal? CostDiscountAmount { get; set; }
        public string CostDiscountRemark { get; set; }
        public long? DriverId { get; set; }
        public string DriverName { get; set; }
        public long? DeliveryDriverId { get; set; }
        public string DeliveryDriverName { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public long CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public long ModifyUserId { get; set; }
        public string ModifyUserName { get; set; }
        public DateTime? CreateTime { get; set; }
        public long? LastPrintUserId { get; set; }
        public string LastPrintUserName { get; set; }
        /// <summary>
        /// Unlike the other timestamps this one is non-nullable, so an absent value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime LastPrintTime { get; set; }
        public long? AuditUserId { get; set; }
        public string AuditUserName { get; set; }
        public DateTime? AuditTime { get; set; }
        public long? ICUserId { get; set; }
        public string ICUserName { get; set; }
        public DateTime? ICBillDate { get; set; }
        /// <summary>
        /// Cost, gross and tax figures are independent values; no code here derives gross from cost
        /// or amount.
        /// </summary>
        public decimal? MinUnitProdCost { get; set; }
        public decimal? ProdUnitCost { get; set; }
        public decimal? SaleCost { get; set; }
        public decimal? SaleGross { get; set; }
        public decimal? TaxAmount { get; set; }
        public long? ProdBrandId { get; set; }
        public long? ProdCategoryId { get; set; }
        public long? ProdBreedId { get; set; }
        public string ProdCategoryName { get; set; }
        public string MnemonicCode { get; set; }
        public string CustDefinedTypeName { get; set; }
    }

    /// <summary>
    /// 单位实体
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// 商品Id
        /// </summary>
        public long? ProdId { get; set; }

        /// <summary>
        /// 单位Id
        /// </summary>
        public long? UnitId { get; set; }

        /// <summary>
        /// 单位名
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 转换率
        /// </summary>
        public decimal UnitFactor { get; set; }

        /// <summary>
        /// 单位类型ID UnitTypeEnum
        /// 取值范围: 1: 基本单位, 2: 辅助单位, 3: 最小单位
        /// </summary>
        public int UnitType { get; set; }

        /// <summary>
        /// 单位类型名称
        /// </summary>
        public string UnitTypeName { get; set; }
    }
}

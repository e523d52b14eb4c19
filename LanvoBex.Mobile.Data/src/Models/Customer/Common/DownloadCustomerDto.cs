using System;

namespace LanvoBex.Mobile.Data.Models.Customer.Common
{
    /// <summary>
    /// 下载的客户信息（保存到本地客户表）
    /// </summary>
    public class DownloadCustomerDto
    {
        public long Id { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime ModifyTime { get; set; }
        public bool IsValid { get; set; }
        public int Type { get; set; }
        public long? PhotoId { get; set; }
        public string PhotoKey { get; set; }
        public string KeySrcType { get; set; }
        public string PhotoUrl { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public long CustChannelTypeId { get; set; }
        public long CustTypeId { get; set; }
        public string Address { get; set; }
        public DateTime? DoBillDate { get; set; }
        public DateTime? VisitDate { get; set; }
        public DateTime? MyVisitDate { get; set; }
        public string Contactor { get; set; }
        public string TelePhone { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public bool HasVisit { get; set; }
        public DateTime? NextPlanVisitDate { get; set; }
        public long StdCustId { get; set; }
        public long CustomerLevelId { get; set; }
        public int Status { get; set; }
        public long BranchId { get; set; }
        public long DistributorId { get; set; }
        public long DistributorContractId { get; set; }
        public long CompanyId { get; set; }
        public long CustomerSystemId { get; set; }
        public long OrgId { get; set; }
        public long BussLineId { get; set; }
        public long RegionId { get; set; }
        public string RegionFullPath { get; set; }
        public string RegionFullName { get; set; }
        public string GeoHashCode { get; set; }
        public bool IsGold { get; set; }
        public bool IsRelFcCust { get; set; }
        public int SourceSysType { get; set; }
        public bool IsImageStore { get; set; }
        public string PinCode { get; set; }
        public bool IsWelnoto { get; set; }
        public long CustSmallTypeId { get; set; }
        public long CustTinyTypeId { get; set; }
        public int? DalviTorClass { get; set; }
        public bool IsDalviTorCust { get; set; }
        public int CustomerLable { get; set; }
        public string CustomerLableName { get; set; }
        public bool IsChain { get; set; }
        public long? ChainId { get; set; }
        public string ChainName { get; set; }
        public long? MarketId { get; set; }
        public string MarketName { get; set; }
        public string CustomerSalesLabel { get; set; }
        public decimal? AverageExpense { get; set; }
        public long CustGroupId { get; set; }
        public string SimpleName { get; set; }
        public int ActivityStatus { get; set; }
        public int? StdCusStatus { get; set; }
        public bool IsShop { get; set; }
        public string AMapPoiId { get; set; }
        public bool? IsTryAss { get; set; }
        public bool IsAutoCreateFromAmap { get; set; }
        public bool? IsAmapCompleted { get; set; }
        public string VerifyType { get; set; }
        public int? VerifyStatus { get; set; }
        public string VerifyRemark { get; set; }
        public long? SaleLineId { get; set; }
        public string SaleLineName { get; set; }
        public bool? HasPriceSet { get; set; }
        public string StdCustInvestType { get; set; }
        public string StdCustFarmersMarketAttr { get; set; }
        public string StdCustClassification { get; set; }
        public string StdCustVisitFrequency { get; set; }
        public decimal? RennorixCouponAmount { get; set; }
        public bool? IsShopTop { get; set; }
        public bool? IsSaleReportCommit { get; set; }
        public bool? IsMovingSellCommit { get; set; }
    }
}

/*
 * Converts downloaded customer and visit-plan records into the entity types kept in the local
 * store. The two ToSaveToEntity overloads are extension methods, and the compiler picks one by the
 * type of the record it is called on. Each builds and returns a new entity with an object
 * initializer and touches no shared state, so the result is ready to save as soon as it is
 * returned. Neither method checks self for null, so calling either on a null record throws a
 * NullReferenceException at the first member read.
 */
using EzPinyin;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Common;

namespace LanvoBex.Mobile.Service.Extensions
{
    /// <summary>
    /// Maps downloaded records onto local database entities; every field is copied as is except the
    /// derived pinyin keys and the cast plan status.
    /// </summary>
    public static class CustomerExtensions
    {
        /// <summary>
        /// Builds a customer entity from a download record, adding pinyin search keys derived from
        /// the name so local search can match by full spelling or by initials.
        /// </summary>
        public static CustomerEntity ToSaveToEntity(this DownloadCustomerDto self)
        {
            // The two pinyin keys are computed from Name only here, at mapping time, so they match
            // the name the server sent. Code that later changes Name on the entity must set
            // PinyinFull and PinyinAbbr again, or local search will still match the old name.
            // Every other property is taken from the member of the same name, so a field added to
            // both types stays empty on the entity until it is added to this list.
            return new CustomerEntity()
            {
                Id = self.Id,
                CreateTime = self.CreateTime,
                ModifyTime = self.ModifyTime,
                IsValid = self.IsValid,
                Type = self.Type,
                PhotoId = self.PhotoId,
                PhotoKey = self.PhotoKey,
                KeySrcType = self.KeySrcType,
                PhotoUrl = self.PhotoUrl,
                Name = self.Name,
                Code = self.Code,
                CustChannelTypeId = self.CustChannelTypeId,
                CustTypeId = self.CustTypeId,
                Address = self.Address,
                DoBillDate = self.DoBillDate,
                VisitDate = self.VisitDate,
                MyVisitDate = self.MyVisitDate,
                Contactor = self.Contactor,
                TelePhone = self.TelePhone,
                Longitude = self.Longitude,
                Latitude = self.Latitude,
                HasVisit = self.HasVisit,
                NextPlanVisitDate = self.NextPlanVisitDate,
                StdCustId = self.StdCustId,
                CustomerLevelId = self.CustomerLevelId,
                Status = self.Status,
                BranchId = self.BranchId,
                DistributorId = self.DistributorId,
                DistributorContractId = self.DistributorContractId,
                CompanyId = self.CompanyId,
                CustomerSystemId = self.CustomerSystemId,
                OrgId = self.OrgId,
                BussLineId = self.BussLineId,
                RegionId = self.RegionId,
                RegionFullPath = self.RegionFullPath,
                RegionFullName = self.RegionFullName,
                GeoHashCode = self.GeoHashCode,
                IsGold = self.IsGold,
                IsRelFcCust = self.IsRelFcCust,
                SourceSysType = self.SourceSysType,
                IsImageStore = self.IsImageStore,
                PinCode = self.PinCode,
                IsWelnoto = self.IsWelnoto,
                CustSmallTypeId = self.CustSmallTypeId,
                CustTinyTypeId = self.CustTinyTypeId,
                DalviTorClass = self.DalviTorClass,
                IsDalviTorCust = self.IsDalviTorCust,
                CustomerLable = self.CustomerLable,
                CustomerLableName = self.CustomerLableName,
                IsChain = self.IsChain,
                ChainId = self.ChainId,
                ChainName = self.ChainName,
                MarketId = self.MarketId,
                MarketName = self.MarketName,
                CustomerSalesLabel = self.CustomerSalesLabel,
                AverageExpense = self.AverageExpense,
                CustGroupId = self.CustGroupId,
                SimpleName = self.SimpleName,
                ActivityStatus = self.ActivityStatus,
                StdCusStatus = self.StdCusStatus,
                IsShop = self.IsShop,
                PinyinFull = PinyinHelper.GetPinyin(self.Name, string.Empty),
                PinyinAbbr = PinyinHelper.GetInitial(self.Name, null),
                AMapPoiId = self.AMapPoiId,
                IsTryAss = self.IsTryAss,
                IsAutoCreateFromAmap = self.IsAutoCreateFromAmap,
                IsAmapCompleted = self.IsAmapCompleted,
                VerifyType = self.VerifyType,
                VerifyStatus = self.VerifyStatus,
                VerifyRemark = self.VerifyRemark,
                SaleLineId = self.SaleLineId,
                SaleLineName = self.SaleLineName,
                HasPriceSet = self.HasPriceSet,
                StdCustInvestType = self.StdCustInvestType,
                StdCustFarmersMarketAttr = self.StdCustFarmersMarketAttr,
                StdCustClassification = self.StdCustClassification,
                StdCustVisitFrequency = self.StdCustVisitFrequency,
                RennorixCouponAmount = self.RennorixCouponAmount,
                IsShopTop = self.IsShopTop,
                IsSaleReportCommit = self.IsSaleReportCommit,
                IsMovingSellCommit = self.IsMovingSellCommit,
            };
        }

        /// <summary>
        /// Builds a visit-plan entity from a download record; Status is cast straight to
        /// EVisitPlanScheduleStatus, so a number with no matching member is kept as an unnamed enum
        /// value instead of failing.
        /// </summary>
        public static VisitPlanScheduleEntity ToSaveToEntity(this DownloadVisitPlanDto self)
        {
            // Flags such as IsValid, IsDeleted and IsDownLoad are copied apart from each other and
            // are not merged, so the entity keeps each one exactly as the record had it.
            return new VisitPlanScheduleEntity()
            {
                IsValid = self.IsValid,
                Id = self.Id,
                VisitCustPlanId = self.VisitCustPlanId,
                CompanyId = self.CompanyId,
                DistributorContractId = self.DistributorContractId,
                DistributorId = self.DistributorId,
                BranchId = self.BranchId,
                EmpId = self.EmpId,
                CustId = self.CustId,
                IsDownLoad = self.IsDownLoad,
                DownTime = self.DownTime,
                Status = (EVisitPlanScheduleStatus)self.Status,
                VisitDay = self.VisitDay,
                OrderbyNo = self.OrderbyNo,
                Remark = self.Remark,
                IsDeleted = self.IsDeleted,
                ShopId = self.ShopId,
            };
        }
    }
}

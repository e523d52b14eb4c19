/*
 * Fills a BillConfig from a loaded bill and builds request data from it. The two Apply overloads
 * copy a SeDoEditRetDto or a SaleOrderEditRetDto into a new BillConfig built from the given one.
 * Each splits the delivery contact into name and phone and picks the order type from the source
 * system. Each then looks up the bill type and sets either the bill's own id or the ids of the
 * order it was picked from. ToOptParam maps the config to product list parameters, and
 * ApplyFromAiSaveDto copies delivery and contact fields from a saved AI order.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Extensions.Bill
{
    public static class BillConfigExtension
    {
        /// <summary>
        /// isDraft clears BillId so no existing id is attached; isPickSedo means the sedo is being
        /// picked as a source, which stamps today's date and fills the sedo link fields instead of
        /// BillId.
        /// </summary>
        public static async Task<BillConfig> Apply(this BillConfig config, SeDoEditRetDto sedo, bool isDraft = false
            , bool isPickSedo = false)
        {
            // The single DeliverContact string supplies both Contact and PhoneNumber below.
            var (name, tel) = DeliveryContactHelper.Split(sedo.DeliverContact);
            var isShopleader = Enum.TryParse(sedo.SourceSysTypeId, out SourceSysTypeEnum sysType);
            // If parsing fails, sysType stays 0, so OrderType becomes 7. Only VanSale (16384) gives 2.
            var orderType = sysType == SourceSysTypeEnum.VanSale;


            // The parameter is reassigned, so every later step writes to this new instance, which
            // is what gets returned. EmpId survives only for subsidiary customers. CustContact
            // stays null when CustContacts is null, and contacts without an id get Id 0.
            config = new BillConfig(config)
            {
                OrderType = (OrderTypeEnum)(orderType ? 2 : 7),
                CustomerId = sedo.CustId,
                Address = sedo.DeliverAddr,
                Name = sedo.CustName,
                SaleType = sedo.SaleTypeId,
                DeliveryType = sedo.DelId,
                DeliveryTypeName = sedo.DeliverName,
                CompanyId = sedo.CompanyId,
                DistributorId = sedo.DistributorId,
                PurchaseDate = (isPickSedo) ? DateTime.Now : sedo.DoBillDate,
                CompanyBranchId = sedo.CompBranchId,
                BranchId = sedo.CompBranchId,
                BranchName = sedo.CompBranchName,
                PhoneNumber = tel,
                Contact = name,
                EmpId = sedo.IsSubsidiaryCust ? sedo.EmpId : (long?)null,
                SaleTypeName = sedo.SaleTypeName,
                IsSubsidiaryCustomer = sedo.IsSubsidiaryCust,
                ChannelTypeId = sedo.CustChannelTypeId,
                SedoExtDto = sedo.SedoExt,
                CustContact = sedo.CustContacts?.Select(t => new Custcontact
                {
                    CustContactor = t.Contactor,
                    Address = t.Address,
                    ContactTel = t.Telephone,
                    Id = t.Id ?? 0,
                    AddrTypeId = t.ContactType
                }).ToList(),
                ContactId = sedo.AddressId,
                Extra = new Extra
                {
                    Discounts = sedo.CostDiscountAmount,
                    DiscountsDesc = sedo.CostDiscountRemark,
                    BillRemark = sedo.Remark,
                    DeliveryCost = sedo.DeliveryCost,
                    CollectionAmount = sedo.CollectionAmount
                }
            };


            // For example, isDraft true gives a null BillId even though sedo.Id is set.
            if (isPickSedo == false)//不是提货单 用的是 BillId
            {
                config.BillId = isDraft == false ? sedo.Id : (long?)null;
                // When the lookup yields null, the ?. operators leave BillType and BillTypeName
                // null while BillTypeSubName is still copied.
                var type = await LovHelper.Instance.FindById(OrderTypeEnum.Sedo, sedo.BillTypeSubId).IgnoreExceptionAsync();
                config.BillType = type?.Code;
                config.BillTypeSubName = sedo.BillTypeSubName;
                config.BillTypeName = type?.Name;

                // OrderId and OrderNo describe the order this bill came from; they fill either the
                // sedo link or the pick link, never both.
                if (sedo.IsPickFromSedoOrder())
                {
                    config.SedoBillId = sedo.OrderId;
                    config.SedoBillNo = sedo.OrderNo;
                }
                else
                {
                    config.PickOrderId = sedo.OrderId;
                    config.PickerOrderNo = sedo.OrderNo;
                }
            }
            else //选择提货单
            {
                // Here the sedo's own Id and BillNo become the source link, and BillId, BillType
                // and BillTypeName are not set by this branch.
                config.SedoBillId = sedo.Id;
                config.SedoBillNo = sedo.BillNo;
            }

            return config;
        }


        /// <summary>
        /// Unlike the sedo overload, Extra is set only when not picking and carries no delivery
        /// cost or collection amount. BillTypeName first takes BillTypeSubName until a lookup
        /// replaces it.
        /// </summary>
        public static async Task<BillConfig> Apply(this BillConfig config, SaleOrderEditRetDto order, bool sedoPick = false)
        {
            // The service is used only in the sedoPick branch.
            var service = DependencyService.Get<IBaseDataService>();
            var (name, tel) = DeliveryContactHelper.Split(order.DeliverContact);
            var isShopleader = Enum.TryParse(order.SourceSysTypeId, out SourceSysTypeEnum sysType);
            var orderType = sysType == SourceSysTypeEnum.VanSale;


            config = new BillConfig(config)
            {
                OrderType = (OrderTypeEnum)(orderType ? 2 : 7),
                CustomerId = order.CustId,
                Address = order.DeliverAddr,
                Name = order.CustName,
                SaleType = order.SaleTypeId,
                DeliveryType = order.DelId,
                DeliveryTypeName = order.DeliverName,
                CompanyId = order.CompanyId,
                DistributorId = order.DistributorId,
                PurchaseDate = (sedoPick) ? DateTime.Now : order.DoBillDate,
                CompanyBranchId = order.CompBranchId,
                BranchId = order.CompBranchId,
                BranchName = order.CompBranchName,
                PhoneNumber = tel,
                Contact = name,
                EmpId = order.IsSubsidiaryCust ? order.EmpId : (long?)null,
                SaleTypeName = order.SaleTypeName,
                IsSubsidiaryCustomer = order.IsSubsidiaryCust,
                ChannelTypeId = order.CustChannelTypeId,
                BillTypeSubName = order.BillTypeSubName,
                BillTypeName = order.BillTypeSubName,
                CustContact = order.CustContacts?.Select(t => new Custcontact
                {
                    CustContactor = t.Contactor,
                    Address = t.Address,
                    ContactTel = t.Telephone,
                    Id = t.Id ?? 0,
                    AddrTypeId = t.ContactType
                }).ToList(),

                ContactId = order.AddressId
            };
            if (sedoPick)
            {
                config.PickOrderId = order.Id;
                config.PickerOrderNo = order.BillNo;
                // The subtype is matched by exact name against BillTypeSubName. No match gives
                // null BillType and BillTypeName, and a faulted query surfaces through task.Result
                // as an AggregateException.
                var type = await service.GetBillTypeSubsAsync("2201")
                    .ContinueWith(task => task.Result.FirstOrDefault(t => t.Name.Equals(order.BillTypeSubName)));

                config.BillType = type?.Code;
                config.BillTypeName = type?.Name;
                config.BillTypeSubName = order.BillTypeSubName;
            }
            else
            {
                config.BillId = order.Id;
                var type = await LovHelper.Instance.FindById(OrderTypeEnum.Order, order.BillTypeSubId).IgnoreExceptionAsync();
                config.BillTypeSubName = order.BillTypeSubName;
                config.BillType = type?.Code;
                config.BillTypeName = type?.Name;
                // Replaces the whole Extra, so any values the incoming config held there are
                // dropped.
                config.Extra = new Extra
                {
                    Discounts = order.CostDiscountAmount,
                    DiscountsDesc = order.CostDiscountRemark,
                    BillRemark = order.Remark
                };
            }
            return config;
        }

        /// <summary>
        /// The bill's customer, distributor and product limits as the web product list takes
        /// them.
        /// </summary>
        public static LanvoBex.Mobile.Data.Web.ProductOptParam ToOptParam(this BillConfig config)
        {
            // RegionType maps to RegionTypeId and BussinessLineId to BusinessLineId, while UserId
            // comes from the stored preferences rather than the config.
            return new LanvoBex.Mobile.Data.Web.ProductOptParam
            {
                CompanyId = config.CompanyId,
                CustomerId = config.CustomerId,
                DistributorId = config.DistributorId,
                BusinessLineId = config.BussinessLineId,
                ChannelTypeId = config.ChannelTypeId,
                CustTypeId = config.CustTypeId,
                StandardMarketId = config.StandardMarketId,
                RegionTypeId = config.RegionType,
                UserId = Services.PreferenceService.UserId,
                BranchId = config.BranchId,
                BarCode = config.BarCode,
            };
        }

        /// <summary>
        /// Takes the delivery, address and contact the AI order was saved with.
        /// </summary>
        public static void ApplyFromAiSaveDto(this BillConfig config, LanvoBex.Mobile.Data.Web.Request.AiOrderSaveBillReqDto dto)
        {
            // A null dto leaves the config unchanged; otherwise all six fields are overwritten,
            // including with null values from the dto.
            if (dto == null) return;
            config.DeliveryType = dto.DeliveryType;
            config.DeliveryTypeName = dto.DeliveryTypeName;
            config.Address = dto.AddressName;
            config.ContactId = dto.ContactId;
            config.Contact = dto.Contactor;
            config.PhoneNumber = dto.ContactTel;
        }
    }
}

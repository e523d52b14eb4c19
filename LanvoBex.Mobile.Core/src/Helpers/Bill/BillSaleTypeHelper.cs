/*
 * Decides which sale types a bill may offer for a distributor. Both methods first ask
 * IBaseDataService, with PreferenceService.CompanyId, whether the customized sale type switch is
 * on for that distributor. When it is on, they answer from the fixed CustomizeSaleTypes table.
 * When it is off, the default stays the preset and the list comes from a server query.
 * GetDefaultSaleType swallows every failure and returns the preset, while GetAvailableSaleTypes
 * lets failures reach its caller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.Services;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers.Bill
{
    public class BillSaleTypeHelper
    {
        /// <summary>
        /// Keyed by sale type code, and each entry's Code equals its key, so a key found here can
        /// be returned directly as a code.
        /// </summary>
        public static readonly Dictionary<string, SaleTypeDto> CustomizeSaleTypes = new Dictionary<string, SaleTypeDto>
        {
            [SaleTypeCodeEnum.SellCredit] = new SaleTypeDto {Code = SaleTypeCodeEnum.SellCredit, Name = "赊销"},
            [SaleTypeCodeEnum.CashOnDelivery] = new SaleTypeDto
                {Code = SaleTypeCodeEnum.CashOnDelivery, Name = "货到付款"},
            [SaleTypeCodeEnum.AdvancePayment] = new SaleTypeDto
                {Code = SaleTypeCodeEnum.AdvancePayment, Name = "预收款"}
        };

        public static async Task<string> GetDefaultSaleType(long distributorId, string presetSaleType, CancellationToken token = default(CancellationToken))
        {
            try
            {
                // A non-positive distributor id skips the service call and leaves the preset
                // unchanged.
                if (distributorId <= 0)
                    return presetSaleType;
                var isCustomizeSaleTypeOpen =
                    await DependencyService.Get<IBaseDataService>().IsCustomizedSaleTypeOpenAsync(PreferenceService.CompanyId,
                        distributorId, token);
                if (isCustomizeSaleTypeOpen)
                {
                    // if invalid the selected default sale type, then set cash on delivery
                    if (!string.IsNullOrEmpty(presetSaleType) && CustomizeSaleTypes.ContainsKey(presetSaleType))
                        return presetSaleType;
                    // A preset that is empty or not in the table falls back to cash on delivery.
                    // The entry is always present, so the ?? branch is never taken. For example, a
                    // preset "X" yields SaleTypeCodeEnum.CashOnDelivery.
                    return CustomizeSaleTypes[SaleTypeCodeEnum.CashOnDelivery]?.Code ?? presetSaleType;
                }
            }
            catch
            {
                // ignored
            }
            return presetSaleType;
        }

        public static async Task<List<SaleTypeDto>> GetAvailableSaleTypes(long distributorId, string presetSaleType,
            CancellationToken token = default(CancellationToken))
        {
            var isCustomizeSaleTypeOpen =
                      await DependencyService.Get<IBaseDataService>().IsCustomizedSaleTypeOpenAsync(PreferenceService.CompanyId,
                          distributorId, token);
            if (isCustomizeSaleTypeOpen)
            {
                // An empty or unknown preset offers all three customized types.
                if (string.IsNullOrEmpty(presetSaleType) || !CustomizeSaleTypes.ContainsKey(presetSaleType))
                {
                    return CustomizeSaleTypes.Values.ToList();
                }
                // An advance-payment preset offers only advance payment. Any other known preset,
                // such as SellCredit, offers itself plus advance payment, in that order.
                if (presetSaleType == SaleTypeCodeEnum.AdvancePayment)
                    return new List<SaleTypeDto>
                    {
                        CustomizeSaleTypes[SaleTypeCodeEnum.AdvancePayment]
                    };
                return new List<SaleTypeDto>
                {
                    CustomizeSaleTypes[presetSaleType],
                    CustomizeSaleTypes[SaleTypeCodeEnum.AdvancePayment]
                };
            }
            var saleTypeTask = DependencyService.Get<IBaseDataService>().QuerySaleTypesAsync(new SaleTypeCondition
            {
                IsValid = true,
                LovTypeCode = "SaleType"
            });
            // OnlyOnRanToCompletion cancels the continuation when the query faults or is canceled,
            // so the await then throws a cancellation exception rather than the query's own error.
            // A null Result yields null rather than an empty list.
            return await saleTypeTask.ContinueWith(task => task.Result?.Items,
                TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously);
        }
    }
}

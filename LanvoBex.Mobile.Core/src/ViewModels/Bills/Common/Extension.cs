/*
 * Builds the cache key for a company, distributor and customer by joining the three ids with
 * dashes and passing the text through SecurityHelper.Md5 and Hex; both overloads give equal keys
 * for equal ids.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Request.Sedos.Promotion;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    /// <summary>
    /// 通用扩展方法
    /// </summary>
    static class Extension
    {
        public static string Key(this PurchaseGiftRequestDto request)
        {
            return Key(request.CompanyId, request.DistributorId, request.CustomerId);
        }

        public static string Key(long companyId, long distributorId, long customerId)
        {
            // Example: ids 1, 2 and 3 give the text "1-2-3" before hashing, and the dashes keep 12
            // and 3 apart from 1 and 23.
            return SecurityHelper.Md5($"{companyId}-{distributorId}-{customerId}").Hex();
        }
    }
}

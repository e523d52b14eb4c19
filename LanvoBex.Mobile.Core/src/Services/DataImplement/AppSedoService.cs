/*
 * Wraps the local sales order service so order details are normalized before saving and an upload
 * is started afterwards. Create and update mark each detail as special-price or gift, then round
 * its price and quantity to the configured decimal lengths before the base save. Reads apply the
 * same rounding to the returned details. GlobalDataUploadHelper.Instance.Run is called after each
 * create or update without forceRemote, and after every cancel. The remote order list is fetched
 * only when the device has internet access.
 */
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xamarin.Essentials;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.Services.DataImplement
{
    public class AppSedoService : LocalSedoOrderService
    {
        public override async Task<SeDoQueryRetDto> CreateAsync(SeDoCreateOrUpdateDto dto, bool forceRemote = false)
        {
            // A null dto or detail list skips the loop. Null company, distributor or customer ids
            // are passed to the gift check as 0. A detail with no price approval or no plan id
            // compares null > 0, which is false, so it is not marked special.
            dto?.SeDoDetls?.ForEach(detail =>
            {
                // 标记是否特价
                detail.IsSpecial = detail.DetailPriceApproval?.PromotionPlanId > 0;
                // 标记是否赠品
                detail.IsGift = ProductFullGiftHelper.Instance.IsGift(dto.CompanyId ?? 0, dto.DistributorId ?? 0, dto.CustId ?? 0, detail.ProdId);
                
                // 价格按金额精度保留小数
                detail.Price = decimal.Round(detail.Price, SystemParamHelper.CurrencyDecimalLength);
                // 数量按数量精度保留小数
                detail.Quantity = decimal.Round(detail.Quantity, SystemParamHelper.QuantityDecimalLength);
            });
            var result = await base.CreateAsync(dto, forceRemote);
            // With forceRemote set no upload is started; only the other saves trigger it.
            if (!forceRemote)
            {
                this.AddSyncQueue();
            }
            return result;
        }

        public override async Task<bool> UpdateAsync(long id, SeDoCreateOrUpdateDto dto, bool forceRemote = false)
        {
            // decimal.Round uses banker's rounding, so with 2 decimals 1.225 becomes 1.22 and
            // 1.235 becomes 1.24.
            dto?.SeDoDetls?.ForEach(detail =>
            {
                // 标记是否特价
                detail.IsSpecial = detail.DetailPriceApproval?.PromotionPlanId > 0;
                // 标记是否赠品
                detail.IsGift = ProductFullGiftHelper.Instance.IsGift(dto.CompanyId ?? 0, dto.DistributorId ?? 0, dto.CustId ?? 0, detail.ProdId);
                
                // 价格按金额精度保留小数
                detail.Price = decimal.Round(detail.Price, SystemParamHelper.CurrencyDecimalLength);
                // 数量按数量精度保留小数
                detail.Quantity = decimal.Round(detail.Quantity, SystemParamHelper.QuantityDecimalLength);
            });
            var result = await base.UpdateAsync(id, dto, forceRemote);
            if (!forceRemote)
            {
                this.AddSyncQueue();
            }
            return result;
        }

        public override async Task<SeDoEditRetDto> GetAsync(long id)
        {
            SeDoEditRetDto res = await base.GetAsync(id);
            // A null result is returned unchanged. Special and gift flags are not recomputed on
            // read; only the rounding is applied.
            res?.SeDoDetls?.ForEach(detail =>
            {
                // 价格按金额精度保留小数
                detail.Price = decimal.Round(detail.Price, SystemParamHelper.CurrencyDecimalLength);
                // 数量按数量精度保留小数
                detail.Quantity = decimal.Round(detail.Quantity, SystemParamHelper.QuantityDecimalLength);
            });
            return res;
        }

        public override async Task<OrderOperateResult> CancelAsync(params long[] ids)
        {
            var res = await base.CancelAsync(ids);
            // Cancel starts the upload every time, whatever result the base returns.
            this.AddSyncQueue();
            return res;
        }

        /// <summary>
        /// 是否拉取订单列表
        /// 离线数据仅适用于查看下载数据以外单据部分
        /// </summary>
        protected override bool IsFetchRemoteOrderList => Connectivity.NetworkAccess == NetworkAccess.Internet;

        /// <summary>
        /// 上传
        /// </summary>
        private void AddSyncQueue()
        {
            // The call is not awaited, so the save returns as soon as Run returns.
            GlobalDataUploadHelper.Instance.Run();
        }
    }
}

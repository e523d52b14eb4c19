/*
 * Manages the coupons for an order. Scanned codes are matched on the server and gathered in
 * CouponList, where each coupon carries its own IsChoose flag; ChooseList holds only the confirmed
 * subset. Toggling flags changes nothing until ConfirmChoose copies the flagged coupons into
 * ChooseList, and every change to ChooseList recomputes CouponAmount through the
 * collection-changed handler. OpenChooseCoupon stores the bill config that match requests read,
 * and CopyToSedoDto writes the confirmed ids and amount into the save dto.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Sedos.Coupon;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class CouponControlViewModel : ViewModelBase
    {
        private BillConfig _billConfig;
        private ISedoOrderService _sedoOrderService;
        private CartService _cartService;
        private IScanCodeService _scanCodeService;

        /// <summary>
        /// 已匹配列表
        /// </summary>
        public ObservableRangeCollection<MatchCouponModel> CouponList { get; } = [];

        /// <summary>
        /// 已选择列表
        /// </summary>
        public ObservableRangeCollection<MatchCouponModel> ChooseList { get; } = [];

        /// <summary>
        /// Set when the scanner opens and cleared in the scan callback once the popup push and the
        /// match have been started, not when they finish.
        /// </summary>
        public bool IsOpeningSanPage { get; set; }


        public CouponControlViewModel()
        {
            _sedoOrderService = GetService<ISedoOrderService>();
            _scanCodeService = DependencyService.Get<IScanCodeService>();
            _cartService = CartService.Current;
            // Every change to ChooseList recomputes the amount until OnPageDestroy removes this
            // handler.
            ChooseList.CollectionChanged += ChooseListOnCollectionChanged;
        }

        private decimal? _couponAmount;
        public decimal? CouponAmount
        {
            get => _couponAmount;
            set => SetProperty(ref _couponAmount, value);
        }

        private void ChooseListOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CalculateCouponAmount();
        }

        /// <summary>
        /// The sum is taken from ChooseList, so toggling a flag without confirming does not change
        /// it. For example, two
        /// chosen coupons of 10 and 5 give 15. An empty CouponList gives null rather than 0.
        /// </summary>
        private void CalculateCouponAmount()
        {
            if (CouponList.Count == 0)
            {
                CouponAmount = null;
                return;
            }
            decimal amount = 0;
            foreach (var model in ChooseList)
            {
                amount += model.Dto.Amount;
            }
            CouponAmount = amount;
        }


        public override void OnPageDestroy()
        {
            base.OnPageDestroy();
            ChooseList.CollectionChanged  -= ChooseListOnCollectionChanged;
        }

        public Task OpenChooseCoupon(BillConfig billConfig)
        {
            _billConfig = billConfig;
            // An empty CouponList goes straight to the scanner; otherwise the list popup opens,
            // and ContinueScanCommand can reopen the scanner from there.
            if (CouponList.Count == 0)
            {
                return OpenScanPage();
            }
            return OpenCouponListPage();
        }

        public async Task OpenScanPage()
        {
            IsOpeningSanPage = true;
            _scanCodeService.startScaning(result =>
            {
                // The result is handled on the main thread because it pushes a popup and adds to
                // bound collections. The popup opens without animation while the match runs.
                Device.BeginInvokeOnMainThread(() =>
                {
                 OpenCouponListPage(false);
                 MatchCouponAsync(result);
                 IsOpeningSanPage = false;
                });
            });
        }

        private Task OpenCouponListPage(bool animation = true)
        {
            return NavigationHelper.PushPopupAsync(new MatchCouponListPopup(this), animation);
        }


        private async Task MatchCouponAsync(string code)
        {
            // The scanned code is used directly as the coupon set id, so only numeric codes pass;
            // a code such as "abc" gets an alert and no request is sent.
            if (!long.TryParse(code, out long id))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DialogService.Alert("该券码无效");
                });
                return;
            }

            // A code already in CouponList is rejected before the server is called, which keeps
            // ids in the list unique.
            if (CouponList.Any(coupon => coupon.Dto.Id == id))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DialogService.Alert("该券码已存在");
                });
                return;
            }

            try
            {
                var result = await _sedoOrderService.MatchCouponAsync(GenerateReqDto(id));
                // A matched coupon starts flagged but is not in ChooseList, so CouponAmount does
                // not change until the user confirms.
                CouponList.Add(new MatchCouponModel(result)
                {
                    IsChoose = true
                });

            }
            catch (Exception e)
            {
                DialogService.Alert(GetMessageForHttpException(e) ?? "");
            }
        }

        private MatchCouponReqDto GenerateReqDto(long couponId)
        {
            MatchCouponReqDto req = new MatchCouponReqDto();
            req.BillId = _billConfig?.BillId;
            // Without a bill config, the bill id stays null and the customer id falls back to 0.
            req.CustomerId = _billConfig?.CustomerId ?? 0;
            req.CouponSetId = couponId;
            // Only accessory and mat-accessory cart items with bind type None are sent as request
            // details.
            var accessoryItemList = _cartService.GetAll(OrderItemType.Accessory , SedoProductBindType.None);
            var matAccessoryItemList = _cartService.GetAll(OrderItemType.MatAccessory ,SedoProductBindType.None);
            List<CartItem> allList = new List<CartItem>();
            allList.AddRange(accessoryItemList);
            allList.AddRange(matAccessoryItemList);
            List<MatchCouponDetailReqDto> details = new List<MatchCouponDetailReqDto>();
            foreach (var cartItem in allList)
            {
                details.Add(new MatchCouponDetailReqDto()
                {
                    ItemType = cartItem.ItemType.GetHashCode().ToString(),
                    IsWelnoto = cartItem.IsWelnoto,
                    ProdId = cartItem.ProductId
                });
            }
            req.Details = details;
            return req;
        }

        /// <summary>
        /// 确认选择
        /// </summary>
        public void ConfirmChoose()
        {
            // Clearing first drops coupons that were unflagged in the popup. The last change event
            // leaves CouponAmount as the sum of the flagged coupons.
            ChooseList.Clear();
            ChooseList.AddRange(CouponList.Where(coupon => coupon.IsChoose));
        }

        /// <summary>
        /// 填充选择
        /// </summary>
        public async Task FillSelectedCouponsAsync(List<long> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return;
            }
            var list = await  _sedoOrderService.GetCouponByIdsAsync(new QueryCouponsReqDto()
            {
                CouponSetIds = ids
            });

            List<MatchCouponModel> tempList = new List<MatchCouponModel>();
            foreach (var coupon in list)
            {
                // Coupons already in CouponList are skipped, so restoring the same ids twice does
                // not duplicate them.
                if (CouponList.All(c => c.Dto.Id != coupon.Id))
                {
                    tempList.Add(new MatchCouponModel(coupon)
                    {
                        IsChoose = true
                    });
                }
            }
            // CouponList is filled before ChooseList. When ChooseList's change event recomputes
            // the amount, CouponList is therefore not empty and a sum is produced instead of null.
            CouponList.AddRange(tempList);
            ChooseList.AddRange(tempList);
        }

        public void Reset()
        {
            // CouponList is cleared first, so clearing ChooseList then finds it empty and sets
            // CouponAmount to null rather than 0.
            CouponList.Clear();
            ChooseList.Clear();
        }
        
        /// <summary>
        /// 已有的有效的 恢复
        /// </summary>
        public void ResetChoose()
        {
            // Re-derives each flag from ChooseList by id, so a coupon flagged in the popup but
            // never confirmed goes back to unchosen.
            foreach (var coupon in CouponList)
            {
                coupon.IsChoose = ChooseList.Any(choose => choose.Dto.Id == coupon.Dto.Id);
            }
        }
        

        public void CopyToSedoDto(SeDoCreateOrUpdateDto dto)
        {
            // With no confirmed coupons the ids are null rather than an empty list, and a null
            // amount is written as 0.
            dto.CouponSetIds = ChooseList.Count == 0 ? null : ChooseList.Select(coupon => coupon.Dto.Id).ToList();
            dto.SedoExt ??= new SedoExtDto();
            dto.SedoExt.CouponAmount = CouponAmount ?? 0;
        }

    }
}

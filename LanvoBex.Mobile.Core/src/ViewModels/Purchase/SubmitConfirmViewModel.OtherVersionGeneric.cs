/*
 * Adds full-gift and full-reduction promotion handling, price approval and credit checks to the
 * non-generic submit-confirm view model, typed over a customer-info view model.
 * ComputeFullGiftAsync builds a request from the gift-type cart lines and sends it to the order
 * service. It re-applies the user's gift choices, adds the returned gifts to the cart, writes
 * reduction amounts and match flags back onto cart units, and raises change notifications for the
 * totals. While _isComputingFullGift is positive, CheckSubmitAsync shows a toast and returns true
 * without calling the base check. The two item handlers open popups whose results start a
 * recomputation, and the remaining public methods fill in and check the outgoing order DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder.PriceApproval;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PriceApproval;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Stores.Common;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Purchase
{
    public abstract class SubmitConfirmViewModel<CustInfo> : SubmitConfirmViewModel
        where CustInfo : CustomerInfoViewModel
    {
        /// <summary>
        /// Supplies the bill type used for the request's BillTypeSubId and the customer and
        /// distributor ids used by the modify popup.
        /// </summary>
        public abstract CustInfo Overview { get; set; }
        /// <summary>
        /// Every gift from the latest computation response, before per-promotion filtering; the
        /// gift pick popup offers its choices from this list.
        /// </summary>
        public List<GiftInfo> PromotionGifts { get; } = new List<GiftInfo>();
        /// <summary>
        /// Gifts the user has chosen, at most one kept per promotion and original product by
        /// HandleItemChangeRequest. Entries whose RuleId no longer matches the response are dropped
        /// during computation.
        /// </summary>
        public List<GiftInfo> UserSelectedGifts { get; } = new List<GiftInfo>();
        /// <summary>
        /// A counter rather than a flag, so overlapping computations each add one and take one
        /// away; each explicit return in ComputeFullGiftAsync decrements it.
        /// </summary>
        private int _isComputingFullGift = 0;
        /// <summary>
        /// The approval choice from the previous approval round, passed back into the approval page
        /// on the next round.
        /// </summary>
        private PriceApprovalInfo _selectedApprovalInfo;

        protected SubmitConfirmViewModel(bool isLocal, long orderId = 0) : base(isLocal, orderId)
        {
        }


        /// <summary>
        /// 价格批准陪送单，使用这个金额
        /// </summary>
        public override decimal TotalAmount
        {
            get
            {
                // Clamped at zero: RealPrice 100, Discounts 30 and FullReductionAmount 80 give
                // -10, so 0 is returned.
                var result = RealPrice - Discounts - FullReductionAmount;
                return result >= 0 ? result : 0;
            }
        }

        /// <summary>
        /// 满减金额
        /// </summary>
        public decimal FullReductionAmount => Cart.Items.Sum(t =>
        {
            // Lines without units add nothing to the sum.
            if (t.Units.Count <= 0)
            {
                return 0;
            }

            // A non-null ApproitionReductionAmount wins over FullReductionAmount: 5 and 8 give 5,
            // while null and 8 give 8.
            return t.Units.Sum(x=>
                x.ApproitionReductionAmount ?? x.FullReductionAmount);
        });

        /// <summary>
        /// Builds the full-gift request from cart lines. IsJoinGift is true only when the
        /// distributor's activation-promotion parameter is on and IsParticipateInFullGift is set,
        /// and BillTypeSubId comes from looking up Overview.BillType.
        /// </summary>
        private async Task<FullGiftReqDto> GenerateFullGiftReqDto()
        {
            var activationPromotionOpen = await SystemParamHelper.Instance.QueryIsPreSaleOrderActivationPromotionAsync(BillConfig.DistributorId);
            var isJoinGift = activationPromotionOpen && IsParticipateInFullGift;
            var reqDto = new FullGiftReqDto
            {
                Id = Order?.Id,
                CustId = BillConfig.CustomerId,
                IsJoinGift = isJoinGift,
                BillTypeSubId = await LovHelper.Instance
                    .FindByCode(OrderTypeEnum.SaleOrder, Overview.BillType).ContinueWith(task => task.Result.Id),
                DistributorId = BillConfig.DistributorId,
                SedoDetailList = new List<FullGiftDetailDto>(),
            };
            var productCartItems = Cart.GetAll(OrderItemType.SedoGift, SedoProductBindType.PresaleBath).ToList();
            foreach (var item in productCartItems)
            {
                if (item.Units == null || item.Units.Count == 0)
                {
                    continue;
                }

                foreach (var unit in item.Units)
                {
                    // Units with zero or negative quantity or price are left out of the request.
                    if (unit.Quantity <= 0 || unit.Price <= 0)
                    {
                        continue;
                    }
                    // XID joins product, additional and unit ids as text, so product 12,
                    // additional id 3 and unit 4 give "1234".
                    var sedoDetailDto = new FullGiftDetailDto
                    {
                        BindType = default,
                        XID = $"{item.ProductId}{item.AdditionalId}{unit.UnitId}",
                        Price = unit.Price,
                        ProdId = item.ProductId,
                        Quantity = unit.Quantity,
                        UnitId = unit.UnitId,
                        ItemType = ((int)item.ItemType).ToString(),
                    };
                    // Only SedoGift lines are sent, even though GetAll is also asked for
                    // presale-batch lines.
                    if (item.ItemType == OrderItemType.SedoGift)
                    {
                        reqDto.SedoDetailList.Add(sedoDetailDto);
                    }
                }
            }

            return reqDto;
        }

        public override async Task ComputeFullGiftAsync()
        {
            foreach (var item in BillItems)
            {
                item.RaiseOnCustomerChanged();
            }

            // Incremented before the first await so CheckSubmitAsync sees the computation as
            // running during every service call.
            _isComputingFullGift++;

            // With no gift-type lines, gift lines from an earlier computation are removed and
            // nothing is sent to the service.
            if (Cart.Items.Count(item => item.ItemType == OrderItemType.SedoGift) <= 0)
            {
                Cart.RemoveBy(OrderItemType.SkinCheckProduct);
                _isComputingFullGift--;
                return;
            }

            // A null request ends the computation without touching the cart or the previous
            // results.
            var reqDto = await GenerateFullGiftReqDto().IgnoreExceptionAsync();
            if (reqDto == null)
            {
                _isComputingFullGift--;
                return;
            }

            // Old gift lines are cleared here so that only the gifts added below remain
            // afterwards.
            Cart.RemoveBy(OrderItemType.SkinCheckProduct);
            
            PromotionGifts.Clear();
            
            var activationPromotionOpen = await SystemParamHelper.Instance
                .QueryIsPreSaleOrderActivationPromotionAsync(BillConfig.DistributorId);
            // With the activation promotion off, every unit's reduction is reset to zero and the
            // totals are refreshed; gift lines stay removed.
            if (!activationPromotionOpen)
            {
                foreach (var item in Cart.Items)
                {
                    foreach (var unit in item.Units)
                    {
                        unit.FullReductionAmount = 0;
                    }
                }
                _isComputingFullGift--;
                RaisePropertyChanged(nameof(TotalAmount), nameof(TotalDiscounts), nameof(FullReductionAmount));
                return;
            }

            /*
              计算满赠、满减
              作为直接销售单里的 皮肤自检产品 进行逻辑计算
             */
            var resDto = await _orderService.ComputeFullGiftForSaleAsync(reqDto, RequestCancellationTokenSource.Token)
                .IgnoreExceptionAsync(true);
            // Gift selection and cart insertion run only when the response carries at least one
            // gift.
            if (resDto?.Gifts?.Count > 0)
            {
                foreach (var gift in resDto.Gifts)
                {
                    // A gift whose product already sits in the saved order's details with
                    // ItemTypeId int.MaxValue counts as chosen by the user.
                    if (Order != null
                        && Order.SaleOrderDetls.FirstOrDefault(t => t.ProdId == gift.ProductId
                                                                    && t.ItemTypeId == int.MaxValue) != null)
                    {
                        UserSelectedGifts.Add(gift);
                    }
                }

                PromotionGifts.AddRange(resDto.Gifts);

                // Produces one tuple per promotion and original product pair, taken from the first
                // matching gift. Gifts A(P1, old 10), B(P1, old 10) and C(P2, old 10) yield two
                // tuples.
                var promotionIds = resDto.Gifts.Distinct(
                    new Compare<GiftInfo>(
                        (l, r) => l.PromitionId == r.PromitionId
                                  && l.OldProdId == r.OldProdId))
                    .Select(g => (g.PromitionId, g.RuleId, g.ProductId, g.UnitId, g.OldProdId)).ToList();
                foreach (var promotionId in promotionIds)
                {
                    //存在加价购则不执行以下逻辑
                    if (!resDto.Gifts.Any(t => t.PromitionId == promotionId.Item1 && t.GiftMode == 2))
                    {
                        //用户已选择赠品ruleId匹配不上，则默认为上一个赠品的选择替换了
                        var selectedGift = UserSelectedGifts.FirstOrDefault(t =>
                            t.PromitionId == promotionId.Item1 && t.OldProdId == promotionId.Item5);
                        // A missing choice also takes this branch; Remove(null) then changes
                        // nothing. A choice made under rule 4 when the response now offers rule 5
                        // is discarded.
                        if (selectedGift?.RuleId != promotionId.Item2)
                        {
                            UserSelectedGifts.Remove(selectedGift);
                            selectedGift = null;
                        }

                        if (selectedGift != null)
                        {
                            // Keeps only the chosen product among this pair's alternatives.
                            resDto.Gifts.RemoveAll(t => t.PromitionId == promotionId.Item1
                                                        && t.OldProdId == selectedGift.OldProdId
                                                        && t.ProductId != selectedGift.ProductId);
                        }
                        else
                        {
                            // Without a valid choice, only the default gifts of this pair are
                            // kept.
                            resDto.Gifts.RemoveAll(t => t.PromitionId == promotionId.Item1
                                                        && t.OldProdId == promotionId.Item5
                                                        && t.IsDefault == false);
                        }
                    }
                }
                
                // Maps each gift-line product to the warehouse of its first cart line; AddToCart
                // receives this map for the new gift lines.
                var warehouses = Cart.Items.Where(t => t.ItemType == OrderItemType.SedoGift)
                    .GroupBy(t => t.ProductId).ToDictionary(t => t.Key, t => new WareHouseDto
                    {
                        Id = t.FirstOrDefault().WarehouseId,
                        Name = t.FirstOrDefault().WarehouseName,
                    });
                await resDto.AddToCart(BillConfig.CustomerId, BillConfig.DistributorId, BillConfig.CompanyId, BillConfig.BranchId, BillConfig.ChannelTypeId, BillConfig.OrderType, warehouses, BillConfig.BusinessLine);
            }

            // Read after the filtering above, so match flags follow only the gifts kept. A null
            // response leaves both null, which clears earlier reduction and gift matches on the
            // units.
            var reductions = resDto?.FullReductions;
            var gifts = resDto?.Gifts;
            foreach (var cartItem in Cart.Items)
            {
                var isUpdateCart = false;
                // Discount-bound lines get neither reductions nor gift flags.
                if (cartItem.ItemType == OrderItemType.SedoGift
                    && cartItem.BindType != SedoProductBindType.Discount)
                {
                    var itemReductions = reductions?.Where(f => f.ProdId == cartItem.ProductId).ToList();
                    var itemGifts = gifts?.Where(g => g.OldProdId == cartItem.ProductId).ToList();
                    foreach (var unit in cartItem.Units)
                    {
                        //满减
                        var reductionDto = itemReductions?.FirstOrDefault(f => f.UnitId == unit.UnitId);
                        // A response reduction for this unit sets the amount; otherwise a unit
                        // that matched before is reset to 0.
                        if (reductionDto != null)
                        {
                            isUpdateCart = true;
                            unit.FullReductionAmount = reductionDto.DetailFrMatchAmount;
                        }
                        else if (unit.IsMatchedFullReduction)
                        {
                            isUpdateCart = true;
                            unit.FullReductionAmount = 0;
                        }
                        
                        //满赠
                        if (itemGifts?.FirstOrDefault(g => g.OldUnitId == unit.UnitId) != null)
                        {
                            isUpdateCart = true;
                            unit.IsMatchedFullGift = true;
                        }
                        else if (unit.IsMatchedFullGift)
                        {
                            isUpdateCart = true;
                            unit.IsMatchedFullGift = false;
                        }
                    }
                }

                // Only lines whose units changed are written back to the cart.
                if (isUpdateCart)
                {
                    Cart.AddOrUpdateItem(cartItem, BillConfig.CustomerId, BillConfig.DistributorId,
                        cartItem.ItemType, BillConfig.ChannelTypeId, BillConfig.BranchId, BillConfig.CompanyId, true);
                }
            }

            _isComputingFullGift--;

            RaisePropertyChanged(nameof(TotalAmount), nameof(TotalDiscounts), nameof(FullReductionAmount));
        }

        /// <summary>
        /// Only promotion gift lines, those with a PromotionId, open the picker; the result is
        /// awaited through the popup's Popped event.
        /// </summary>
        public override async void HandleItemChangeRequest(SaleOrderItemViewModel model)
        {
            if (model?.PromotionId != null)
            {
                var taskCompletionSource = new TaskCompletionSource<GiftInfo>();

                // Other popups closing are ignored, so only the gift pick page completes the task.
                void PopppedHandler(object sender, Rg.Plugins.Popup.Events.PopupNavigationEventArgs args)
                {
                    if (!(args.Page is SedoPromotionGiftPickPage page))
                    {
                        return;
                    }

                    taskCompletionSource.TrySetResult(page.SelectedGift);
                }

                // Subscribed before the push so that a quick close is not missed.
                PopupNavigation.Instance.Popped += PopppedHandler;

                await NavigationHelper.PushPopupAsync(new SedoPromotionGiftPickPage(
                    PromotionGifts.Where(t => t.PromitionId == model.PromotionId
                                              && t.OldProdId == model.OldProductId), model.ProductId));

                // Resumes when the pick page is popped; SelectedGift can be null when the page
                // closes without a choice.
                var selectedGift = await taskCompletionSource.Task;

                PopupNavigation.Instance.Popped -= PopppedHandler;

                // Picking the same product changes nothing. A different product replaces any
                // earlier choice for the same promotion and original product, and the
                // recomputation then keeps only that product.
                if (selectedGift != null && selectedGift.ProductId != model.ProductId)
                {
                    UserSelectedGifts.RemoveAll(t => t.PromitionId == selectedGift.PromitionId &&
                                                     t.OldProdId == selectedGift.OldProdId);
                    UserSelectedGifts.Add(selectedGift);
                    await ComputeFullGiftAsync();
                }
            }
        }

        /// <summary>
        /// Opens the product modify popup with an argument built from the bill configuration and
        /// the line's own ids.
        /// </summary>
        public override void HandleItemModifyRequest(SaleOrderItemViewModel model)
        {
            if (model == null)
            {
                return;
            }

            var modifyArgument = new ProductArgument
            {
                CustomerId = Overview?.CustomerId ?? 0,
                ProductId = model.ProductId,
                DistributorId = Overview?.DistributorId ?? 0,
                CompanyId = BillConfig.CompanyId,
                BranchId = BillConfig?.BranchId ?? 0,
                OrderType = BillConfig.OrderType,
                OrderItemType = model.PurchaseItemType,
                BusinessLine = BusinessLine,
                BillType = BillConfig?.BillType,
                ChannelTypeId = BillConfig.ChannelTypeId,
                IsDistributorBatch = BillConfig.IsBatch,
                PickSedoId = BillConfig.PickSedoId ?? 0,
                PickSaleOrderId = BillConfig.PickSaleOrderId,
                BillId = BillConfig.BillId,
                AdditionalId = model.AdditionalId,
                IsPurchaseFifo = BillConfig.IsPurchaseFifo,
                IsForceLockPriceOrder = BillConfig.IsForceLockPriceOrder,
            };
            var page = new ProductModifyPage(modifyArgument);
            page.Submitted += (_, _) =>
            {
                // Only gift-type lines trigger a recomputation after submission; the call is not
                // awaited.
                if (model.PurchaseItemType != OrderItemType.SedoGift)
                {
                    return;
                }

                ComputeFullGiftAsync();
            };
            // The push is moved onto the main thread because the page has to be shown from the UI
            // thread.
            Device.BeginInvokeOnMainThread(async () => { await NavigationHelper.PushPopupAsync(page); });
        }

        /// <summary>
        /// Writes the promotion flags onto the order extension, using the same rule for IsJoinGift
        /// as the full-gift request.
        /// </summary>
        public async Task<SaleOrderCreateOrUpdateDto> SupplementDto(SaleOrderCreateOrUpdateDto dto)
        {
            var activationPromotionOpen = await SystemParamHelper.Instance
                .QueryIsPreSaleOrderActivationPromotionAsync(BillConfig.DistributorId);
            dto.SaleOrderExt ??= new SaleOrderExtDto();
            dto.SaleOrderExt.IsJoinGift = activationPromotionOpen && IsParticipateInFullGift;
            dto.SaleOrderExt.IsActivationPromotion = activationPromotionOpen;
            return dto;
        }

        public SaleOrderDetlCreateOrUpdateDto SupplementDetlDto(SaleOrderDetlCreateOrUpdateDto detlDto,
            CartItem cartItem, CartItemUnit unit)
        {
            detlDto.IsSelectedGift = cartItem.IsSelectedGift;
            // Lines whose item type is int.MaxValue are sent as type 13; other lines are sent as
            // their enum value.
            detlDto.ItemTypeId = (int)cartItem.ItemType == int.MaxValue ? 13 : (long)cartItem.ItemType;
            if (unit.Quantity > 0 && unit.Price > 0)
            {
                // Price-approval source data is attached only to priced, non-empty units for which
                // the special limit check returns a result.
                var checkUnitPriceLimit = unit.CheckIsUsedBySpecialLimitQuantity();
                if (checkUnitPriceLimit != null)
                {
                    detlDto.DetailPriceApproval = new DetailPriceApproval
                    {
                        PromotionPlanId = checkUnitPriceLimit.PromotionId,
                        ApprovalSrcType = checkUnitPriceLimit.PriceType.GetDescription(),
                        ApprovalSrcPrice = unit.Price,
                        PlanProdDetlId = checkUnitPriceLimit.PlanProdDetlId
                    };
                }
            }

            detlDto.DetailExt = cartItem.ToSaleDetailExtDto(unit);
            return detlDto;
        }

        public override Task<bool> CheckSubmitAsync()
        {
            // A running computation blocks the base submit check; the user gets a toast and the
            // method returns true.
            if (_isComputingFullGift > 0)
            {
                DialogService.Toast("活动计算中，请稍后再试");
                return Task.FromResult(true);
            }

            return base.CheckSubmitAsync();
        }


        /// <summary>
        /// Returns true when remote price approval is off or the service check passes. On a failed
        /// check the approval page is shown: a cancel returns false, and a confirmation stores the
        /// reason and marks the order approval as pending.
        /// </summary>
        public async Task<bool> ApprovalAsync(SaleOrderCreateOrUpdateDto dto)
        {
            var isPriceApprovalOpen = await SystemParamHelper.Instance
                .QueryIsRemotePriceApprovalOpenAsync(BillConfig.DistributorId);
            if (!isPriceApprovalOpen.Item1)
            {
                return true;
            }

            try
            {
                var checkResultDto = await _orderService.QueryApprovalCheckAsync(dto, RequestCancellationTokenSource.Token);
                if (!checkResultDto.IsSuccess)
                {
                    // The loading indicator is hidden while the approval page is open and shown
                    // again after a confirmation.
                    DialogService.HideLoading();
                    var (successed, selectedApprovalInfo) = await PriceApprovalPage
                        .NewSedoApproval(checkResultDto.ErrMsg, _selectedApprovalInfo)
                        .PriceApprovalAsync();
                    if (!successed)
                    {
                        return false;
                    }

                    _selectedApprovalInfo = selectedApprovalInfo;
                    dto.PriceApprovalContent = selectedApprovalInfo?.Reason;
                    dto.SaleOrderExt ??= new SaleOrderExtDto();
                    dto.SaleOrderExt.PriceApprovalStatus = PriceApprovalStatus.Pending;
                    DialogService.ShowLoading();
                }
                return true;
            }
            catch (Exception e)
            {
                await DialogService.AlertAsync("获取价格审批失败：" + GetMessageForHttpException(e));
                return false;
            }
        }

        public async Task<bool> CheckCreditBalanceAsync(SaleOrderCreateOrUpdateDto dto)
        {
            // The DTO total is synced with the clamped TotalAmount before the save check.
            dto.TotalAmount = TotalAmount;
            try
            {
                DialogService.ShowLoading();
                var creditBalance = await _orderService.SaleOrderSaveCheckAsync(dto);
                DialogService.HideLoading();
                if (!creditBalance.IsSuccess)
                {
                    var isStrongControl = creditBalance.IsStrongControl;
                    var successAsync = await NavigationHelper.ShowConfirmAsync(new AlertMessagePageOptions
                    {
                        Message = creditBalance.Message,
                        Title = "提示",
                        CloseOutside = false,
                        CommitButtonText = isStrongControl ? "知道了" : "继续提交",
                        CancelButtonText = "取消"
                    });
                    // Under strong control the dialog can only inform, so the check fails.
                    // Otherwise it fails only when the user cancels.
                    if (isStrongControl || !successAsync)
                    {
                        IsBusy = false;
                        return false;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                DialogService.HideLoading();
                return true;
            }
            finally
            {
                DialogService.ShowLoading();
            }
        }
    }
}

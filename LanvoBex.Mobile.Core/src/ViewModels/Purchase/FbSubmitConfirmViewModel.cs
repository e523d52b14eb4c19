/*
 * Confirms and submits a franchise-type sale order on the FB business line, on top of
 * SubmitConfirmViewModel. A FbCustomerInfoViewModel held in Overview is the editable order header.
 * Its change events are copied into BillConfig, and LoadCustomerAsync fills it from BillConfig or,
 * when that is absent, from the fetched customer detail. SubmitAsync checks the cart, sale type
 * and contact, builds a SaleOrderCreateOrUpdateDto from Overview and the cart units, then creates
 * or updates through _orderService depending on whether Order is set, and navigates to a success
 * page. The constructor subscribes to Overview's change event and Dispose(true) unsubscribes it.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Purchase;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Apis;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.ViewModels.Purchase;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Enums;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.ViewModels.Purchase
{
    public class FbSubmitConfirmViewModel : SubmitConfirmViewModel
    {
        /// <summary>
        /// Built with OrderTypeEnum.FranchiseOrder, the same order type SubmitAsync uses to resolve
        /// the bill type sub id.
        /// </summary>
        private FbCustomerInfoViewModel _overview = new FbCustomerInfoViewModel(OrderTypeEnum.FranchiseOrder);
        /// <summary>
        /// orderId defaults to 0; isLocal goes to the base class and is also copied onto Overview.
        /// </summary>
        public FbSubmitConfirmViewModel(bool isLocal, long orderId = default)
            : base(isLocal, orderId)
        {
            Overview.IsLocal = isLocal;
            // The subscription lets Overview reach this view model until Dispose(true) removes it.
            Overview.CustomerInfoChangeHandler += OnCustomerInfoChangeHandler;
        }

        public override BusinessLineEnum BusinessLine => BusinessLineEnum.FbBussLine;

        /// <summary>
        /// Cancel needs all three: a loaded order, a status of NewlyBuild, and the Destroy function
        /// authorisation for the current user.
        /// </summary>
        public override bool IsCancelEnabled => Order != null && Order.StatusId == (long)Data.Enums.BillStatusEnum.NewlyBuild && FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Bill.Function.Destroy);

        public override bool IsCpTerminalCustomer => false;

        public FbCustomerInfoViewModel Overview
        {
            get => _overview;
            set => SetProperty(ref _overview, value);
        }
        protected override bool IsSubsidiaryCust => Overview.IsSubsidiaryCust;

        /// <summary>
        /// Both names read through Overview with a null-conditional, so they are null when Overview
        /// is null.
        /// </summary>
        public override string BillType => Overview?.BillType;
        public override string BIllTypeName => Overview?.BillTypeName;

        private CustomerDetailDto Customer { get; set; }

        /// <summary>
        /// Routes each change action to the matching BillConfig fields, and any action not listed
        /// here is ignored. On Select a null customer leaves everything unchanged. Otherwise the
        /// customer id goes to both CustomerId and BillConfig, BranchId and CompanyBranchId get the
        /// same branch id, and CheckAndFilterItems then runs against the new customer.
        /// </summary>
        private void OnCustomerInfoChangeHandler(object sender, CustomerInfoChangeEventArg e)
        {
            if (e.ChangeAction == CustomerInfoChangeAction.Select)
            {
                var customerInfo = e.CustomerInfo;
                if (customerInfo == null)
                {
                    return;
                }
                CustomerId = customerInfo.Id;

                BillConfig.CustomerId = customerInfo.Id;
                BillConfig.Name = customerInfo.Name;
                BillConfig.ChannelTypeId = customerInfo.ChannelTypeId;
                BillConfig.BranchId = BillConfig.CompanyBranchId = customerInfo.BranchId;
                BillConfig.BranchName = customerInfo.BranchName;
                BillConfig.DistributorId = customerInfo.DistributorId;
                BillConfig.CompanyId = customerInfo.CompanyId;

                CheckAndFilterItems();
            }
            else if (e.ChangeAction == CustomerInfoChangeAction.DeliveryAddress)
            {
                BillConfig.Address = e.CustomerInfoViewModel.DeliveryAddress;
            }
            else if (e.ChangeAction == CustomerInfoChangeAction.Branch)
            {
                // DistributorId is nullable on the customer view model, and a missing value is
                // stored as 0.
                BillConfig.DistributorId = e.CustomerInfoViewModel.DistributorId.GetValueOrDefault();
                BillConfig.BranchId = BillConfig.CompanyBranchId = e.CustomerInfoViewModel.CompanyBranchId;
                BillConfig.BranchName = e.CustomerInfoViewModel.CompanyBranchName;
            }
            else if (e.ChangeAction == CustomerInfoChangeAction.Contactor)
            {
                BillConfig.Contact = e.CustomerInfoViewModel.Contact;
            }
            else if (e.ChangeAction == CustomerInfoChangeAction.PhoneNumber)
            {
                BillConfig.PhoneNumber = e.CustomerInfoViewModel.PhoneNumber;
            }
            else if (e.ChangeAction == CustomerInfoChangeAction.SaleType)
            {
                BillConfig.SaleType = e.CustomerInfoViewModel.SaleType;
                BillConfig.SaleTypeName = e.CustomerInfoViewModel.SaleTypeName;
            }
            else if (e.ChangeAction == CustomerInfoChangeAction.BillType)
            {
                BillConfig.BillType = e.CustomerInfoViewModel.BillType;
                BillConfig.BillTypeName = e.CustomerInfoViewModel.BillTypeName;
            }
        }
        #region 加载

        /// <summary>
        /// Fetches the customer detail for CustomerId and keeps it in Customer. The channel type
        /// falls back to the customer's channel type only when BillConfig has none or a value of 0
        /// or less. For example, null or 0 becomes CustChannelTypeId, or 0 when the detail or its
        /// value is null. The header is then filled from one of two sources.
        /// </summary>
        protected override async Task LoadCustomerAsync()
        {
            var customer = await _customerService.RequestCustomerDetail(CustomerId);
            Customer = customer;
            if (!BillConfig.ChannelTypeId.HasValue || BillConfig.ChannelTypeId <= 0)
            {
                BillConfig.ChannelTypeId = Customer?.CustChannelTypeId ?? 0L;
            }

            // When BillConfig exists it supplies every header field, and the customer detail is
            // used only for the channel type fallback above.
            if (BillConfig != null)
            {
                Overview.CustomerName = BillConfig.Name;
                Overview.CompanyId = BillConfig.CompanyId;
                Overview.DistributorId = BillConfig.DistributorId;
                Overview.CompanyBranchId = BillConfig.CompanyBranchId;
                Overview.Contact = BillConfig.Contact;
                Overview.ContactId = BillConfig.ContactId;
                Overview.PhoneNumber = BillConfig.PhoneNumber;
                Overview.DeliveryAddress = BillConfig.Address;
                Overview.Contacts = BillConfig.CustContact;
                Overview.SaleType = BillConfig.SaleType;
                Overview.SaleTypeName = BillConfig.SaleTypeName;
                Overview.DeliveryType = BillConfig.DeliveryType;
                Overview.DeliveryTypeName = BillConfig.DeliveryTypeName;
                Overview.PurchaseDate = BillConfig.PurchaseDate;
                Overview.BillType = BillConfig.BillType;
                Overview.BillTypeName = BillConfig.BillTypeName;
                Overview.IsSubsidiaryCust = BillConfig.IsSubsidiaryCustomer;
                Overview.EmpId = BillConfig.EmpId;
                Overview.ChannelTypeId = BillConfig.ChannelTypeId;
            }
            else if (Customer != null)
            {
                Overview.CustomerName = Customer.Name;
                Overview.CompanyId = Customer.CompanyId;
                Overview.DistributorId = Customer.DistributorId;
                Overview.CompanyBranchId = Customer.CompBranchId;
                Overview.Contacts = Customer.CustContact;
                Overview.ChannelTypeId = Customer.CustChannelTypeId;
                // Takes the first contact whose AddrTypeId differs from the excluded contact type.
                // If none matches, only the delivery address is filled, from AddressInfo, and
                // contact, phone and ContactId keep their current values.
                var custContact = Customer.CustContact?.FirstOrDefault(t => t.AddrTypeId != Data.Shared.Customer.CustContactType.嘉鸿);
                if (custContact != null)
                {
                    Overview.ContactId = custContact.Id;
                    Overview.Contact = custContact.CustContactor;
                    Overview.PhoneNumber = custContact.ContactTel;
                    Overview.DeliveryAddress = custContact.Address;
                }
                else
                {
                    Overview.DeliveryAddress = Customer.AddressInfo?.Address;
                }

                // The predicate rejects a null or empty credit sale type, with SellNow given as
                // the alternative value. The display name is then looked up for whichever code
                // Overview ends up holding.
                Overview.SaleType = Check.Ensure(Customer.CustomerCredit?.SaleType, v => !string.IsNullOrEmpty(v), SaleTypeCodeEnum.SellNow);
                Overview.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(Overview.SaleType);
            }
        }

        #endregion 加载

        #region 提交

        /// <summary>
        /// The contact id is taken from the order's AddressId, and the phone and name arguments
        /// play no part.
        /// </summary>
        protected override long GetContactId(SaleOrderEditRetDto order, string phone, string name)
        {
            return order.AddressId;
        }

        /// <summary>
        /// No add-product rule is applied for this business line.
        /// </summary>
        protected override void CheckAddProductRule(Data.Models.Sedo.OrderItemType type)
        {
            return;
        }

        /// <summary>
        /// The event is detached only on an explicit dispose (disposing true), before the base
        /// class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Overview.CustomerInfoChangeHandler -= OnCustomerInfoChangeHandler;
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Runs three guards in order: cart not empty, sale type chosen, then contact and phone
        /// both filled. A failing guard waits half a second, shows an alert and returns without
        /// submitting, so only the first failing guard is reported. Once past them, IsBusy and the
        /// loading indicator stay on until the finally block.
        /// </summary>
        async protected override Task SubmitAsync()
        {
            while (Cart.Count <= 0)
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                await DialogService.AlertAsync("请选择要下单的产品");
                return;
            }
            while (string.IsNullOrEmpty(Overview.SaleType))
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                await DialogService.AlertAsync("请选择销售方式");
                return;
            }
            while (string.IsNullOrEmpty(Overview.Contact) || string.IsNullOrEmpty(Overview.PhoneNumber))
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                await DialogService.AlertAsync("请填写联系方式");
                return;
            }

            IsBusy = true;
            DialogService.ShowLoading();
            try
            {
                SaleOrderQueryRetDto result;
                Logger.Debug("提交预售订单，Network：{NetworkAccess}", Xamarin.Essentials.Connectivity.NetworkAccess);
                SaleOrderCreateOrUpdateDto info;
                SaleOrderCreateOrUpdateDto saleOrder;
                long billTypeSubId;
                // Looks up the FranchiseOrder LOV entry whose code is Overview.BillType and keeps
                // its Id. If the lookup task faults, reading task.Result throws and the general
                // catch below handles it.
                billTypeSubId = await LovHelper.Instance.FindByCode(OrderTypeEnum.FranchiseOrder, Overview.BillType).ContinueWith(task => task.Result.Id);
                info = new SaleOrderCreateOrUpdateDto
                {
                    CompanyId = Overview.CompanyId,
                    CompBranchId = Overview.CompanyBranchId,
                    CustId = CustomerId,
                    EmpId = Overview.EmpId ?? EmployeeId,
                    DoBillDate = Overview.PurchaseDate,
                    AddressId = Overview.ContactId,
                    BussLineId = (long)BusinessLine,
                    DeliverAddr = Overview.DeliveryAddress,
                    DeliverContact = DeliveryContactHelper.Combine(Overview.Contact, Overview.PhoneNumber),
                    DelId = Overview.DeliveryType,
                    SaleTypeId = Overview.SaleType,
                    CostDiscountRemark = DiscountsDescription,
                    Remark = OrderRemark,
                    CostDiscountAmount = Discounts,
                    IsSubsidiaryCust = Overview.IsSubsidiaryCust,
                    BillTypeSubId = billTypeSubId,
                    SaleOrderDetls = new System.Collections.Generic.List<SaleOrderDetlCreateOrUpdateDto>(),
                    CreateUserId = CurrentUserId,
                    CreateUserName = CurrentName
                };
                saleOrder = info;

                // An edit keeps the loaded order's bill number and employee, while a new order is
                // tagged with the Mobile source system.
                if (Order != null)
                {
                    saleOrder.BillNo = Order.BillNo;
                    saleOrder.EmpId = Order.EmpId;
                }
                else
                {
                    saleOrder.SourceSysTypeId = (long)SourceSysTypeEnum.Mobile;
                }

                // Only units with both quantity and price above 0 become detail lines. For
                // example, a cart item with two units, one at quantity 0, yields one line. A
                // line's Id is the unit's OrderItemId on an edit and 0 on a create.
                foreach (var cartItem in Cart.Items.Where(t => t.Units.Count > 0))
                {
                    if (cartItem.Units != null && cartItem.Units.Count > 0)
                    {
                        foreach (var item in cartItem.Units)
                        {
                            if (item.Quantity > 0 && item.Price > 0)
                            {
                                var model = new SaleOrderDetlCreateOrUpdateDto
                                {
                                    ProdCode = cartItem.ProductCode,
                                    Price = item.Price,
                                    PriceType = item.PriceType.ToString(),
                                    ProdId = cartItem.ProductId,
                                    Quantity = item.Quantity,
                                    UnitId = item.UnitId,
                                    WareHouseId = cartItem.WarehouseId,
                                    WareHouseName = cartItem.WarehouseName,
                                    ItemTypeId = (long)cartItem.ItemType,
                                    Amount = item.Amount,
                                    Id = Order != null ? item.OrderItemId : 0,
                                    DiscountAmount = item.Discounts,
                                    Remark = cartItem.Remark,
                                };

                                // Gift and regular lines go into the same list, and ItemTypeId on
                                // each detail tells them apart.
                                if (cartItem.ItemType == Data.Models.Sedo.OrderItemType.Gift)
                                {
                                    saleOrder.SaleOrderDetls.Add(model);
                                }
                                else
                                {
                                    saleOrder.SaleOrderDetls.Add(model);
                                }
                            }
                        }
                    }
                }

                // A create returns its result directly. An update returns only success or failure,
                // so on success a result is built from the loaded Order and the cart total. On
                // failure the thrown exception ends in the general catch.
                if (Order == null)
                {
                    result = await _orderService.CreateAsync(saleOrder, false);
                }
                else
                {
                    // Every detail line is stamped with the bill id before the update is sent.
                    saleOrder.SaleOrderDetls.ForEach(detail => detail.BillId = OrderId);
                    if (await _orderService.UpdateAsync(OrderId, saleOrder))
                    {
                        result = new SaleOrderQueryRetDto
                        {
                            Id = OrderId,
                            BillNo = Order.BillNo,
                            DoBillDate = Order.DoBillDate,
                            TotalAmount = Cart.TotalPrice,
                            CompBranchId = Order.CompBranchId
                        };
                    }
                    else
                    {
                        throw new Exception();
                    }
                }
                // Bill type codes "101" and "102" get fixed display names, and any other code
                // keeps whatever BillTypeSubName the result already had.
                result.CreateUserName = CurrentName;
                result.BillTypeSubName = Overview.BillType switch
                {
                    "101" => "正常销售",
                    "102" => "销售退货",
                    _ => result.BillTypeSubName
                };
                result.DoBillDate = saleOrder.DoBillDate;

                // Clears the saved draft for this customer, distributor and business line once the
                // order has been accepted.
                BillDraftService.Current.DropSaleOrderDraftAsync(CustomerId, BillConfig.DistributorId,BusinessLine);

                // With GobackOnCompleted the page is popped. Otherwise the success page is pushed,
                // with the last argument true in landscape and false in portrait. Portrait also
                // calls RemovePageToRoot(int.MaxValue, 1).
                if (GobackOnCompleted)
                {
                    await NavigationHelper.PopPageAsync(true);
                }
                else if (DeviceHelper.isLandscape())
                {
                    await NavigationHelper.PushPageAsync(() => new SubmitSucceedPage(result, _isLocal, IsUpdate), true, true);
                }
                else
                {
                    await NavigationHelper.PushPageAsync(() => new SubmitSucceedPage(result, _isLocal, IsUpdate), true, false);
                    NavigationHelper.RemovePageToRoot(int.MaxValue, 1);
                }
                // The reward popup appears only when not going back and WageAmount is above 0,
                // with the rule count formatted without decimals. The result built on the update
                // path sets no WageAmount, so the popup can follow only a create.
                if (!GobackOnCompleted && result.WageAmount.HasValue && result.WageAmount.Value > 0)
                {
                    await NavigationHelper.PushPopupAsync(new Views.RedPack.ReceiveCashRewardPage((decimal)result.WageAmount.Value, $"奖励金额包含{result.WageRuleCount.Value:#0}笔收入"));
                }
            }
            catch (RequestFailedException exception)
            {
                // Waits one second, then shows the error's Details, or its Message when Details is
                // null, as an alert on the main thread.
                exception.Track();
                await Task.Delay(TimeSpan.FromSeconds(1));
                Device.BeginInvokeOnMainThread(async () => await DialogService.AlertAsync(((RequestFailedException<RequestFailedError>)exception).Error.Details ?? ((RequestFailedException<RequestFailedError>)exception).Error.Message));
            }
            catch (CaltaRo1Exception exception)
            {
                // Loading is hidden before the pause so the toast does not appear under the
                // loading overlay.
                exception.Track();
                DialogService.HideLoading();
                await Task.Delay(TimeSpan.FromMilliseconds(500));

                Device.BeginInvokeOnMainThread(() => DialogService.Toast(exception.GetPromptMessage()));
            }
            catch(Exception e)
            {
                // Catches everything else, including a failed update and a failed bill type
                // lookup, and shows a generic toast.
                e.Track();
                DialogService.Toast("操作过程中发生错误");
            }
            finally
            {
                // Runs on every path, so the busy flag and loading indicator are always reset
                // after a submit attempt that passed the guards.
                DialogService.HideLoading();
                IsBusy = false;
            }
        }

        #endregion
        /// <summary>
        /// Returns a new command on each read, and the command does nothing when executed.
        /// </summary>
        public override ICommand SelectDistributorBranchCommand => new Command(() => { return; });
    }

}

/*
 * Confirms and submits a sale order for one customer. The customer fields come from the
 * CpCustomerInfoViewModel held in Overview. The constructor subscribes to Overview's change events
 * and starts a company-parameter query that decides whether a distributor branch may be picked.
 * OnCustomerInfoChangeHandler copies each edited field into BillConfig, and LoadCustomerAsync
 * fills Overview back from BillConfig, or from the fetched customer record when there is no
 * BillConfig. SubmitAsync checks the cart and Overview, builds a SaleOrderCreateOrUpdateDto from
 * them, creates or updates the order, drops the draft and opens the success page. Dispose removes
 * the event subscription.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Purchase;
using LanvoBex.Mobile.Core.Views.RedPack;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Apis;
using System.Linq;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Essentials;
using Xamarin.CommunityToolkit.ObjectModel;
using CaltaRo1Exception = LanvoBex.Mobile.CaltaRo1Exception;
using LanvoBex.Mobile.Core.ViewModels.Bills.SaleOrder;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.ViewModels.Purchase
{
    public class CpSubmitConfirmViewModel : SubmitConfirmViewModel
    {
        #region 个人成交客户指的是ToC类型的消费者

        /// <summary>
        /// Constructed with OrderTypeEnum.拆箱单, the same value SubmitAsync passes to
        /// LovHelper.FindByCode when it turns Overview.BillType into BillTypeSubId.
        /// </summary>
        private CpCustomerInfoViewModel _overview = new CpCustomerInfoViewModel(OrderTypeEnum.拆箱单);

        /// <summary>
        /// QuerySystemParameter is async void, so the constructor returns before IsCustomerSharing
        /// is set. Until that query finishes, SelectDistributorBranchCommand sees whatever value
        /// the flag already had.
        /// </summary>
        public CpSubmitConfirmViewModel(bool isLocal, long orderId = 0) : base(isLocal, orderId)
        {
            Overview.IsLocal = isLocal;
            Overview.CustomerInfoChangeHandler += OnCustomerInfoChangeHandler;

            //查询公司参数
            QuerySystemParameter();
        }

        public override bool IsCpTerminalCustomer => true;

        private CustomerCpDto Customer { get; set; }

        public override BusinessLineEnum BusinessLine => BusinessLineEnum.HotelTobC;
        /// <summary>
        /// Cancelling is offered only for a loaded order whose StatusId equals 2; with no Order it
        /// is false.
        /// </summary>
        public override bool IsCancelEnabled => Order != null && Order.StatusId == 2;
        public CpCustomerInfoViewModel Overview { get => _overview; set => SetProperty(ref _overview, value); }

        /// <summary>
        /// These overrides read through Overview, so the base class always sees the latest choice;
        /// BillType and BIllTypeName return null if Overview is null.
        /// </summary>
        protected override bool IsSubsidiaryCust => Overview.IsSubsidiaryCust;

        public override string BillType => Overview?.BillType;

        public override string BIllTypeName => Overview?.BillTypeName;

        /// <summary>
        /// A new AsyncCommand is built on every read of this property. Branch picking is silently
        /// refused once the cart holds any item, or while customer sharing is off.
        /// </summary>
        public override ICommand SelectDistributorBranchCommand => new AsyncCommand(async () =>
        {
            if (Cart.Count > 0)
            {
                return;
            }

            if (!IsCustomerSharing)
            {
                return;
            }

            var branchPickPage = new BranchPickPage();

            // The popup is closed first, then the picked id, name and the DistributorId entry from
            // Extends go to OnDistributionPicked; a null entry converts to 0.
            branchPickPage.Selected += async (sender, args) =>
            {
                await NavigationHelper.PopPopupAsync();

                OnDistributionPicked(args.Id, args.Name, Convert.ToInt64(args.Extends["DistributorId"]));
            };

            await NavigationHelper.PushPopupAsync(branchPickPage);
        });

        #endregion



        #region private

        /// <summary>
        /// Dispatches on ChangeAction and copies only the fields tied to that action into
        /// BillConfig, which LoadCustomerAsync later reads back into Overview. The Customer action
        /// reads e.CustomerInfo; every other action reads e.CustomerInfoViewModel. Actions not
        /// listed are ignored.
        /// </summary>
        private void OnCustomerInfoChangeHandler(object sender, CustomerInfoChangeEventArg e)
        {
            //客户信息改变
            if (e.ChangeAction == CustomerInfoChangeAction.Customer)
            {
                var data = e.CustomerInfo;

                // A null customer leaves CustomerId and BillConfig unchanged.
                if (data == null) return;

                //会有新选客户与创建订单客户不一致的情况，需要重置客户ID
                CustomerId = data.Id;

                BillConfig.CustomerId = data.Id;

                BillConfig.Name = data.Name;
                BillConfig.ChannelTypeId = data.ChannelTypeId;
                // BranchId and CompanyBranchId are always given the same value, both here and in
                // the Branch case.
                BillConfig.BranchId = BillConfig.CompanyBranchId = data.BranchId;
                BillConfig.BranchName = data.BranchName;
                BillConfig.DistributorId = data.DistributorId;
                BillConfig.CompanyId = data.CompanyId;

                // The cart is rechecked because its items were chosen for the previous customer.
                CheckAndFilterItems();

            }
            else if (e.ChangeAction == CustomerInfoChangeAction.DeliveryAddress)
            {
                BillConfig.Address = e.CustomerInfoViewModel.DeliveryAddress;
            }
            else if (e.ChangeAction == CustomerInfoChangeAction.Branch)
            {
                // A null distributor id is stored as 0.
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

        protected override async Task LoadCustomerAsync()
        {
            // When editing an existing order (OrderId > 0), the default address is locked so the
            // saved address is kept.
            Overview.IsDefaultAddressForbidden = OrderId > 0;

            this.Customer = await _customerService.GetCpCustomerAsync(CustomerId);

            Overview.Customer = Customer;

            // An existing DistributorId wins. Only 0 is filled from the customer, and a null
            // customer keeps 0.
            if (DistributorId == 0)
            {
                DistributorId = this.Customer?.DistributorId ?? 0;
            }

            // The channel type is taken from the customer only when BillConfig has none or a
            // non-positive one. For example, null or 0 becomes the customer's CustChannelTypeId,
            // while 5 stays 5.
            if (BillConfig.ChannelTypeId == null ||
                BillConfig.ChannelTypeId <= 0)
            {
                BillConfig.ChannelTypeId = Customer?.CustChannelTypeId ?? 0;
            }

            // When BillConfig exists it takes precedence over the customer record for every field,
            // and only the branch name falls back to the customer's.
            if (BillConfig != null)
            {
                Overview.CustomerName = BillConfig.Name;
                Overview.CompanyId = BillConfig.CompanyId;
                Overview.CompanyBranchId = BillConfig.CompanyBranchId;
                Overview.CompanyBranchName = BillConfig.BranchName ?? Customer?.BranchName;
                Overview.DistributorId = BillConfig.DistributorId;
                Overview.Contact = BillConfig.Contact;
                Overview.ContactId = BillConfig.ContactId;
                Overview.PhoneNumber = BillConfig.PhoneNumber;
                Overview.DeliveryAddress = BillConfig.Address;
                Overview.Contacts = BillConfig.Contacts;
                Overview.SaleType = BillConfig.SaleType;
                Overview.SaleTypeName = BillConfig.SaleTypeName;
                Overview.DeliveryType = BillConfig.DeliveryType;
                Overview.DeliveryTypeName = BillConfig.DeliveryTypeName;
                Overview.PurchaseDate = BillConfig.PurchaseDate;
                Overview.BillType = BillConfig.BillType;
                Overview.BillTypeName = BillConfig.BillTypeName;
                Overview.IsSubsidiaryCust = BillConfig.IsSubsidiaryCustomer;
                Overview.EmpId = BillConfig.EmpId;
                Overview.SettleCustId = BillConfig.SettleCustId;
                Overview.ChannelTypeId = BillConfig.ChannelTypeId;
            }
            else if (Customer != null)
            {
                Overview.CustomerName = Customer.Name;
                Overview.CompanyId = Customer.CompanyId;
                Overview.DistributorId = Customer.DistributorId;
                Overview.CompanyBranchId = Customer.BranchId;
                Overview.CompanyBranchName = Customer.BranchName;
                Overview.Contacts = Customer.CustomerContacts;
                Overview.ContactId = Customer.DeliveryAddressId;
                Overview.Contact = Customer.DeliveryContactor;
                Overview.PhoneNumber = Customer.DeliveryTelephone;
                Overview.DeliveryAddress = Customer.DeliveryAddress;
                Overview.SettleCustId = Customer.SettleCustId;
                // The sale type comes from the customer's credit record. The predicate rejects
                // null or empty values, with SaleTypeCodeEnum.SellNow supplied as the alternative.
                Overview.SaleType = Check.Ensure(Customer.CustomerCredit?.SaleType, v => !string.IsNullOrEmpty(v),
                    SaleTypeCodeEnum.SellNow);
                // The display name is looked up after the code is settled, so it matches whichever
                // value was chosen.
                Overview.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(Overview.SaleType);
                Overview.ChannelTypeId = Customer.CustChannelTypeId;
            }
        }

        /// <summary>
        /// Updates only Overview. It is virtual so a subclass can add work after a branch pick.
        /// </summary>
        protected virtual void OnDistributionPicked(long branchId, string branchName, long distributionId)
        {
            Overview.CompanyBranchId = branchId;
            Overview.CompanyBranchName = branchName;
            Overview.DistributorId = distributionId;

        }
        /// <summary>
        /// 查询公司参数
        /// </summary>
        private async void QuerySystemParameter()
        {
            // Asks only for the IsEnableCustomerShare key of the current company.
            SysParamQueryCondition condition = new SysParamQueryCondition()
            {
                CompanyId = PreferenceService.CompanyId,
                KeyNames = new System.Collections.Generic.List<string>
         {
           "IsEnableCustomerShare"
         }
            };

            try
            {
                var retDto = await _baseDataService.GetSystemParametersCustomerSharingAsync(condition);

                if (retDto != null && retDto.Count > 0)
                {
                    // Only the first entry is read, and any value other than "0" turns sharing on;
                    // "1" gives true and "0" gives false. A null or empty list leaves
                    // IsCustomerSharing unchanged.
                    IsCustomerSharing = retDto?[0].KeyValue == "0" ? false : true;
                }
            }
            catch (Exception exception)
            {
                // A failed query is tracked, and IsCustomerSharing keeps its previous value.
                exception.Track();
            }
        }

        /// <summary>
        /// The contact id is the order's AddressId; phone and name are not used here.
        /// </summary>
        protected override long GetContactId(SaleOrderEditRetDto order, string phone, string name)
        {
            return order.AddressId;

        }

        protected override async Task SubmitAsync()
        {
            // Three checks run in order: cart not empty, sale type chosen, then contact and phone
            // filled. Each waits 500 ms before its alert and returns before IsBusy or the loading
            // dialog is touched.
            if (Cart.Count <= 0)
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                await DialogService.AlertAsync("请选择要下单的产品");

                return;
            }

            if (string.IsNullOrEmpty(Overview.SaleType))
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                await DialogService.AlertAsync("请选择销售方式");

                return;
            }

            if (string.IsNullOrEmpty(Overview.Contact) || string.IsNullOrEmpty(Overview.PhoneNumber))
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                await DialogService.AlertAsync("请填写联系方式");

                return;
            }

            // Busy state and the loading dialog start only after validation passes; the finally
            // block resets both on every path.
            IsBusy = true;
            DialogService.ShowLoading();

            try
            {
                Logger.Debug("提交预售订单，Network：{NetworkAccess}", Connectivity.NetworkAccess);

                // EmpId falls back to EmployeeId when Overview has none; lines below may replace
                // it again.
                var dto = new SaleOrderCreateOrUpdateDto()
                {
                    CompBranchId = Overview.CompanyBranchId,
                    CustId = CustomerId,
                    CompanyId = Overview.CompanyId,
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
                    SettleCustId = Overview.SettleCustId,
                    SaleOrderDetls = new System.Collections.Generic.List<SaleOrderDetlCreateOrUpdateDto>(),
                    DistributorId = DistributorId,
                };

                // The bill type code is resolved to its id through the lookup list for
                // OrderTypeEnum.拆箱单.
                dto.BillTypeSubId =
                    await LovHelper.Instance.FindByCode(OrderTypeEnum.拆箱单, Overview.BillType).ContinueWith(task =>
                        task.Result.Id);

                dto.CreateUserId = CurrentUserId;
                dto.CreateUserName = CurrentName;

                // An edit keeps the existing bill number and the order's own EmpId, overriding
                // Overview's. A new order is marked with SourceSysTypeEnum.Mobile instead.
                if (Order != null)
                {
                    dto.BillNo = Order.BillNo;
                    dto.EmpId = Order.EmpId;
                }
                else
                {
                    dto.SourceSysTypeId = (long)SourceSysTypeEnum.Mobile;
                }

                // An EmpId of 0 is replaced by the customer's default employee, or stays 0 when
                // there is none.
                if (dto.EmpId is 0)
                {
                    dto.EmpId = Customer?.CustomerEmployeesRels?.FirstOrDefault(t => t.IsDefault)?.EmpId ?? 0;
                }

                var details = Cart.Items.Where(t => t.Units.Count > 0);

                foreach (var detail in details)
                {
                    if (detail.Units == null || detail.Units.Count == 0) continue;

                    foreach (var unit in detail.Units)
                    {
                        // Units with zero or negative quantity or price are skipped. For example,
                        // a unit with quantity 2 and price 0 never reaches the order.
                        if (unit.Quantity <= decimal.Zero || unit.Price <= decimal.Zero) continue;

                        // Id carries the existing item id for an update and 0 for a new order.
                        var item = new SaleOrderDetlCreateOrUpdateDto()
                        {
                            ProdCode = detail.ProductCode,
                            Price = unit.Price,
                            PriceType = unit.PriceType.ToString(),
                            ProdId = detail.ProductId,
                            Quantity = unit.Quantity,
                            UnitId = unit.UnitId,
                            WareHouseId = detail.WarehouseId,
                            WareHouseName = detail.WarehouseName,
                            ItemTypeId = (long)detail.ItemType,
                            Amount = unit.Amount,
                            Id = Order != null ? unit.OrderItemId : 0,
                            DiscountAmount = unit.Discounts,
                            Remark = detail.Remark,
                        };

                        if (detail.ItemType == OrderItemType.销售礼品)
                        {
                            dto.SaleOrderDetls.Add(item);
                        }
                        else
                        {
                            dto.SaleOrderDetls.Add(item);
                        }
                    }
                }

                SaleOrderQueryRetDto result;

                // Create returns the saved order. Update only reports success, so every detail is
                // first stamped with OrderId as BillId. A false result throws a plain Exception,
                // which ends in the generic toast below.
                if (Order == null)
                {
                    result = await _orderService.CreateAsync(dto, false);
                }
                else
                {
                    dto.SaleOrderDetls.ForEach(detail => { detail.BillId = OrderId; });

                    var success = await _orderService.UpdateAsync(OrderId, dto);

                    if (success)
                    {
                        // Update returns no order data, so the result is assembled from the loaded
                        // Order, and TotalAmount is taken from the cart.
                        result = new SaleOrderQueryRetDto()
                        {
                            Id = OrderId,
                            BillNo = Order.BillNo,
                            DoBillDate = Order.DoBillDate,
                            TotalAmount = Cart.TotalPrice,
                            CompBranchId = Order.CompBranchId,
                        };

                    }
                    else
                    {
                        throw new Exception("更新订单失败");
                    }
                }

                // These fields are overwritten on both paths so the success page shows the current
                // user, bill type name and chosen date.
                result.CreateUserName = CurrentName;

                result.BillTypeSubName = Overview.BillTypeName;

                result.DoBillDate = dto.DoBillDate;

                // The draft is keyed by customer, BillConfig.DistributorId and business line. The
                // call is not awaited, so navigation does not wait for it.
                BillDraftService.Current.DropSaleOrderDraftAsync(CustomerId,
                    BillConfig.DistributorId, BusinessLine);

                // With GobackOnCompleted set, the page is popped and the method returns early, so
                // the success page and reward popup are skipped.
                if (GobackOnCompleted)
                {
                    await NavigationHelper.PopPageAsync();

                    return;
                }
                else if (DeviceHelper.isLandscape())
                {
                    await NavigationHelper.PushPageAsync(() => new SubmitSucceedPage(result, _isLocal, IsUpdate));
                }
                else
                {
                    // In portrait the success page is pushed with extra flags, then
                    // RemovePageToRoot trims the navigation stack behind it.
                    await NavigationHelper.PushPageAsync(() =>
                        new SubmitSucceedPage(result, _isLocal, IsUpdate),
                        true, false);

                    NavigationHelper.RemovePageToRoot(int.MaxValue, 1);
                }

                // The reward popup opens only when WageAmount is present and greater than 0.
                if (result.WageAmount != null && result.WageAmount.Value > 0)
                {
                    await NavigationHelper.PushPopupAsync(new ReceiveCashRewardPage((decimal)result.WageAmount.Value,
                        $"奖励金额包含{result.WageRuleCount.Value:#0}笔收入"));
                }
            }
            catch (RequestFailedException exception)
            {
                // For request failures the loading dialog is hidden, and after a 1 second delay
                // the server's Details, or else its Message, is shown on the main thread.
                exception.Track();

                this.DialogService.HideLoading();

                await Task.Delay(TimeSpan.FromSeconds(1));
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await this.DialogService.AlertAsync(exception.Error.Details ?? exception.Error.Message);
                });
            }
            catch (CaltaRo1Exception exception)
            {
                // A CaltaRo1Exception is shown as a toast built from GetPromptMessage after a 500
                // ms delay.
                exception.Track();

                this.DialogService.HideLoading();

                await Task.Delay(TimeSpan.FromMilliseconds(500));

                Device.BeginInvokeOnMainThread(() =>
                {
                    this.DialogService.Toast(exception.GetPromptMessage());
                });
            }
            catch (Exception exception)
            {
                // Any other failure, including the update failure thrown above, gets a generic
                // toast.
                exception.Track();

                this.DialogService.Toast("操作过程中发生错误");
            }
            finally
            {
                // HideLoading runs here again so the dialog closes on success and on every catch
                // path.
                this.DialogService.HideLoading();

                this.IsBusy = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler is removed only when disposing, so Overview no longer holds a
                // reference to this view model.
                Overview.CustomerInfoChangeHandler -= OnCustomerInfoChangeHandler;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 校验被添加商品的限制情况，计算是否可以添加
        /// </summary>
        /// <param name="type"></param>
        protected override void CheckAddProductRule(OrderItemType type)
        {
            //赠送类型明细项，需要判断是否可以添加
            if (type != OrderItemType.销售礼品) return;

            /*福利赠送或销售赠送，不需要添加明细项*/
            if (Overview.SaleType == SaleTypeCodeEnum.SalesGifts ||
                Overview.SaleType == SaleTypeCodeEnum.WelfareGifts)
            {
                // The thrown CaltaRo1Exception carries the prompt text and stops the gift item
                // from being added while the sale type is SalesGifts or WelfareGifts.
                throw new CaltaRo1Exception("销售类型为销售赠送或福利赠送不需要添加产品");
            }
        }

        #endregion
    }
}

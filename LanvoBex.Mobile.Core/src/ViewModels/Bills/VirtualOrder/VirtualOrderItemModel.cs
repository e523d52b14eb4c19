/*
 * Wraps one SubsidiaryOrderInfoDto as a list row for a virtual order. It copies the DTO's fields
 * once into properties and splits its details into Products and Gifts. Permission flags combine
 * FunctionalAuthHelper checks with IsAllocate, State and PreferenceService.IsGroupUser to decide
 * which actions the row offers. The commands branch on IsAllocate: allocated rows act on the Sedo
 * order by SedoId, and unallocated rows act on the virtual order by VirtualOrderId. Dialogs,
 * messages, loading indicators, services and list refresh all go through the IVirtualViewModel
 * given to the constructor.
 */
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Bills.Common;
using LanvoBex.Mobile.Core.Views.Bills.Sedo;
using LanvoBex.Mobile.Core.Views.Bills.VirtualOrder;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Shared.Customer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.VirtualOrder
{
    public class VirtualOrderItemModel : NotificationObject, IItemViewModel
    {
        private bool _isDestroying;
        /// <summary>
        /// Owning view model, set only in the constructor; it supplies services, dialogs, the
        /// cancellation source and RefreshOrder.
        /// </summary>
        private IVirtualViewModel _viewModel;
        private SedoStatus _sedoStatus;
        private SubsidiaryOrderInfoDto _dto;
        private string _stateText;
        private SedoStatus _state;
        private string _billNo;

        /// <summary>
        /// The dto may be omitted; the row then stays empty until Dto is assigned, since
        /// initialization happens in the Dto setter.
        /// </summary>
        internal VirtualOrderItemModel(IVirtualViewModel viewModel, SubsidiaryOrderInfoDto dto = null)
        {
            _viewModel = viewModel;
            Dto = dto;
        }

        /// <summary>
        /// The subtype icon is hidden only for the 补差价 subtype.
        /// </summary>
        public bool ShowOrderTypeStatusIcon => this.BillSubType != SedoBillTypeSubId.补差价;

        public string BillTypeStautsIconName
        {
            get
            {

                // Any subtype other than the three checked below yields an empty name.
                string iconName = string.Empty;
                if (this.BillSubType == SedoBillTypeSubId.退货)
                {
                    iconName = "Icon_tui";
                }
                else if (this.BillSubType == SedoBillTypeSubId.置换)
                {
                    iconName = "Icon_zentui";
                }
                else if (this.BillSubType == SedoBillTypeSubId.置入)
                {
                    iconName = "Icon_zen";
                }
                return iconName;
            }
        }

        public DateTime? ICBillDate { get; private set; }

        public SedoBillTypeSubId BillSubType { get; private set; }
        public long SubsidiaryId { get; private set; }
        public long VirtualOrderId { get; private set; }
        public long SedoId { get; private set; }
        public DateTime OrderDate { get; private set; }
        public string ShopName { get; private set; }
        public bool IsAllocate { get; private set; }
        /// <summary>
        /// BillNo, State and StateText raise change notifications because State and StateText
        /// change again in DestroyOrderAsync; the auto-properties are set once in Init and do not
        /// notify.
        /// </summary>
        public string BillNo {
            get => _billNo;
            private set => SetProperty(ref _billNo, value);
        }

        public SedoStatus State {
            get => _state;
            set => SetProperty(ref _state, value);
        }

        public string StateText {
            get => _stateText;
            private set => SetProperty(ref _stateText, value);
        }
        public decimal TotalAmount { get; private set; }
        public string AllocateText => IsAllocate ? "已分配" : "未分配";

        public decimal TotalQuantity { get; private set; }
        public decimal TotalBaseQuantity { get; private set; }

        public SubsidiaryOrderInfoDto Dto
        {
            get => _dto;
            set
            {
                // Dto is write-once: null is ignored, and once a value is held, later assignments
                // are dropped. For example, new VirtualOrderItemModel(vm) followed by Dto = a runs
                // Init(a), and a later Dto = b does nothing, so Init runs at most once.
                if (this._dto != null || value == null)
                {
                    return;
                }
                _dto = value;
                Init(value);
            }
        }

        public string BillSubTypeName { get; private set; }

        public string SaleTypeName { get; private set; }

        public string Remark { get; private set; }

        private void Init(SubsidiaryOrderInfoDto dto)
        {
            SubsidiaryId = dto.SubsidiaryCustId;
            ShopName = dto.SubsidiaryCustName;
            BillNo = dto.BillNo;
            VirtualOrderId = dto.Id;
            SedoId = dto.SedoId;
            IsAllocate = dto.IsAllocated;
            // The raw status and subtype numbers are cast straight to the enums without range
            // checks.
            State = (SedoStatus)dto.BillStatus;
            StateText = dto.BillStatusName;
            TotalQuantity = dto.TotalQty;
            TotalBaseQuantity = dto.TotalBaseUnitQty;
            TotalAmount = dto.TotalAmount;
            OrderDate = dto.BillDate;
            BillSubType = (SedoBillTypeSubId)dto.BillTypeSubId;
            BillSubTypeName = dto.BillTypeSubName;
            SaleTypeName = dto.SaleTypeName;
            Remark = dto.Remark;
            ICBillDate = dto.ICBillDate;
            // Details are partitioned on IsGift, so each detail lands in exactly one list; a null
            // Details gives two empty lists rather than null.
            Products = dto.Details?.Where(r => !r.IsGift).ToList() ?? new List<SubsidiaryOrderDetailDto>();
            Gifts = dto.Details?.Where(r => r.IsGift).ToList() ?? new List<SubsidiaryOrderDetailDto>();
        }

        public List<SubsidiaryOrderDetailDto> Products { get; private set; }

        public List<SubsidiaryOrderDetailDto> Gifts { get; private set; }

        public bool IsDestroying {
            get => _isDestroying;
            set => SetProperty(ref _isDestroying, value);
        }

        /// <summary>
        /// The Granted properties query FunctionalAuthHelper on every read; nothing is cached.
        /// </summary>
        public bool CopyGranted => FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.VirtualOrder.Function.Copy);

        public bool DestroyGranted => FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.VirtualOrder.Function.Destroy);

        public bool EditGranted => FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.VirtualOrder.Function.Edit);

        public bool PrintGranted => FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.VirtualOrder.Function.Print);

        /// <summary>
        /// Copy is blocked only for a group user on an allocated order. A non-group user with copy
        /// permission can copy an allocated order.
        /// </summary>
        public bool IsCopyEnabled => CopyGranted && !(PreferenceService.IsGroupUser && IsAllocate);

        /// <summary>
        /// Destroy needs an unallocated order still in Apply. After DestroyOrderAsync sets State to
        /// Cancel, this becomes false.
        /// </summary>
        public bool IsDestroyEnabled => DestroyGranted && !IsAllocate && State == SedoStatus.Apply;

        /// <summary>
        /// Printing needs an allocated order because the print data is fetched by SedoId.
        /// </summary>
        public bool IsPrintEnabled => PrintGranted && IsAllocate;

        /// <summary>
        /// Editing needs the permission, the order in Apply, and must not be a group user's
        /// allocated order.
        /// </summary>
        public bool IsEditEnable
        {
            get
            {
                if (!EditGranted)
                {
                    return false;
                }
                if (PreferenceService.IsGroupUser && IsAllocate)
                {
                    return false;
                }
                if (State != SedoStatus.Apply)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Each read of a command property builds a new Command instance.
        /// </summary>
        public ICommand CopyCommand => new Command(async () =>
        {
            if (!await _viewModel.Alert("复制订单", $"是否复制订单{BillNo}?"))
            {
                return;
            }
            if (IsAllocate)
            {
                // The copy tasks are not awaited, so the command finishes once the copy has
                // started.
                CopyAllocateAsync();
            }
            else
            {
                CopyUnAllocateAsync();
            }
        });

        public ICommand DestroyCommand => new Command(async () =>
        {
            if (!await _viewModel.Alert("复制订单", $"是否作废订单{BillNo}?"))
            {
                return;
            }
            DestroyOrderAsync();
        });

        /// <summary>
        /// A row tap opens an editor when IsEditEnable holds and a read-only detail page otherwise;
        /// IsAllocate then picks the Sedo or the virtual-order page. Example: with edit permission,
        /// an allocated Apply order goes to EditAllocateAsync for a non-group user, but to
        /// DetailAllocateAsync for a group user.
        /// </summary>
        public ICommand ItemCommand => new Command(() =>
        {
            if(IsEditEnable)
            {
                if (IsAllocate)
                {
                    EditAllocateAsync();
                }
                else
                {
                    EditUnAllocateAsync();
                }
            }
            else
            {
                if (IsAllocate)
                {
                    DetailAllocateAsync();
                }
                else
                {
                    DetailUnAllocateAsync();
                }
            }
        });

        public ICommand PrintCommand => new Command(() =>
        {
            PrintOrderAsync();
        });

        private async Task DetailAllocateAsync()
        {
            await NavigationHelper.PushPageAsync(new SedoDetailPage(false, SedoId));
        }

        private async Task DetailUnAllocateAsync()
        {
            await NavigationHelper.PushPageAsync(new VirtualOrderDetailPage(VirtualOrderId));
        }

        private async Task EditAllocateAsync()
        {
            // Business line comes from the row's DTO via an int cast. The callback refreshes the
            // owner's list once the edit page reports back.
            await NavigationHelper.PushPageAsync<SubmitConfirmPage>(SubmitConfirmPage.Edit(false, SedoId, (BusinessLineEnum)(int)Dto.BussLineId, false, null, () =>
              {
                  _viewModel.RefreshOrder();
              }));
        }

        private async Task EditUnAllocateAsync()
        {
            // RefreshOrder is passed as the callback so the list reloads after the edit.
            await VirtualOrderPage.Edit(this.SubsidiaryId, (BusinessLineEnum)(int)this.Dto.BussLineId, this.VirtualOrderId, this._viewModel.RefreshOrder);
        }

        private async Task CopyAllocateAsync()
        {
            // The loading dialog is hidden after the catch, which does not rethrow, so it closes
            // on both success and failure.
            _viewModel.DialogLoading("正在复制...");
            try
            {
                // The full Sedo order is loaded, because the list DTO lacks the customer, contact
                // and cost data the copy needs.
                var sedoDetail = await _viewModel.SedoOrderService.GetAsync(SedoId);
                // The delivery contact is split into name and phone. These feed Contact and
                // PhoneNumber and are matched against CustContacts to find ContactId.
                var (name, phone) = DeliveryContactHelper.Split(sedoDetail.DeliverContact);
                // BusinessLine falls back to the row DTO's BussLineId when CustBussLineId is null.
                // ContactId is the first customer contact whose address, phone and name all match
                // the delivery fields, or 0 if none does. PurchaseDate is reset to today.
                var customerConfig = new ViewModels.Common.BillConfig()
                {
                    OrderType = OrderTypeEnum.提单订单,
                    CustomerId = sedoDetail.CustId,
                    Address = sedoDetail.DeliverAddr,
                    Name = sedoDetail.CustName,
                    PickerOrderNo = sedoDetail.OrderNo,
                    PickOrderId = sedoDetail.OrderId,
                    DistributorId = sedoDetail.DistributorId,
                    BusinessLine = (BusinessLineEnum)(sedoDetail.CustBussLineId ?? (int)Dto.BussLineId),
                    SaleType = sedoDetail.SaleTypeId,
                    SaleTypeName = sedoDetail.SaleTypeName,
                    BillTypeName = sedoDetail.BillTypeSubName,
                    BillTypeSubName = sedoDetail.BillTypeSubName,
                    DeliveryType = sedoDetail.DelId,
                    DeliveryTypeName = sedoDetail.DeliverName,
                    CompanyId = sedoDetail.CompanyId,
                    PurchaseDate = DateTime.Today,
                    CompanyBranchId = sedoDetail.CompBranchId,
                    BranchId = sedoDetail.CompBranchId,
                    BranchName = sedoDetail.CompBranchName,
                    ChannelTypeId = sedoDetail.CustChannelTypeId,
                    PhoneNumber = phone,
                    Contact = name,
                    CustContact = sedoDetail.CustContacts.Select(t => new Custcontact
                    {
                        CustContactor = t.Contactor,
                        Address = t.Address,
                        ContactTel = t.Telephone,
                        AddrTypeId = t.ContactType
                    }).ToList(),
                    ContactId = sedoDetail.CustContacts.FirstOrDefault(t =>
                        t.Address == sedoDetail.DeliverAddr && t.ContactTel == phone && t.CustContactor == name)?.Id ?? 0,
                    Extra = new ViewModels.Common.Extra()
                    {
                        Discounts = sedoDetail.CostDiscountAmount,
                        DiscountsDesc = sedoDetail.CostDiscountRemark,
                        DeliveryCost = sedoDetail.DeliveryCost,
                        BillRemark = sedoDetail.Remark
                    },
                    BillType = await LovHelper.Instance.FindById(OrderTypeEnum.提单订单, sedoDetail.BillTypeSubId).ContinueWith(task => task.Result.Code)
                };
                // Stock and cart are prepared before navigation. If either throws, the catch
                // reports the failure and no page is pushed.
                await sedoDetail.LoadStockAsync();
                await sedoDetail.UpdateCurrentCartAsync(isCopy: true);
                await NavigationHelper.PushPageAsync(() => SubmitConfirmPage.CopyOrder(false, customerConfig));
            }
            catch (Exception e)
            {
                // The exception is turned into a readable message by HttpHelper and prefixed with
                // the copy-failure text.
                _viewModel.Message($"复制提单失败：{HttpHelper.ConvertMessageForHttpException(e)}");
            }
            _viewModel.HideLoading();
        }

        private async Task CopyUnAllocateAsync()
        {
            // Unallocated copies are handled by the virtual-order page, which calls RefreshOrder
            // back.
            await VirtualOrderPage.CopyOrder(
                this.SubsidiaryId,
                (BusinessLineEnum)(int)this.Dto.BussLineId,
                this.VirtualOrderId,
                this._viewModel.RefreshOrder);
        }

        private async Task DestroyOrderAsync()
        {
            // IsDestroying stays true for the whole request and is reset after the catch on both
            // paths.
            IsDestroying = true;
            try
            {
                // The cancel request uses the owner's shared cancellation token.
                await _viewModel.SubsidiaryOrderService.CancelAsync(this.VirtualOrderId,
                    _viewModel.RequestCancellationTokenSource.Token);

                // The row's state is updated locally after a successful cancel, without reloading
                // from the server.
                State = SedoStatus.Cancel;
                StateText = "作废";
                // IsDestroyEnabled is computed, so SetProperty on State does not notify it;
                // raising it here refreshes the binding.
                RaisePropertyChanged(nameof(this.IsDestroyEnabled));
            }
            catch (Exception ex)
            {
                _viewModel.Message(HttpHelper.ConvertMessageForHttpException(ex));
            }
            IsDestroying = false;
        }

        private async Task PrintOrderAsync()
        {
            // As in CopyAllocateAsync, the dialog is hidden after the catch whether printing
            // succeeds or fails.
            _viewModel.DialogLoading("正在获取打印数据");
            try
            {

                var rData = await _viewModel.SedoOrderService.QueryPrintDatasAsync(SedoId);
                var printData = await rData.GeneratePrintDataAsync("提单");
                // Printing is posted before the print log is written. If any step throws, the
                // later steps are skipped and only the message is shown.
                PrinterHelper.Instance.PostPrint(printData);
                await _viewModel.SedoOrderService.CreatePrintLogAsync(new BillPrintLogDto()
                {
                    Ids = new List<long>() { SedoId }
                });
            }
            catch (Exception ex)
            {
                _viewModel.Message(HttpHelper.ConvertMessageForHttpException(ex));
            }

            _viewModel.HideLoading();
        }

        /// <summary>
        /// Tells the list which item template to use for this row.
        /// </summary>
        public ItemViewType ItemViewType => ItemViewType.ItemBillDetail;
    }
}

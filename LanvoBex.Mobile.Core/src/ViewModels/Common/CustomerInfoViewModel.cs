/*
 * Abstract base view model for the customer section of a bill, holding the customer, delivery,
 * contact, driver and vehicle fields that derived bill screens bind to. Config decides update mode
 * from the bill id and merges any extension DTO into the driver and vehicle models.
 * GenerateSedoAsync later writes those models back into the last applied extension DTO, so the
 * result starts from that object rather than a blank one. Setting DistributorId fetches a system
 * parameter that resets the pick date window. Edits to address, contact and phone raise
 * CustomerInfoChangeHandler so the owning page can react. Subclasses supply the business line,
 * customer loading, the commands and OnConfig.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Bill.Driver;
using LanvoBex.Mobile.Core.Models.Bill.Vehicle;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Bills.Driver;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Data.Request.BaseData;
using Refit;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public abstract class CustomerInfoViewModel : ViewModelBase
    {
        /// <summary>
        /// The window defaults to 60 days either side of today. SetBillDatePickRange replaces both
        /// bounds when the distributor's parameter is found.
        /// </summary>
        private DateTime _maxPickDate = DateTime.Today.AddDays(60);
        private DateTime _minPickDate = DateTime.Today.AddDays(-60);
        public VehicleItemModel VehicleItemModel { get; } = new VehicleItemModel().Complete();
        public DriverItemModel DriverItemModel { get; } = new DriverItemModel().Complete();
        /// <summary>
        /// Resolved once when the view model is constructed, so the service must already be
        /// registered with DependencyService by then.
        /// </summary>
        private IBaseDataService BaseDataService = DependencyService.Resolve<IBaseDataService>();
        const string BillDateRangeKey = "BillDateRange";

        protected CustomerInfoViewModel()
        {
            // The base class subscribes to its own PropertyChanged so that a distributor change
            // reloads the date range for every subclass.
            this.PropertyChanged += OnPropertyChanged;
        }

        /// <summary>
        /// Overrides should call this base method, or DistributorId changes will no longer refresh
        /// MinPickDate and MaxPickDate.
        /// </summary>
        protected virtual void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(DistributorId))
            {
                // 查询添加起止时间
                SetBillDatePickRange();
            }
        }

        public bool IsUpdatedMode { get; set; }
        public void Config(BillConfig value)
        {
            // The pattern `is > 0` is false for a null, zero or negative BillId, so only a bill
            // with a positive id enters update mode. In update mode the default address is also
            // forbidden.
            IsUpdatedMode = value.BillId is > 0;
            IsDefaultAddressForbidden = IsUpdatedMode;
            ApplySedoExt(value.SedoExtDto);
            // OnConfig runs last, so the subclass already sees IsUpdatedMode and the driver and
            // vehicle models filled from the extension.
            OnConfig(value);
        }

        private void ApplySedoExt(SedoExtDto sedoExtDto)
        {
            if (sedoExtDto is not null)
            {
                DriverItemModel.Apply(sedoExtDto);
                VehicleItemModel.Apply(sedoExtDto);
            }
            // This is stored even when null, so applying a null extension drops an earlier one.
            // GenerateSedoAsync then starts from a new empty DTO.
            _lastSedoExt = sedoExtDto;
        }

        public void ApplyFrom(SeDoEditRetDto sedo)
        {
            ApplySedoExt(sedo.SedoExt);
        }

        /// <summary>
        /// Call this after Config or ApplyFrom so the returned DTO reuses the loaded extension
        /// object. The base version completes synchronously, and overrides may add real async work.
        /// </summary>
        public virtual Task<SeDoCreateOrUpdateDto> GenerateSedoAsync()
        {
            var ret = new SeDoCreateOrUpdateDto();
            ret.SedoExt = _lastSedoExt ?? new SedoExtDto();
            DriverItemModel.CCToSedoExt(ret.SedoExt);
            VehicleItemModel.CCToSedoExt(ret.SedoExt);
            return Task.FromResult(ret);
        }

        public abstract BusinessLineEnum BusinessLine { get; }

        public abstract Task SetCustomerAsync(ID customerId, CancellationToken cancellationToken = default);

        protected abstract void OnConfig(BillConfig config);
        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        public bool IsCustomAddress
        {
            get => _isCustomAddress;
            set => SetProperty(ref _isCustomAddress, value);
        }

        public long? ChannelTypeId { get; set; }
        public virtual ID CustomerId { get; set; }
      

        public long ContactId { get; set; }

        public virtual DateTime PurchaseDate { get; set; }

        public const string DELIVERY_TYPE_JH001 = "JH001";
        public const string DELIVERY_TYPE_JH003 = "JH003";
        public const string SALETYPE_SD001 = "SD001";
        public const string SALETYPE_SD002 = "SD002";

        public const string BILL_TYPE_101 = "101";
        public const string BILL_TYPE_102 = "102";

        public virtual string BillType { get; set; }
        public virtual string BillTypeName { get; set; }

        public virtual string SaleType { get; set; }
        public virtual string SaleTypeName { get; set; }

        public virtual string DeliveryType { get; set; }

        private string _customerName;
        private SedoExtDto _lastSedoExt;

        public virtual string DeliveryTypeName { get; set; }
        public bool IsDefaultAddressForbidden { get; set; }

        private bool _isCustomAddress;
        private string _deliveryAddress;
        private string _contact;
        private string _phoneNumber;

        public string DeliveryAddress
        {
            get => _deliveryAddress;
            set
            {
                // The change event below fires on every assignment, including when the value is
                // unchanged, because the result of SetProperty is not checked.
                SetProperty(ref _deliveryAddress, value);

                NotifyActionChange(CustomerInfoChangeAction.DeliveryAddress);
            }
        }

        public string Contact
        {
            get => _contact;
            set
            {
                SetProperty(ref _contact, value, nameof(Contact));
                // Any assignment marks the contact as changed, including programmatic ones and
                // unchanged values. Nothing in this class resets the flag.
                IsContactChanged = true;
                NotifyActionChange(CustomerInfoChangeAction.Contactor);
            }
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                SetProperty(ref _phoneNumber, value, nameof(PhoneNumber));
                IsContactChanged = true;
                NotifyActionChange(CustomerInfoChangeAction.PhoneNumber);
            }
        }

        internal bool IsContactChanged { get; set; }

        /// <summary>
        /// 是否可以空配提车，如司机身份证号级电话号码发生后端返回后出现填写错误，则不允许空配提车
        /// </summary>
        public virtual bool CheckFilled(bool checkDriver, out string message)
        {
            if (checkDriver)
            {
                if (string.IsNullOrEmpty(DriverItemModel.DriverName))
                {
                    message = "请输入司机姓名";
                    return false;
                }

                if (string.IsNullOrEmpty(DriverItemModel.PhoneNo))
                {
                    message = "请输入司机电话";
                    return false;
                }

                // The phone must pass both CheckPhoneNumber and CheckTel, because either one
                // returning false rejects it.
                if (!RegexHelper.CheckPhoneNumber(DriverItemModel.PhoneNo,true,true) || !RegexHelper.CheckTel(DriverItemModel.PhoneNo))
                {
                    message = "司机电话格式不正确，请重新输入";
                    return false;
                }

                if (string.IsNullOrEmpty(DriverItemModel.IdentityCardNo))
                {
                    message = "请输入司机身份证号";
                    return false;
                }

                if (!RegexHelper.CheckIdentityCard(DriverItemModel.IdentityCardNo))
                {
                    message = "请输入正确的司机身份证号";
                    return false;
                }
            }

            message = null;
            return true;
        }

        public DateTime MaxPickDate
        {
            get => _maxPickDate;
            set => SetProperty(ref _maxPickDate, value);
        }

        public DateTime MinPickDate
        {
            get => _minPickDate;
            set => SetProperty(ref _minPickDate, value);
        }

        public long CompanyBranchId { get; set; }

        public long CompanyId { get; set; }

        public abstract string CompanyBranchName { get; set; }

        public abstract ICommand ChooseCustomerCommand { get; }

        private long? _distributorId;
        /// <summary>
        /// 经销商
        /// </summary>
        public long? DistributorId
        {
            get => _distributorId;
            set => SetProperty(ref _distributorId, value);
        }
        /// <summary>
        /// Each read builds a new AsyncCommand. A null distributor is passed to the popup as 0.
        /// </summary>
        public ICommand PickVehicleCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    var res = await new PickVehiclePopup(DistributorId ?? 0, CompanyId, VehicleItemModel?.VehicleId).ExecuteAsync();
                    // `res?.IsCancel ?? true` treats a null result as cancelled, so the vehicle is
                    // applied only when a result exists and was not cancelled.
                    if (!(res?.IsCancel ?? true))
                    {
                        VehicleItemModel.Apply(res.ResultData);
                    }
                });
            }
        }
        /// <summary>
        /// Works like PickVehicleCommand, but for the driver model.
        /// </summary>
        public ICommand PickDriverCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    var res = await new PickDriverPopup(DistributorId ?? 0, CompanyId, DriverItemModel?.DriverId).ExecuteAsync();
                    if (!(res?.IsCancel ?? true))
                    {
                        DriverItemModel.Apply(res.ResultData);
                    }
                });
            }
        }

        /// <summary>
        /// 默认联系人信息
        /// </summary>
        public virtual CustomerContact DefaultContact { get; }

        public abstract ICommand ChangeSaleTypeCommand { get; }

        public abstract ICommand ChangeBillTypeCommand { get; }

        public abstract ICommand ChooseDeliveryTypeCommand { get; }

        /// <summary>
        /// Each access creates a new service instance, chosen by the value of IsLocal at that
        /// moment.
        /// </summary>
        protected ICustomerService _customerService => IsLocal
            ? new LocalCustomerService()
            : new CustomerService();

        public abstract ICommand SelectDistributorBranchCommand { get; }

        public bool IsLocal { get; set; } // 是否是本地订单

        public bool IsSubsidiaryCust { get; set; }
        
        public event EventHandler<CustomerInfoChangeEventArg> CustomerInfoChangeHandler;

        /// <summary>
        /// The query uses the current CompanyId with the distributor, and a null distributor is
        /// sent as 0. CompanyId should therefore be set before DistributorId changes. Only the
        /// first result dictionary is read.
        /// </summary>
        protected virtual async void SetBillDatePickRange()
        {

            var res = await BaseDataService.GetSystemParametersAsync(
                new SysParamQueryCondition(CompanyId, DistributorId.GetValueOrDefault(), new[] { BillDateRangeKey }));

            // The range is left unchanged when there is no result, the key is missing, or the
            // value is empty.
            if (res == null || res.Count <= 0)
            {
                return;
            }

            var data = res[0];

            if (!data.ContainsKey(BillDateRangeKey))
            {
                return;
            }

            var str = data[BillDateRangeKey]?.ToString();

            if (string.IsNullOrEmpty(str))
            {
                return;
            }

            // A value that is not an integer falls back to 30 days. For example, "15" gives today
            // minus 15 through today plus 15, and "abc" gives plus or minus 30.
            if (!int.TryParse(str, out var intValue))
            {
                intValue = 30;
            }


            MinPickDate = DateTime.Today.AddDays(-intValue);
            MaxPickDate = DateTime.Today.AddDays(intValue);
        }
        /// <summary>
        /// Returns defaultValue when the branch list is null, when no branch has the id, or when
        /// the call throws. Any exception is tracked and not rethrown.
        /// </summary>
        protected virtual async Task<string> GetBranchNameAsync(long id, string defaultValue = "")
        {
            try
            {
                var data = await _customerService.GetCompBranchListAsync();

                var name = data?.FirstOrDefault(t => t.Id == id)?.Name;
                return name ?? defaultValue;
            }
            catch (Exception ex)
            {
                ex.Track();
                return defaultValue;
            }
        }

        /// <summary>
        /// Subscribers receive the action, this view model, and the selected customer when one is
        /// given.
        /// </summary>
        internal void NotifyActionChange(CustomerInfoChangeAction changeAction, CustomerSelectionInfo customer = null)
        {
            CustomerInfoChangeHandler?.Invoke(this, new CustomerInfoChangeEventArg(changeAction, this, customer));
        }
    }

    /// <summary>
    /// Event payload for CustomerInfoChangeHandler, built by NotifyActionChange.
    /// </summary>
    public class CustomerInfoChangeEventArg
    {
        public CustomerInfoChangeEventArg(CustomerInfoChangeAction changeAction, CustomerInfoViewModel viewModel,
            CustomerSelectionInfo customer = null)
        {
            ChangeAction = changeAction;
            CustomerInfoViewModel = viewModel;
            CustomerInfo = customer;
        }

        public CustomerInfoChangeAction ChangeAction { get; }
        public CustomerInfoViewModel CustomerInfoViewModel { get; }
        public CustomerSelectionInfo CustomerInfo { get; }
    }

    public class CustomerContact
    {
        public long AddressId { get; set; }
        public string Contactor { get; set; }
        public string PhoneNumber { get; set; }
        public string Address { get; set; }
    }

    public class CustomerSelectionInfo
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public long CompanyId { get; set; }
        public long DistributorContractId { get; set; }
        public long DistributorId { get; set; }
        public long BranchId { get; set; }
        public string BranchName { get; set; }
        public string Address { get; set; }

        public long ChannelTypeId { get; set; }
    }


   
}

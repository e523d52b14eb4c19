using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    /// <summary>
    /// Add or edit screen of a consumer-goods (CP) customer: a new customer starts from what the
    /// startup page picked (branch, business line, channel, place); an existing one is loaded by
    /// its id. Saving checks the fields with CustomerBaseInfoViewModelValidator first.
    /// </summary>
    public class EditViewModel : ViewModelBase
    {
        private readonly ICustomerService _service;
        private ID _id;
        private string _title;
        // The loaded customer's salesmen, addresses and photos; a save hands them on, as the store replaces them (a new customer's are empty: the store takes no null).
        private CustomerCpDto _loaded;

        public EditViewModel()
        {
            _service = GetService<ICustomerService>();
        }

        public CustomerBaseInfoViewModel Customer { get; } = new CustomerBaseInfoViewModel();

        public ID Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>The customer is opened to be reviewed (审核) rather than edited.</summary>
        public bool IsReview { get; private set; }

        /// <summary>Runs with the saved customer's id in place of closing the page.</summary>
        public Func<long, Task> CompleteAction { get; set; }

        public ICommand SaveCommand => new AsyncCommand(SaveAsync);

        public ICommand SelectRegionCommand => new AsyncCommand(() => NavigationHelper.PushPopupAsync(new RegionPickPage(true, 3)
        {
            SelectCallback = async result =>
            {
                Customer.RegionId = result.Id;
                Customer.RegionFullId = result.Get<string>("FullPath");
                Customer.RegionName = result.Get<string>("FullName");
                await NavigationHelper.PopPopupAsync();
            }
        }));

        public ICommand SelectCustTypeCommand => new AsyncCommand(() => NavigationHelper.PushPopupAsync(new GeneralDataPickPage("选择客户类型", async (keyword, pageNumber, pageSize, token) =>
            (await GetService<IBaseDataService>().LookupCustomerTypeAsync(new CustomerTypeQueryDto { CustChannelTypeId = Customer.CustChannelTypeId, NameOrCode = keyword }, pageNumber, pageSize))
                .Select(type => new GeneralPickDataModel { Id = type.Id, Name = type.Name, Code = type.Code }).ToList())
        {
            SelectCallback = async result =>
            {
                Customer.CustTypeId = result.Id;
                Customer.CustTypeName = result.Name;
                await NavigationHelper.PopPopupAsync();
            }
        }));

        public ICommand SelectCustomerSystemCommand => new AsyncCommand(() =>
        {
            var page = new CustomerSystemPickPage
            {
                SelectCallback = async result =>
                {
                    Customer.CustomerSystemId = result.Id;
                    Customer.CustomerSystemName = result.Name;
                    await NavigationHelper.PopPopupAsync();
                }
            };
            page.SetValue(Customer.BusinessLineId, Customer.BranchId, string.Empty, Customer.CustTypeId);
            return NavigationHelper.PushPopupAsync(page);
        });

        /// <summary>
        /// Takes over what the startup page picked; without arguments (editing from the detail
        /// page) the customer is loaded in Initialize instead.
        /// </summary>
        public void SetupBase(StartupCallbackArgs args, bool isReview)
        {
            IsReview = isReview;
            if (args == null)
            {
                return;
            }

            Customer.CompanyId = args.CompanyId;
            Customer.DistributorId = args.DistributorId;
            Customer.BranchId = args.BranchId;
            Customer.BranchName = args.BranchName;
            Customer.BusinessLineId = args.BusinessLineId;
            Customer.BusinessLineName = args.BusinessLineName;
            Customer.BusinessLineCode = args.BusinessLineCode;
            Customer.CustChannelTypeId = args.CustChannelTypeId;
            Customer.CustChannelTypeName = args.CustChannelTypeName;
            Customer.CustChannelTypeCode = args.CustChannelTypeCode;
            Customer.Name = args.CustName;
            Customer.RegionId = args.RegionId ?? 0;
            Customer.RegionFullId = args.RegionFullPath;
            Customer.RegionName = args.RegionFullName;
            Customer.ConvertLocationInfo = args.ConvertLocationInfo;
            if (args.AddressInfo != null)
            {
                Customer.Address = args.AddressInfo.Address;
                Customer.Latitude = args.AddressInfo.Latitude;
                Customer.Longitude = args.AddressInfo.Longitude;
            }
        }

        public override async Task Initialize()
        {
            if ((long)Id <= 0)
            {
                return;
            }

            try
            {
                DialogService.ShowLoading("正在加载...");
                var customer = await _service.GetCpCustomerAsync(Id, IsReview);
                if (customer is null)
                {
                    DialogService.HideLoading();
                    await DialogService.AlertAsync("客户不存在");
                    await NavigationHelper.PopPageAsync();
                    return;
                }

                _loaded = customer;
                Customer.Name = customer.Name;
                Customer.Code = customer.Code;
                // A shop under review keeps the account, business line and channel picked for it.
                if (!IsReview)
                {
                    Customer.CompanyId = customer.CompanyId;
                    Customer.DistributorId = customer.DistributorId;
                    Customer.BranchId = customer.BranchId;
                    Customer.BranchName = customer.BranchName;
                    Customer.BusinessLineId = customer.BussLineId;
                    Customer.BusinessLineName = customer.BussLineName;
                    Customer.BusinessLineCode = customer.BussLineCode;
                    Customer.CustChannelTypeId = customer.CustChannelTypeId;
                    Customer.CustChannelTypeName = customer.CustChannelTypeName;
                    Customer.CustChannelTypeCode = customer.CustChannelTypeCode;
                }
                Customer.CustTypeId = customer.CustTypeId;
                Customer.CustTypeName = customer.CustTypeName;
                Customer.CustomerSystemId = customer.CustomerSystemId;
                Customer.CustomerSystemName = customer.CustomerSystemName;
                Customer.CustomerIndustryId = customer.CustIndustryId;
                Customer.CustomerIndustryName = customer.CustIndustryName;
                Customer.DefinedTypeName = customer.CustDefinedTypeName;
                Customer.ReferredBranchId = customer.RefBranchId;
                Customer.ReferredBranchName = customer.RefBranchName;
                Customer.StandardCustomerId = customer.StdCustId;
                Customer.StandardCustomerName = customer.StdCustName;
                Customer.IsValetDelivery = customer.IsValetDelivery;
                Customer.ProxyDeliveryCustomerId = customer.ProxyDeliveryCustomerId;
                Customer.ProxyDeliveryCustomerName = customer.ProxyDeliveryCustomerName;
                Customer.SpecChannelDistributorId = customer.SpecChannelDistributorId;
                Customer.SpecChannelDistributorName = customer.SpecChannelDistributorName;
                Customer.ShopArea = customer.TakeArea;
                Customer.OilShelfCount = customer.OilShelfNum;
                Customer.OilPromotion = customer.OilGroundPromotion;
                Customer.IndependentCashier = customer.IndependentCheckstand;
                Customer.IsWelnoto = customer.IsWelnoto;
                Customer.RegionId = customer.RegionId;
                Customer.RegionFullId = customer.RegionFullPath;
                Customer.RegionName = customer.RegionName;
                Customer.Address = customer.Address;
                Customer.Latitude = customer.Latitude;
                Customer.Longitude = customer.Longitude;
                Customer.Contactor = customer.Contactor;
                Customer.Telephone = customer.Telephone;
                Customer.PriceSetId = customer.PriceSetId;
                Customer.PriceSetName = customer.PriceSetName;
                Customer.PublicPriceSetId = customer.PublicPriceSetId;
                Customer.PublicPriceSetName = customer.PublicPriceSetName;
                Customer.Remark = customer.Remark;
                Customer.CustomerLevelName = customer.CustomerLevelName;
            }
            catch (Exception e)
            {
                e.Track();
                DialogService.HideLoading();
                await DialogService.AlertAsync("获取客户信息失败");
                await NavigationHelper.PopPageAsync();
                return;
            }
            DialogService.HideLoading();
        }

        private async Task SaveAsync()
        {
            // The first failed rule is shown and nothing is sent.
            var validation = new CustomerBaseInfoViewModelValidator().Validate(Customer);
            if (!validation.IsValid)
            {
                await DialogService.AlertAsync(validation.Errors.First().ErrorMessage);
                return;
            }

            try
            {
                DialogService.ShowLoading("正在保存...");
                CreateCustomerResultDto result;
                if ((long)Id > 0)
                {
                    var update = Fill(new CustomerCpUpdateDto());
                    update.Id = Id;
                    result = await _service.UpdateAsync(update, IsReview);
                }
                else
                {
                    result = await _service.CreateAsync(Fill(new CustomerCpCreateDto()));
                }
                DialogService.HideLoading();

                await DialogService.AlertAsync("保存成功");
                var savedId = (long)Id > 0 ? (long)Id : result?.Id ?? 0;
                EventBus.Current.SendCustomerChanged(savedId, BusinessCustomerType.CpCustomer);
                if (CompleteAction is not null)
                    await CompleteAction(savedId);
                else
                    await NavigationHelper.PopPageAsync();
            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.HideLoading();
                DialogService.Toast(GetMessageForHttpException(ex));
            }
        }

        private T Fill<T>(T dto) where T : CustomerCpCreateDto
        {
            dto.Name = Customer.Name;
            dto.Code = Customer.Code;
            dto.BranchId = Customer.BranchId;
            dto.BussLineId = Customer.BusinessLineId;
            dto.CustChannelTypeId = Customer.CustChannelTypeId;
            dto.CustTypeId = Customer.CustTypeId;
            dto.CustDefinedTypeId = Customer.DefinedTypeId ?? 0;
            dto.CustomerSystemId = Customer.CustomerSystemId;
            dto.CustIndustryId = Customer.CustomerIndustryId;
            dto.RefBranchId = Customer.ReferredBranchId ?? 0;
            dto.StdCustId = Customer.StandardCustomerId ?? 0;
            dto.IsValetDelivery = Customer.IsValetDelivery;
            dto.ProxyDeliveryCustomerId = Customer.ProxyDeliveryCustomerId;
            dto.SpecChannelDistributorId = Customer.SpecChannelDistributorId;
            dto.TakeArea = Customer.ShopArea ?? 0;
            dto.OilShelfNum = Customer.OilShelfCount ?? 0;
            dto.OilGroundPromotion = Customer.OilPromotion ?? 0;
            dto.IndependentCheckstand = Customer.IndependentCashier ?? 0;
            dto.IsWelnoto = Customer.IsWelnoto;
            dto.RegionId = Customer.RegionId;
            dto.RegionFullPath = Customer.RegionFullId;
            dto.RegionFullName = Customer.RegionName;
            dto.Address = Customer.Address;
            dto.Latitude = Customer.Latitude ?? 0;
            dto.Longitude = Customer.Longitude ?? 0;
            dto.Contactor = Customer.Contactor;
            dto.Telephone = Customer.Telephone;
            dto.PriceSetId = Customer.PriceSetId ?? 0;
            dto.Remark = Customer.Remark;
            dto.CustomerEmployeesRels = _loaded?.CustomerEmployeesRels ?? new();
            dto.CustAddress = _loaded?.CustAddress ?? new();
            dto.CustomerPhotos = _loaded?.CustomerPhotos ?? new();
            return dto;
        }
    }
}

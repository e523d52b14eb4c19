/*
 * Drives the form for creating or editing a commerce key-account customer: it holds the typed
 * fields, loads lookup data, checks the input and sends the result to the KA service. Init runs
 * first. It copies an existing customer into the bindable properties and helper models, or
 * prefills the current employee for a new one. It then calls InitInformationsAsync to load the
 * cooperation items, admin regions and customer types. The commands open pickers and pages whose
 * callbacks write back into the same models. CommitTaskAsync runs CheckCommit, rebuilds a
 * CommerceCustomerDto from that shared state and calls either the update or the create service
 * method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Kv;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.KeyAccount.Commerce;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.Commerce
{
    /// <summary>
    /// 商超新增或更新
    /// </summary>
    public class CreateOrUpdateCommerceViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing fields for the bindable properties below. Each setter goes through SetProperty,
        /// which stores the value and notifies the view.
        /// </summary>
        private string _name;
        private string _shortName;
        private string _regionBossName;
        private string _regionBossTel;
        private string _cityBossName;
        private string _cityBossTel;
        private string _categoryPurchaseName;
        private string _categoryPurchaseTel;
        private string _districHeadName;
        private string _districHeadTel;
        private string _remark;
        /// <summary>
        /// Region tree used by the region picker. It stays null until the region request started in
        /// InitInformationsAsync completes.
        /// </summary>
        private List<RegionDto> _adminRegions;
        private ICustomerService _customerService;
        private IKaService _kaService;
        private bool _isCooperated;
        /// <summary>
        /// Starts true so a new customer can choose its type. Init sets it to false when editing an
        /// existing customer.
        /// </summary>
        private bool _isChangeTypeEnable = true;

        public CommerceCustomerPhotoViewModel PhotoViewModel { get; } = new CommerceCustomerPhotoViewModel();
        public CustomerAddressModel AddressModel { get; } = new CustomerAddressModel();
        public CustomerAdminRegionModel RegionModel { get; } = new CustomerAdminRegionModel();
        /// <summary>
        /// Filled once by InitInformationsAsync with the restaurant-channel cooperation items.
        /// ConsumerTypes below is filled the same way for the consumer-goods channel.
        /// </summary>
        public ObservableRangeCollection<MultiOptionsItem> RestruantTypes { get; } = new ObservableRangeCollection<MultiOptionsItem>();
        /// <summary>
        /// Free-text "other" entries built from the model factories with a null argument. They sit
        /// outside the two lists and are checked and saved separately.
        /// </summary>
        public KaCooperateProductItem RestruantOther { get; } = new KaCooperateProductItem(KAcustomerconsprodModels.ECommerceRestOther(null));
        public ObservableRangeCollection<MultiOptionsItem> ConsumerTypes { get; } = new ObservableRangeCollection<MultiOptionsItem>();
        public KaCooperateProductItem ConsumerOther { get; } = new KaCooperateProductItem(KAcustomerconsprodModels.ECommerceConsumeOther(null));
        public KaEmployeeModel EmployeeModel { get; } = new KaEmployeeModel();

        /// <summary>
        /// Holds the chosen customer type as a code and name pair. The constructor subscribes to
        /// its changes so that IsCommerceCustomerType is re-raised.
        /// </summary>
        public CodeNameEntry CustomerTypeItem { get; } = new CodeNameEntry();
        /// <summary>
        /// 商超类型选择发生变化时，改变不同类型商超特有的VisualElement以及验证。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomerTypeItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to Code can change the parsed type, so a change to Name alone raises
            // nothing.
            if (e.PropertyName == nameof(CodeNameEntry.Code))
            {
                RaisePropertyChanged(nameof(IsCommerceCustomerType));
            }
        }

        #region Properties

        /// <summary>
        /// 店名。
        /// </summary>
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string ShortName
        {
            get => _shortName;
            set => SetProperty(ref _shortName, value);
        }


        /// <summary>
        /// The four name and phone pairs that follow are loaded, validated and saved only while
        /// IsCommerceCustomerType is true.
        /// </summary>
        public string RegionBossName
        {
            get => _regionBossName;
            set => SetProperty(ref _regionBossName, value);
        }

        public string RegionBossTel
        {
            get => _regionBossTel;
            set => SetProperty(ref _regionBossTel, value);
        }

        public string CityBossName
        {
            get => _cityBossName;
            set => SetProperty(ref _cityBossName, value);
        }

        public string CityBossTel
        {
            get => _cityBossTel;
            set => SetProperty(ref _cityBossTel, value);
        }

        public string CategoryPurchaseName
        {
            get => _categoryPurchaseName;
            set => SetProperty(ref _categoryPurchaseName, value);
        }

        public string CategoryPurchaseTel
        {
            get => _categoryPurchaseTel;
            set => SetProperty(ref _categoryPurchaseTel, value);
        }

        public string DistricHeadName
        {
            get => _districHeadName;
            set => SetProperty(ref _districHeadName, value);
        }

        public string DistricHeadTel
        {
            get => _districHeadTel;
            set => SetProperty(ref _districHeadTel, value);
        }

        public string Remark
        {
            get => _remark;
            set => SetProperty(ref _remark, value);
        }

        /// <summary>
        /// Bound by the view and checked by SelectCustomerTypeCommand, so the type cannot be
        /// changed while editing.
        /// </summary>
        public bool IsChangeTypeEnable
        {
            get => _isChangeTypeEnable;
            set => SetProperty(ref _isChangeTypeEnable, value);
        }


        /// <summary>
        /// Decides whether cooperation items are required by CheckCommit and whether they are kept
        /// or emptied on commit.
        /// </summary>
        public bool IsCooperated
        {
            get => _isCooperated;
            set => SetProperty(ref _isCooperated, value);
        }

        /// <summary>
        /// Customer type options from the KAOnLineCustType lookup. It is null until
        /// InitInformationsAsync loads them.
        /// </summary>
        private List<LovTypeDto> CustomerTypes { get; set; }

        #endregion
        /// <summary>
        /// 准备用于准备更新的数据。不为null时，更新，否则创建。
        /// </summary>
        private CommerceCustomerDto UpdatedCustomer { get; set; }

        /// <summary>
        /// Needs both a customer and a non-zero Id. A customer with Id 0 is shown in the form but
        /// is still sent through the create call.
        /// </summary>
        private bool IsUpdate => UpdatedCustomer != null && UpdatedCustomer.Id != 0;
        /// <summary>
        /// A null or unparsable Code yields false, so the extra contact fields are hidden and not
        /// required.
        /// </summary>
        public bool IsCommerceCustomerType => Enum.TryParse(CustomerTypeItem.Code, out CommerceCustomerType type) && type == CommerceCustomerType.Commerce;
        #region Commands

        /// <summary>
        /// Collects the currently chosen ids in province, city, county order and skips any that are
        /// missing. For example, province 11 and county 1101 with no city gives [11, 1101].
        /// </summary>
        public ICommand SelectRegionCommand => new Command(async () =>
        {
            var checkedRegions = new List<long>();
            if (RegionModel.ProvinceId.HasValue)
            {
                checkedRegions.Add(RegionModel.ProvinceId.Value);
            }

            if (RegionModel.CityId.HasValue)
            {
                checkedRegions.Add(RegionModel.CityId.Value);
            }

            if (RegionModel.CountyId.HasValue)
            {
                checkedRegions.Add(RegionModel.CountyId.Value);
            }

            // Passes the loaded region tree, which may still be null, together with the chosen
            // ids. The picker's result is written back into RegionModel.
            await NavigationHelper.PushPopupAsync(new RegionPickerPage(_adminRegions, checkedRegions,
                (result) => { RegionModel.SetRegionFromRegionDto(result); }));
        });

        public ICommand SelectEmployeeCommand => new Command(async () =>
        {

            // The picker is limited to the KaSalesman type. The last argument is true when a
            // default employee is already in the list.
            await NavigationHelper.PushPageAsync(new AddKaEmployeePage(
                    (employee) =>
                    {
                        EmployeeModel.Add(employee);
                    },
                    new List<EmployeeCustomerType>()
                    {
                        EmployeeCustomerType.KaSalesman //业务员
                    },
                    EmployeeModel.Where(employee => employee.IsDefault).FirstOrDefault() != null))
                ;
        });

        public ICommand SelectAddressCommand => new Command(async () =>
        {
            // Opens the map at the saved coordinates when an address exists, or with no starting
            // point otherwise.
            var location =
                AddressModel.AddressInfo != null
                    ? new Models.Map.Latlng(AddressModel.AddressInfo.Latitude, AddressModel.AddressInfo.Longitude)
                    : null;

            await NavigationHelper.PushModalAsync(
                new CustomerAddressPickPage(async location =>
                {
                    // The same picked location fills both the address and the region, so the two
                    // stay in step. The modal is then closed.
                    AddressModel.SetFromMapLocationInfo(location);
                    RegionModel.SetRegionFromMapLocation(location);
                    await NavigationHelper.PopModalAsync(true);
                }, location));
        });

        public ICommand SelectCustomerTypeCommand => new Command(async () =>
        {
            // Returns early while editing, because Init disabled the type change.
            if (!IsChangeTypeEnable)
            {
                return;
            }

            await NavigationHelper.PushPopupAsync(
                new BaseSingleSelectPage(
                    new SelectLovTypeViewModel(CustomerTypes, CustomerTypeItem.Code)
                    {
                        SelectTitle = "客户类型",
                        SelectCallback = (customerType) =>
                        {
                            // Code is set before Name. The Code change fires PropertyChanged,
                            // which updates IsCommerceCustomerType and the fields that depend on
                            // it.
                            CustomerTypeItem.Code = customerType.Code;
                            CustomerTypeItem.Name = customerType.Name;
                        }
                    }, false));
        });

        /// <summary>
        /// Each tap flips the selection of the item given as the command parameter. The
        /// consumer-goods command below works the same way.
        /// </summary>
        public ICommand PickRestruantTypeCommand =>
            new Command<KaCooperateProductItem>((item) => item.IsSelected = !item.IsSelected);

        public ICommand PickConsumerGoodsTypeCommand =>
            new Command<KaCooperateProductItem>((item) => item.IsSelected = !item.IsSelected);

        public ICommand DeleteEmployeeCommand => new Command<KAEmployeeDto>(
            (employee) =>
            {
                EmployeeModel.Remove(employee);
            });

        public ICommand SwitchCooperatedCommand => new Command<string>((isCooperatedStr) =>
        {
            // The parameter is a string such as "True" or "False". Text that cannot be parsed is
            // ignored, and the property is set only when the value actually changes.
            if (bool.TryParse(isCooperatedStr, out var isCooperated) && IsCooperated != isCooperated)
            {
                IsCooperated = isCooperated;
            }
        });
        #endregion

        public CreateOrUpdateCommerceViewModel()
        {
            // Subscribed here, before Init sets Code, so loading an existing customer also
            // refreshes IsCommerceCustomerType.
            CustomerTypeItem.PropertyChanged += CustomerTypeItem_PropertyChanged;
            _kaService = GetService<IKaService>();
            _customerService = GetService<ICustomerService>();
        }

        /// <summary>
        /// Because this method is async void, callers cannot await it. The lookup lists and
        /// customer type names finish loading after it returns to the caller.
        /// </summary>
        public async void Init(CommerceCustomerDto updated = null)
        {
            UpdatedCustomer = updated;
            IsChangeTypeEnable = !IsUpdate;
            if (updated != null)
            {
                IsCooperated = updated.IsConsociation;
                PhotoViewModel.SetFromSubsidiaryCustomer(updated);
                Name = updated.Name;
                ShortName = updated.ShortName;
                // Code has to be set before the IsCommerceCustomerType check below, because that
                // check parses it.
                CustomerTypeItem.Code = updated.CustType;
                CustomerTypeItem.Name = updated.CustTypeName;

                AddressModel.SetFromCommerceCustomer(updated);
                RegionModel.SetRegionFromCommerceCustomer(updated);
                if (IsCommerceCustomerType)
                {
                    RegionBossName = updated.BossName;
                    // These field mappings match the ones CommitTaskAsync uses, so values are
                    // saved back to the same properties they were read from.
                    RegionBossTel = updated.PurchasePhone;
                    CityBossName = updated.DevName;
                    CityBossTel = updated.CityPhone;
                    CategoryPurchaseName = updated.PurchaseName;
                    CategoryPurchaseTel = updated.CategoryPhone;
                    DistricHeadName = updated.DistrictName;
                    DistricHeadTel = updated.DistrictPhone;
                }

                Remark = updated.Remark;

                EmployeeModel.AddEmployeeFromCommerceCustomer(updated);
            }
            else if (!PreferenceService.NotEmployee)
            {
                // For a new customer, if the signed-in user is an employee, that user is added as
                // the default salesman using the stored preferences.
                EmployeeModel.Add(new KAEmployeeDto
                {
                    EmpId = PreferenceService.EmployeeId,
                    EmpCode = PreferenceService.EmployCode,
                    EmpName = PreferenceService.Name,
                    EmpMobile = PreferenceService.PhoneNumber,
                    IsDefault = true,
                    Remark = PreferenceService.EmployRemark,
                    OrgId = PreferenceService.OrgId,
                    OrgName = PreferenceService.CompanyName,
                    IsValid = true
                });
            }

            await InitInformationsAsync(updated);
        }

        private async Task InitInformationsAsync(CommerceCustomerDto updated)
        {
            //compose 特殊
            RestruantOther.Value = updated?.KACustomerConsProds
                ?.Find(item => string.Equals(item.ConsProdCode, RestruantOther.OriginalItem.ConsProdCode))?.Value;
            ConsumerOther.Value = updated?.KACustomerConsProds
                ?.Find(item => string.Equals(item.ConsProdCode, ConsumerOther.OriginalItem.ConsProdCode))?.Value;

            try
            {
                // The query and the sorting into two lists run on a worker thread. The observable
                // collections are filled only after the await returns.
                var (restLst, consumerLst) = await Task.Run(async () =>
                {
                    var cooperations = await _kaService.QueryCommerceCustomerCooperationsAsync();
                    var restLst = new List<KaCooperateProductItem>();
                    var consumerLst = new List<KaCooperateProductItem>();
                    if (cooperations != null)
                    {
                        foreach (var cooperate in cooperations)
                        {
                            // "Other" items are left out because RestruantOther and ConsumerOther
                            // already represent them.
                            if (cooperate.IsOther)
                            {
                                continue;
                            }

                            // Every list item carries "1", so the OriginalItem saved on commit has
                            // Value "1". An item starts selected only if the existing customer has
                            // a detail with the same code and Value "1".
                            cooperate.Value = "1";
                            var item = new KaCooperateProductItem(cooperate);
                            item.IsSelected = updated?.KACustomerConsProds?.Find(detail =>
                                      string.Equals(detail.ConsProdCode, cooperate.ConsProdCode) &&
                                      string.Equals(detail.Value, "1")) != null;
                            // Items whose channel type cannot be parsed, or that match neither
                            // channel, are dropped.
                            if (Enum.TryParse(cooperate.ProdChannelType, out CooperationProductType type))
                            {
                                switch (type)
                                {
                                    case CooperationProductType.RestaurantType:
                                        restLst.Add(item);
                                        break;
                                    case CooperationProductType.ConsumerGoods:
                                        consumerLst.Add(item);
                                        break;
                                }
                            }
                        }
                    }

                    return (restLst, consumerLst);
                });
                RestruantTypes.AddRange(restLst);
                ConsumerTypes.AddRange(consumerLst);
            }
            catch (Exception e)
            {
                // A failure here only shows a toast. Regions and customer types are still loaded
                // afterwards.
                DialogService.Toast("无法获取合作产品：" + GetMessageForHttpException(e));
            }

            // Starts the region request without awaiting it. If the request faults, reading
            // task.Result rethrows inside the continuation, and _adminRegions is not set.
            var regionTask = _customerService.GetRegionDetail()
                .ContinueWith(task => _adminRegions = task.Result);

            // Loads the customer type options, stores them in CustomerTypes, and passes the same
            // list on as the awaited value, which is treated as possibly null.
            var types = await _kaService.QueryLovValuesAsync(new LovValuesQueryCondition()
            {
                LovTypeCodes = new List<string>()
                {
                    "KAOnLineCustType"
                }
            }).ContinueWith(task => CustomerTypes = task.Result.Items).IgnoreExceptionAsync();

            // Fills in the type name when only the code was known, for example an existing
            // customer that has no CustTypeName.
            if (string.IsNullOrEmpty(CustomerTypeItem.Name))
            {
                CustomerTypeItem.Name =
                    types?.Find(item => string.Equals(CustomerTypeItem.Code, item.Code))?.Name;
            }

            // Waits on a worker thread until the region request has finished before this method
            // completes.
            await Task.Run(() => { Task.WaitAll(regionTask); }).IgnoreExceptionAsync();
        }

        /// <summary>
        /// Returns false when validation fails or any step throws. It returns true only after the
        /// create or update call completes.
        /// </summary>
        public async Task<bool> CommitTaskAsync()
        {
            if (!CheckCommit())
            {
                return false;
            }

            var success = false;
            DialogService.ShowLoading("正在提交...");
            try
            {
                await Task.Run(async () =>
                {
                    // An update reuses and changes the customer passed to Init, so fields this
                    // form does not edit are sent back unchanged.
                    var customer = IsUpdate ? UpdatedCustomer : new CommerceCustomerDto();
                    // Photos are uploaded first. If the upload throws, nothing is sent and the
                    // error shows as a toast.
                    customer.KACustomerPhotoDtos = await PhotoViewModel.UploadAndGetReturnData();
                    customer.Name = Name;
                    customer.ShortName = ShortName;
                    customer.CustType = CustomerTypeItem.Code;

                    AddressModel.PutAddressInfoIntoCommerceCustomer(customer);
                    RegionModel.PutRegionInfoCommerceCustomer(customer);
                    if (IsCommerceCustomerType)
                    {
                        customer.BossName = RegionBossName;
                        customer.PurchasePhone = RegionBossTel;
                        customer.DevName = CityBossName;
                        customer.CityPhone = CityBossTel;
                        customer.PurchaseName = CategoryPurchaseName;
                        customer.CategoryPhone = CategoryPurchaseTel;
                        customer.DistrictName = DistricHeadName;
                        customer.DistrictPhone = DistricHeadTel;
                    }
                    else
                    {
                        // For non-commerce types the contact fields are sent as empty strings,
                        // which clears any values stored earlier.
                        customer.BossName = string.Empty;
                        customer.PurchasePhone = string.Empty;
                        customer.DevName = string.Empty;
                        customer.CityPhone = string.Empty;
                        customer.PurchaseName = string.Empty;
                        customer.CategoryPhone = string.Empty;
                        customer.DistrictName = string.Empty;
                        customer.DistrictPhone = string.Empty;
                    }

                    customer.IsConsociation = IsCooperated;
                    if (IsCooperated)
                    {
                        // Selected entries are cast back to KaCooperateProductItem to reach their
                        // OriginalItem. Union drops duplicates between the two channels.
                        var restruantTypes = (from MultiOptionsItem item in RestruantTypes where item.IsSelected select item).Cast<KaCooperateProductItem>().Select(item => item.OriginalItem);
                        var consumerTypes = (from MultiOptionsItem item in ConsumerTypes where item.IsSelected select item).Cast<KaCooperateProductItem>().Select(item => item.OriginalItem);
                        customer.KACustomerConsProds = restruantTypes.Union(consumerTypes).ToList();

                        // 特殊的customerconsprod
                        if (!string.IsNullOrEmpty(RestruantOther.Value))
                        {
                            customer.KACustomerConsProds.Add(RestruantOther.OriginalItem);
                        }

                        if (!string.IsNullOrEmpty(ConsumerOther.Value))
                        {
                            customer.KACustomerConsProds.Add(ConsumerOther.OriginalItem);
                        }
                    }
                    else
                    {
                        // 不合作的话，这里清数据
                        customer.KACustomerConsProds = new List<Kacustomerconsprod>();
                    }

                    customer.Remark = Remark;
                    // Sends a snapshot of the current employee list.
                    customer.KACustomerEmployeeRlsDto = EmployeeModel.ToList();
                    if (IsUpdate)
                    {
                        await _kaService.UpdateCommerceCustomerAsync(customer.Id, customer);
                    }
                    else
                    {
                        await _kaService.CreateCommerceCustomerAsync(customer);
                    }

                    // Set only after the service call returns, so any exception leaves success
                    // false.
                    success = true;
                });
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex));
            }

            // Runs whether the commit succeeded or not, because the catch block does not rethrow.
            DialogService.HideLoading();
            return success;
        }

        /// <summary>
        /// Runs the checks in a fixed order: required text, cooperation items, salesman, then
        /// photos. It stops at the first failure and shows a toast for it.
        /// </summary>
        private bool CheckCommit()
        {
            var inputContents = new List<string>();
            inputContents.Add(Name);
            // The type is checked by its Name, not its Code, so a code with no matching name still
            // counts as missing.
            inputContents.Add(CustomerTypeItem.Name);
            inputContents.Add(AddressModel.AddressText);
            if (IsCommerceCustomerType)
            {
                inputContents.Add(RegionBossName);
                inputContents.Add(RegionBossTel);
                inputContents.Add(CityBossName);
                inputContents.Add(CityBossTel);
                inputContents.Add(CategoryPurchaseName);
                inputContents.Add(CategoryPurchaseTel);
                inputContents.Add(DistricHeadName);
                inputContents.Add(DistricHeadTel);
            }

            if (!CheckInputStringEmpty(inputContents.ToArray()))
            {
                DialogService.Toast("请填写必填项");
                return false;
            }

            if (IsCooperated)
            {
                // Each channel is satisfied by one selected item or by non-empty "other" text. For
                // example, no restaurant items ticked with RestruantOther.Value "x" still passes.
                if ((RestruantTypes.Count(item => item.IsSelected) <= 0 && string.IsNullOrEmpty(RestruantOther.Value)))
                {
                    DialogService.Toast("请选择/填写餐饮合作类型");
                    return false;
                }

                if ((ConsumerTypes.Count(item => item.IsSelected) <= 0 && string.IsNullOrEmpty(ConsumerOther.Value)))
                {
                    DialogService.Toast("请选择/填写消费品合作类型");
                    return false;
                }
            }

            // At least one employee is required. A new customer normally has one from Init, unless
            // the user is not an employee or has removed it.
            if (!EmployeeModel.Any())
            {
                DialogService.Toast("请添加业务员");
                return false;
            }

            if (!PhotoViewModel.PhotoItems.Any())
            {
                DialogService.Toast("请添加照片");
                return false;
            }

            return true;
        }

        private bool CheckInputStringEmpty(params string[] inputContent)
        {
            // Returns true only when no entry is null or empty. For example, ["a", ""] returns
            // false, and an empty array returns true.
            return inputContent.Where(str => string.IsNullOrEmpty(str)).Count() == 0;
        }
    }
}

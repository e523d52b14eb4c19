/*
 * Defines the add-customer form items for the hotel manager, system source, store contact, phone,
 * administrative region, detail address and two remarks. Each item fills its Content from a loaded
 * CustomerDetailDto in CustomerDetailBack. It writes that value back into a form DTO in
 * GenerateCustomer. Several items share the CustContact entry whose AddrTypeId is Store: each
 * finds the first such entry and updates it, or appends one, or creates the list. Items are linked
 * through the AddCustomerImpletation passed to them. The region item invokes RegionChanged and
 * DetailAddressUpdated, and the detail address item assigns the handler that turns a map pick into
 * its address and coordinates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Shared.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    /// <summary>
    /// Select item for the hotel manager. Its display name and its code come from two sources, the
    /// loaded customer and the LOV list, which may arrive in either order, so both paths try to
    /// resolve the name.
    /// </summary>
    public class BusinessManagerItem : AddCustomerSelectItem
    {
        /// <summary>
        /// Code of the chosen manager. Content holds only the display name, so the code is kept
        /// here for GenerateCustomer and for preselecting the picker.
        /// </summary>
        string _selectCode;
        List<LovTypeDto> _managerTypes;
        public BusinessManagerItem(AddCustomerImpletation impletation)
        {
            MustInput = false;
            // Keeps only LOV entries whose LovTypeCode is "HotelManager"; a null result leaves
            // _managerTypes null. It then retries the name lookup, in case the customer detail
            // came first and supplied only a code.
            impletation.LovTypesResultChanged += lovTypes =>
            {
                _managerTypes = lovTypes?.Where(item => string.Equals("HotelManager", item.LovTypeCode))
                    .ToList();
                FindContentFromList();
            };
        }

        public override string Tip => "酒店管理方";

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {

        }

        /// <summary>
        /// Takes both name and code from the customer extension. If the name is empty but a code
        /// exists, the name is looked up in the LOV list when it has already arrived. Otherwise the
        /// lookup runs later from the LovTypesResultChanged handler.
        /// </summary>
        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail?.CustomerExt?.ManagerName;
            _selectCode = customerDetail?.CustomerExt?.ManagerCode;
            if (string.IsNullOrEmpty(Content))
            {
                FindContentFromList();
            }
            else
            {
                RaiseContentChanged();
            }
        }

        void FindContentFromList()
        {
            // Fills Content only when a list and a code exist and no name is set yet, so a loaded
            // or picked name is not overwritten. Example: code "M1" with a list entry {Code "M1",
            // Name "X"} gives Content "X". No matching entry gives null.
            if (_managerTypes != null && _managerTypes.Any() && !string.IsNullOrEmpty(_selectCode) && string.IsNullOrEmpty(Content))
            {
                Content = _managerTypes.Find(item => string.Equals(item.Code, _selectCode))?.Name;
                RaiseContentChanged();
            }
        }

        public override async void OnSelect()
        {
            // The list is filtered by "HotelManager" again before being shown. The current code is
            // passed so the picker can mark the existing choice.
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new Core.ViewModels.Kv.SelectLovTypeViewModel(_managerTypes?.Where(item => string.Equals("HotelManager", item.LovTypeCode)).ToList(), _selectCode)
            {
                SelectTitle = "选择酒店管理方",
                SelectCallback = result =>
                {
                    // Code and name are replaced together on a pick, so GenerateCustomer writes a
                    // matching pair.
                    _selectCode = result.Code;
                    Content = result.Name;
                    RaiseContentChanged();
                }
            }, false));
        }

        /// <summary>
        /// Creates CustomerExt when absent. Other items also write into it, so the order in which
        /// items run does not matter.
        /// </summary>
        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if (customerFormParam.CustomerExt == null)
            {
                customerFormParam.CustomerExt = new Customerext();
            }
            customerFormParam.CustomerExt.ManagerName = Content;
            customerFormParam.CustomerExt.ManagerCode = _selectCode;
        }
    }

    /// <summary>
    /// Read-only item showing where the customer record came from, kept as a numeric id. New
    /// customers start with the default id.
    /// </summary>
    public class SystemSourceItem : AddCustomerInputItem
    {
        public override string Tip => Resource.SystemSource;

        public override string PlaceHolder => "";

        /// <summary>
        /// The constructor indexes Constants.SystemSourceCollection with this id, so it has to be a
        /// key of that collection.
        /// </summary>
        private long _selectId = 32;

        public SystemSourceItem()
        {
            InputReadOnly = true;
            Content = Constants.SystemSourceCollection[_selectId];
            RaiseContentChanged();
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {

        }


        /// <summary>
        /// Shows the text from GetSystemSource and keeps the loaded SourceSysTypeId. This way
        /// GenerateCustomer writes back the customer's own id instead of the default.
        /// </summary>
        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            base.CustomerDetailBack(customerDetail);
            Content = customerDetail.GetSystemSource();
            RaiseContentChanged();
            _selectId = customerDetail.SourceSysTypeId;
        }

        /// <summary>
        /// Only the id is written back; the displayed text is not sent.
        /// </summary>
        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            customerFormParam.SourceSysTypeId = _selectId;
        }
    }

    /// <summary>
    /// Item for the store contact person's name. It is required by default, and ChangeIsWMCustomer
    /// then sets the requirement to the given flag.
    /// </summary>
    public class CustomerContactItem : AddCustomerInputItem
    {
        public CustomerContactItem()
        {
            MustInput = true;
        }

        public override string Tip => Resource.Customer_Contact;

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
            MustInput = isWMCustomer;
            RaiseMustInputChanged();
        }

        /// <summary>
        /// Reads the contactor from the first Store-type entry. With no list, or no Store entry,
        /// Content becomes null.
        /// </summary>
        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.CustContact?.Where(c => c.AddrTypeId == CustContactType.Store)
                .FirstOrDefault()?.CustContactor;
            RaiseContentChanged();
        }

        /// <summary>
        /// Writes the name into the first Store entry; if there is none, it appends one, creating
        /// the list when it is null. The phone, region and address items write other fields into
        /// the same entry. Whichever of them runs first creates the entry, and the rest reuse it.
        /// </summary>
        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            bool storeContactFound = false;
            if (customerFormParam.CustContact != null)
            {
                foreach (var cust in customerFormParam.CustContact)
                {
                    if (cust.AddrTypeId == CustContactType.Store)
                    {
                        cust.CustContactor = Content;
                        cust.AddrTypeId = CustContactType.Store;
                        storeContactFound = true;
                        break;
                    }
                }

                if (!storeContactFound)
                {
                    customerFormParam.CustContact.Add(new Custcontact
                    {
                        CustContactor = Content,
                        AddrTypeId = CustContactType.Store
                    });
                }
            }
            else
            {
                customerFormParam.CustContact = new List<Custcontact>();
                customerFormParam.CustContact.Add(new Custcontact
                {
                    CustContactor = Content,
                    AddrTypeId = CustContactType.Store
                });
            }
        }
    }

    /// <summary>
    /// Item for the store contact phone. It uses the telephone keyboard and has the same
    /// requirement rules as the contact item.
    /// </summary>
    public class CustomerPhoneItem : AddCustomerInputItem
    {
        public CustomerPhoneItem()
        {
            MustInput = true;
        }

        public override string Tip => Resource.Customer_Phone;

        public override Keyboard Keyboard => Keyboard.Telephone;

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
            MustInput = isWMCustomer;
            RaiseMustInputChanged();
        }

        /// <summary>
        /// Takes ContactTel from the first Store entry, or null when there is none.
        /// </summary>
        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.CustContact?.Where(c => c.AddrTypeId == CustContactType.Store)
                .FirstOrDefault()?.ContactTel;
            RaiseContentChanged();
        }

        /// <summary>
        /// Same find-or-append on the Store entry as the contact item, but only ContactTel is set.
        /// An entry first created here has no contactor until the contact item fills it.
        /// </summary>
        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            bool storeContactFound = false;
            if (customerFormParam.CustContact != null)
            {
                foreach (var cust in customerFormParam.CustContact)
                {
                    if (cust.AddrTypeId == CustContactType.Store)
                    {
                        cust.ContactTel = Content;
                        storeContactFound = true;
                        break;
                    }
                }
                if (!storeContactFound)
                {
                    customerFormParam.CustContact.Add(new Custcontact
                    {
                        ContactTel = Content,
                        AddrTypeId = CustContactType.Store
                    });
                }
            }
            else
            {
                customerFormParam.CustContact = new List<Custcontact>();
                customerFormParam.CustContact.Add(new Custcontact
                {
                    ContactTel = Content,
                    AddrTypeId = CustContactType.Store
                });
            }
        }
    }

    /// <summary>
    /// Required select item for the administrative region, chosen either from a region tree picker
    /// or from a map location. It keeps its own Custcontact holding the region fields, and
    /// GenerateCustomer copies those into the form's Store entry.
    /// </summary>
    public class CustomerAreaItem : AddCustomerSelectItem
    {
        /// <summary>
        /// Created on the first OnSelect and reused afterwards. Its selection is reset before every
        /// opening.
        /// </summary>
        private RegionPickPage _regionPickPage;
        private Custcontact _custcontact;
        private Custcontact Custcontact
        {
            get => _custcontact;
            set => _custcontact = value;
        }
        /// <summary>
        /// Last known coordinates, passed to the map picker as its starting point. Null until a
        /// location is loaded or picked.
        /// </summary>
        private Map.Latlng _location;

        public override string Tip => Resource.Customer_Admin_Area;

        public override bool MustInput => true;

        private List<RegionDto> SelectRegions { get; set; }

        public override string ErrorInputMessage => "请填写行政区域";
        private AddCustomerImpletation impletation;
        public CustomerAreaItem(AddCustomerImpletation impletation)
        {
            this.impletation = impletation;
            // Assigns, rather than adds, the region-list callback, so only this item's handler
            // stays attached.
            impletation.RegionDtoCallback = result =>
            {
                SelectRegions = result;
            };
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {

        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            var address = customerDetail.GetCustomerAddressInfo();
            // Coordinates are kept only when latitude is above zero. A stored latitude of 0 or
            // below gives the map no start point.
            if(address!=null && address.Latitude > 0.0)
            {
                _location = new Map.Latlng(address.Latitude, address.Longitude);
            }
            if (customerDetail.CustContact != null)
            {
                // Keeps the first Store entry of the loaded customer as its Custcontact, and takes
                // the region name and id from it. It then notifies RegionChanged so dependent
                // parts of the form follow.
                foreach (var item in customerDetail.CustContact)
                {
                    if (item.AddrTypeId == CustContactType.Store)
                    {
                        Custcontact = item;
                        Content = item.FullRegionName;
                        SelectId = item.RegionId;
                        RaiseContentChanged();
                        impletation?.RegionChanged?.Invoke(Custcontact);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when no region was loaded or picked. Otherwise it copies the ids and region
        /// fields into the first Store entry, or appends or creates one. Address, contactor and
        /// phone are left to the other items.
        /// </summary>
        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            bool storeContactFound = false;
            if (Custcontact != null)
            {
                if (customerFormParam.CustContact != null)
                {
                    foreach (var cust in customerFormParam.CustContact)
                    {
                        if (cust.AddrTypeId == CustContactType.Store)
                        {
                            cust.CustId = Custcontact.CustId;
                            cust.Id = Custcontact.Id;
                            cust.FullRegionName = Custcontact.FullRegionName;
                            cust.RegionId = Custcontact.RegionId;
                            cust.FullRegionId = Custcontact.FullRegionId;
                            cust.ProvinceName = Custcontact.ProvinceName;
                            cust.CityName = Custcontact.CityName;
                            cust.CountyName = Custcontact.CountyName;
                            cust.AddrTypeId = CustContactType.Store;
                            storeContactFound = true;
                            break;
                        }
                    }
                    if (!storeContactFound)
                    {
                        customerFormParam.CustContact.Add(new Custcontact
                        {
                            CustId = Custcontact.CustId,
                            Id = Custcontact.Id,
                            FullRegionName = Custcontact.FullRegionName,
                            FullRegionId = Custcontact.FullRegionId,
                            RegionId = Custcontact.RegionId,
                            ProvinceName = Custcontact.ProvinceName,
                            CityName = Custcontact.CityName,
                            CountyName = Custcontact.CountyName,
                            AddrTypeId = CustContactType.Store
                        });
                    }
                }
                else
                {
                    customerFormParam.CustContact = new List<Custcontact>()
                {
                    new Custcontact{
                        CustId = Custcontact.CustId,
                        Id = Custcontact.Id,
                        FullRegionName = Custcontact.FullRegionName,
                        FullRegionId = Custcontact.FullRegionId,
                        RegionId = Custcontact.RegionId,
                        ProvinceName = Custcontact.ProvinceName,
                        CityName = Custcontact.CityName,
                        CountyName = Custcontact.CountyName,
                        AddrTypeId = CustContactType.Store
                    }
                };
                }
            }
        }

        /// <summary>
        /// Map button. Without location permission it shows a toast and does not open the address
        /// picker.
        /// </summary>
        public override async void OnRightSelect()
        {
            if (await PermissionHelper.CheckLocationGranted(true) == false)
            {
                Acr.UserDialogs.UserDialogs.Instance.Toast(new Acr.UserDialogs.ToastConfig(Resource.Location_Permission_Denied));
                return;
            }

            await NavigationHelper.PushModalAsync(new CustomerAddressPickPage(AddressSelected, _location));
        }
        public override async void OnSelect()
        {
            if (_regionPickPage == null)
            {

                // The callback creates a Store Custcontact on first use and fills it from the
                // picked node's "FullName" and "FullPath" values.
                _regionPickPage = new RegionPickPage(true, 3)
                {
                    SelectCallback = async result =>
                    {
                        if (Custcontact == null)
                        {
                            Custcontact = new Custcontact
                            {
                                AddrTypeId = CustContactType.Store
                            };
                        }
                        var fullName = result.Get<string>("FullName");
                        Content = Custcontact.FullRegionName = fullName;
                        Custcontact.FullRegionId = result.Get<string>("FullPath");
                        // FullName is split on "/" into province, city and county by position.
                        // Example: "A/B/C" gives province A, city B, county C.
                        var area = fullName.Split("/");
                        Custcontact.ProvinceName = area.ItemAt(0);
                        Custcontact.CityName = area.ItemAt(1);
                        Custcontact.CountyName = area.ItemAt(2);
                        // The node id is stored both in the contact and in SelectId, so reopening
                        // the picker can preselect it.
                        Custcontact.RegionId = SelectId = result.Id;
                        RaiseContentChanged();
                        impletation?.RegionChanged?.Invoke(Custcontact);
                        //等待动画完成
                        await Task.Delay(200);
                        await NavigationHelper.PopPopupAsync();
                    }
                };
            }

            // When a full region path is known, the picker is preset to it. Otherwise it is
            // cleared with id 0 but still shown any name, such as one built from a map location.
            if (!string.IsNullOrWhiteSpace(Custcontact?.FullRegionId))
            {
                _regionPickPage.SelectedId = SelectId;
                _regionPickPage.SetValue(Custcontact.FullRegionId, Custcontact.FullRegionName);
            }
            else
            {
                _regionPickPage.SelectedId = 0;
                _regionPickPage.SetValue(string.Empty, Custcontact?.FullRegionName);
            }

            await NavigationHelper.PushPopupAsync(_regionPickPage);
        }

        public override bool CheckInput()
        {
            // Valid when the item is not required or Content has text. Since MustInput is always
            // true here, Content must be non-empty.
            return !MustInput || string.IsNullOrEmpty(Content) is false;
        }

        async void Area_OnChanged(object sender, Xamarin.Forms.Internals.EventArg<ViewModels.City> e)
        {
            var area = e.Data;
            if (Custcontact != null)
            {
                Custcontact.FullRegionName = area.FullName;
                Custcontact.FullRegionId = (area.Id).ToString();
            }
            Content = area.FullName;
            SelectId = area.Id;
            RaiseContentChanged();
            await NavigationHelper.PopModalAsync();
        }


        public override string NextIcon => "ICON_ADDRESS";

        /// <summary>
        /// Map pick. It builds "Province/City/District", stopping at the first empty level;
        /// example: province "P" with an empty city gives "P". A map location has no region id, so
        /// FullRegionId is cleared and RegionId and SelectId are set to 0. It then invokes
        /// RegionChanged and DetailAddressUpdated so the detail address item receives the street
        /// address and coordinates.
        /// </summary>
        async void AddressSelected(Services.AMapLocationInfo location)
        {
            // _location is created on first use and then updated in place.
            if (_location == null)
            {
                _location = new Map.Latlng(0, 0);
            }
            _location.Latitude = location.Latitude;
            _location.Longtitude = location.Longitude;

            if (Custcontact == null)
            {
                Custcontact = new Custcontact()
                {
                    AddrTypeId = CustContactType.Store
                };
            }
            var builder = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(location.Province))
            {
                builder.Append(location.Province);
                if (!string.IsNullOrEmpty(location.City))
                {
                    builder.Append("/").Append(location.City);
                    if (!string.IsNullOrEmpty(location.District))
                    {
                        builder.Append("/")
                            .Append(location.District);
                    }
                }
            }
            Content = Custcontact.FullRegionName = builder.ToString();
            Custcontact.ProvinceName = location.Province;
            Custcontact.CityName = location.City;
            Custcontact.CountyName = location.District;
            Custcontact.FullRegionId = "";
            Custcontact.RegionId = 0;
            SelectId = 0;
            RaiseContentChanged();
            impletation?.RegionChanged?.Invoke(Custcontact);
            impletation?.DetailAddressUpdated?.Invoke(location);
            await NavigationHelper.PopModalAsync();
        }
    }

    /// <summary>
    /// Detail address item, required by default. It keeps an AddressInfo whose coordinates come
    /// either from the loaded customer or from a map pick relayed through DetailAddressUpdated.
    /// </summary>
    public class CustomerDetailAddress : AddCustomerInputItem
    {
        public CustomerDetailAddress(AddCustomerImpletation impletation)
        {
            this.impletation = impletation;
            MustInput = true;
            InputReadOnly = false;
            // The handler is assigned, not added, so a later assignment replaces it.
            this.impletation.DetailAddressUpdated = location =>
            {
                string address;
                if(location.Address != null)
                {
                    // An address that already begins with province+city+district (ignoring case)
                    // is used as is; otherwise that prefix is prepended. Example: P, C, D with
                    // "Street 1" gives "PCDStreet 1", while "PCDStreet 1" stays unchanged. A null
                    // address gives an empty string, but the coordinates are still taken.
                    if(location.Address.StartsWith(location.Province+location.City+location.District, StringComparison.OrdinalIgnoreCase))
                    {
                        //和地区相同，省略
                        address = location.Address;
                    }
                    else
                    {
                        address = location.Province + location.City + location.District + location.Address;
                    }
                }
                else
                {
                    address = "";
                }
                if (addressInfo == null)
                {
                    addressInfo = new AddressInfo();
                }
                Content = addressInfo.Address = address;
                addressInfo.Longitude = location.Longitude;
                addressInfo.Latitude = location.Latitude;
                RaiseContentChanged();
            };
        }

        public override string Tip => Resource.Customer_Detail_Addr;

        public override bool MustInput { get; set; }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
            MustInput = isWMCustomer;
            RaiseMustInputChanged();
        }

        private AddressInfo addressInfo;
        private AddCustomerImpletation impletation;

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // The loaded AddressInfo may be null. In that case Content becomes null and
            // GenerateCustomer later creates a fresh AddressInfo.
            addressInfo = customerDetail.GetCustomerAddressInfo();
            Content = addressInfo?.Address;
            RaiseContentChanged();
        }

        /// <summary>
        /// Content overrides the stored address text, so manual edits win, while the coordinates
        /// stay as last loaded or picked. The address goes to the Store entry and the coordinates
        /// to CustomerExt, with 0 when unknown.
        /// </summary>
        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if (addressInfo == null)
            {
                addressInfo = new AddressInfo();
            }
            addressInfo.Address = Content;
            bool storeContactFound = false;
            if (customerFormParam.CustContact != null)
            {
                foreach (var cust in customerFormParam.CustContact)
                {
                    if (cust.AddrTypeId == CustContactType.Store)
                    {
                        cust.Address = addressInfo?.Address;
                        cust.AddrTypeId = CustContactType.Store;
                        storeContactFound = true;
                        break;
                    }
                }
                if (!storeContactFound)
                {
                    customerFormParam.CustContact.Add(new Custcontact
                    {
                        Address = Content,
                        AddrTypeId = CustContactType.Store
                    });
                }
            }
            else
            {
                customerFormParam.CustContact = new List<Custcontact>();
                customerFormParam.CustContact.Add(new Custcontact
                {
                    Address = Content,
                    AddrTypeId = CustContactType.Store
                });
            }

            if (customerFormParam.CustomerExt != null)
            {
                customerFormParam.CustomerExt.Latitude = addressInfo?.Latitude ?? 0;
                customerFormParam.CustomerExt.Longitude = addressInfo?.Longitude ?? 0;
            }
            else
            {
                customerFormParam.CustomerExt = new Customerext
                {
                    Latitude = addressInfo?.Latitude ?? 0,
                    Longitude = addressInfo?.Longitude ?? 0
                };
            }
            // Attaches this item's AddressInfo object to the form DTO.
            customerFormParam.AddressInfo = addressInfo;
        }
    }

    /// <summary>
    /// Remark stored on the customer record itself. The change is raised by the property name
    /// "Remark".
    /// </summary>
    public class CustomerRemark : AddCustomerRemarkItem
    {
        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Remark = customerDetail.Remark;
            RaisePropertyChanged("Remark");
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            customerFormParam.Remark = Remark;
        }
    }

    /// <summary>
    /// Second remark, stored in CustomerExt.Remark2, with CustomerExt created when absent.
    /// </summary>
    public class CustomerRemark2 : AddCustomerRemarkItem
    {
        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // A missing CustomerExt gives a null remark.
            Remark = customerDetail.CustomerExt?.Remark2;
            RaisePropertyChanged("Remark");
        }

        public override string Tip => "备注2";

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if (customerFormParam.CustomerExt == null)
            {
                customerFormParam.CustomerExt = new Customerext();
            }
            customerFormParam.CustomerExt.Remark2 = Remark;
        }
    }
}

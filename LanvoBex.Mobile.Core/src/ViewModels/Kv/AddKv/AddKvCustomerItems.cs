/*
 * Form rows that edit a CustomerKvDto: each row copies one or two record fields into its Content
 * when loading, and writes Content back into the record when saving. Text rows differ only in
 * label, placeholder, keyboard and the field they map. Selection rows open a picker page from
 * SelectItemCommand and keep extra state beside the shown text. The customer-type row keeps a code
 * next to the displayed name, and it needs the list from UpdateLoveItems to turn that code into a
 * name. The address row keeps coordinates with its text and checks location permission before it
 * opens the map picker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    /// <summary>
    /// Required text row for CustomerKvDto.Name, with its own placeholder text.
    /// </summary>
    public class KvCustomerNameItem : AddKvInputEntryItem
    {
        public KvCustomerNameItem() : base(Resource.Customer_Name)
        {
            MustInput = true;
        }

        public override string PlaceHolder
        {
            get
            {
                return Resource.PlcaeHolderCustomerName;
            }
        }

        /// <summary>
        /// A null record clears the field, because customerKv?.Name gives null.
        /// </summary>
        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            Content = customerKv?.Name;
        }

        /// <summary>
        /// Stores Content exactly as typed, null or blank included; no trimming or emptiness check
        /// happens here. The record must be non-null.
        /// </summary>
        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.Name = Content;
        }
    }

    /// <summary>
    /// Required text row for CustomerKvDto.ShortName.
    /// </summary>
    public class KvCustomerAbbName : AddKvInputEntryItem
    {
        public KvCustomerAbbName() : base(Resource.Customer_Abb)
        {
            MustInput = true;
        }

        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            Content = customerKv?.ShortName;
        }

        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.ShortName = Content;
        }
    }

    /// <summary>
    /// Required text row for CustomerKvDto.Code.
    /// </summary>
    public class KvCustomerCodeItem : AddKvInputEntryItem
    {
        public KvCustomerCodeItem() : base(Resource.Customer_Abb)
        {
            MustInput = true;
        }

        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            Content = customerKv?.Code;
        }

        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.Code = Content;
        }
    }


    /// <summary>
    /// Picker row for the customer type. The record holds a type code and a type name; the row
    /// shows the name and keeps the code in _currentTypeCode.
    /// </summary>
    public class KvCustomerType : AddKvSelectItem, ILovSpread
    {
        public KvCustomerType() : base(Resource.Customer_Type)
        {
            MustInput = true;
        }

        /// <summary>
        /// Code of the chosen type. It is saved to CustType, while Content only supplies
        /// CustTypeName.
        /// </summary>
        string _currentTypeCode;

        /// <summary>
        /// Each read of this property builds a new Command. Running it pushes a single-select popup
        /// over CustomerTypes with the current code preselected, and the callback sets the code and
        /// the displayed name together so they stay paired.
        /// </summary>
        public override ICommand SelectItemCommand
        {
            get
            {
                return new Command(async () =>
                {
                    var page = new BaseSingleSelectPage(new SelectLovTypeViewModel(CustomerTypes, _currentTypeCode)
                    {
                        SelectCallback = lovType =>
                        {
                            _currentTypeCode = lovType.Code;
                            Content = lovType.Name;
                        },
                        SelectTitle = Resource.CustomerType
                    });
                    page.Title = Resource.CustomerType;
                    await NavigationHelper.PushPopupAsync(page);
                });
            }
        }

        /// <summary>
        /// Stays null until UpdateLoveItems is called with a non-null list.
        /// </summary>
        private List<LovTypeDto> CustomerTypes { get; set; }

        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.CustType = _currentTypeCode;
            customerKv.CustTypeName = Content;
        }

        /// <summary>
        /// Keeps only entries whose LovTypeCode equals "KACustType". While filtering, it replaces
        /// Content with the name of the entry whose Code matches _currentTypeCode, and ToList runs
        /// the filter at once, so that change happens during this call. This makes the loading
        /// order free: if the record came first, this call refreshes the name; if this runs first,
        /// BackFill later scans the stored list. A null argument leaves CustomerTypes null.
        /// </summary>
        public void UpdateLoveItems(List<LovTypeDto> lovTypes)
        {
            CustomerTypes = lovTypes?.Where(lovType =>
            {
                var result = string.Equals("KACustType", lovType.LovTypeCode);
                if (result && string.Equals(_currentTypeCode, lovType.Code))
                {
                    Content = lovType.Name;
                }
                return result;
            })?.ToList();
        }

        /// <summary>
        /// Starts from the stored CustTypeName, then overrides it with the matching list entry's
        /// name when the list is present. For example, CustType "A" with a list entry of Code "A"
        /// and Name "Hotel" shows "Hotel", whatever name the record carried. customerKv must be
        /// non-null here.
        /// </summary>
        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            _currentTypeCode = customerKv.CustType;
            Content = customerKv.CustTypeName;
            CustomerTypes?.ForEach(lovType =>
            {
                if (string.Equals(_currentTypeCode, lovType.Code))
                {
                    Content = lovType.Name;
                }
            });
        }

    }

    /// <summary>
    /// Required address row that holds text, latitude and longitude in one AddressInfo, so all
    /// three are saved together.
    /// </summary>
    public class KvCustomerAddress : AddKvSelectItem
    {
        public KvCustomerAddress() : base(Resource.Customer_Detail_Addr)
        {
            MustInput = true;
        }

        AddressInfo _currentAddressInfo;



        public override ImageSource NextIcon
        {
            get
            {
                return "ICON_ADDRESS";
            }
        }

        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            _currentAddressInfo = customerKv.GetKaCustomerDtoAddress();
            UpdateContent();
        }

        /// <summary>
        /// With no address chosen, the ?. makes all three fields null.
        /// </summary>
        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.CustAddress = _currentAddressInfo?.Address;
            customerKv.Latitude = _currentAddressInfo?.Latitude;
            customerKv.Longitude = _currentAddressInfo?.Longitude;
        }

        public override ICommand SelectItemCommand
        {
            get
            {
                return new Command(async () =>
                {
                    var permissionResult = await PermissionHelper.CheckLocationGranted(true, false);
                    // Without location permission the row only shows a toast and does not open the
                    // picker.
                    if (!permissionResult)
                    {
                        UserDialogs.Instance.Toast(new Acr.UserDialogs.ToastConfig(Resource.Location_Permission_Denied));
                        return;
                    }
                    // The map is centred on the stored point only when latitude is above zero.
                    // Latitude 31.2 gives a default point; a missing address or latitude 0 passes
                    // null.
                    var defualt = _currentAddressInfo == null || _currentAddressInfo.Latitude <= 0 ? null : new Latlng(_currentAddressInfo.Latitude, _currentAddressInfo.Longitude);
                    // AddressSelected is handed to the page as its callback, and it closes this
                    // modal itself.
                    await NavigationHelper.PushModalAsync(new CustomerAddressPickPage(AddressSelected, defualt, "ICON_MARKER_HASBILL.png"), true);
                });
            }
        }

        /// <summary>
        /// Builds the address text by joining province, city, district, street address and place
        /// title with no separators. It stores that text with the picked coordinates, then pops the
        /// modal pushed by SelectItemCommand.
        /// </summary>
        private async void AddressSelected(AMapLocationInfo location)
        {
            Content = location.Province + location.City + location.District + location.Address + location.Title;
            _currentAddressInfo = new AddressInfo { Latitude = location.Latitude, Longitude = location.Longitude, Address = Content };
            await NavigationHelper.PopModalAsync();
            // Address equals the Content just built, so the displayed text does not change here.
            UpdateContent();
        }

        /// <summary>
        /// Keeps Content in step with _currentAddressInfo; a null info clears the field.
        /// </summary>
        private void UpdateContent()
        {
            Content = _currentAddressInfo?.Address;
        }

    }
    /// <summary>
    /// Required multi-line row for EnterpriseIntro, with MaxEms set to 300.
    /// </summary>
    public class KvEnterpriseIntrouce : AddKvInputEditorItem
    {
        public KvEnterpriseIntrouce() : base(Resource.EnterpriseIntroduce)
        {
            MustInput = true;
            MaxEms = 300;
        }

        public override string PlaceHolder
        {
            get { return Resource.PlaceHolderEnterpriseName; }
        }

        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            Content = customerKv?.EnterpriseIntro;
        }

        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.EnterpriseIntro = Content;
        }


    }

    /// <summary>
    /// Required numeric row for BusinessVolume, shown with a unit label and a numeric keyboard.
    /// </summary>
    public class KvTurnoverOfYear : AddKvInputEntryItem
    {
        public KvTurnoverOfYear() : base(Resource.TurnoverOfYear)
        {
            MustInput = true;
            UnitText = Resource.UnitMillon;
            Keyboard = Keyboard.Numeric;
        }

        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            // A null record gives null Content; otherwise the number's default text is shown, e.g.
            // 12.5 becomes "12.5".
            Content = customerKv?.BusinessVolume.ToString();
        }

        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            // Only text that parses as a double under the current culture is saved, so "12.5"
            // stores 12.5. Input such as "", null or "abc" leaves BusinessVolume at its previous
            // value instead of resetting it.
            if (double.TryParse(Content, out double businessVolume))
            {
                customerKv.BusinessVolume = businessVolume;
            }
        }
    }

    /// <summary>
    /// Required text row for BossName.
    /// </summary>
    public class KvBossName : AddKvInputEntryItem
    {
        public KvBossName() : base(Resource.BossName)
        {
            MustInput = true;
        }

        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            Content = customerKv?.BossName;
        }

        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.BossName = Content;
        }
    }

    /// <summary>
    /// Required text row for DevName.
    /// </summary>
    public class KvResearchName : AddKvInputEntryItem
    {
        public KvResearchName() : base(Resource.ReserachName)
        {
            MustInput = true;
        }

        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            Content = customerKv?.DevName;
        }

        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.DevName = Content;
        }
    }

    /// <summary>
    /// Required text row for PurchaseName.
    /// </summary>
    public class KvPurchaseName : AddKvInputEntryItem
    {
        public KvPurchaseName() : base(Resource.PurchaseName)
        {
            MustInput = true;
        }

        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            Content = customerKv?.PurchaseName;
        }

        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.PurchaseName = Content;
        }
    }


    /// <summary>
    /// Optional row for PurchasePhone, with a telephone keyboard.
    /// </summary>
    public class KvPurchasePhone : AddKvInputEntryItem
    {
        public KvPurchasePhone() : base(Resource.PurchasePhone)
        {
            MustInput = false;
            Keyboard = Keyboard.Telephone;
        }

        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            Content = customerKv?.PurchasePhone;
        }

        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            // An untouched field is saved as an empty string rather than null.
            customerKv.PurchasePhone = Content ?? "";
        }
    }



}

/*
 * Defines the form fields for editing a key-account condiment customer record, each class bound to
 * one or two properties of KaCondimentDto. BackFillContentWithCustomerKv copies values from the
 * DTO into the field's Content for display, and CreateOrUpdateKvItem writes Content, or a
 * separately held code, back into the DTO. Picker fields open a single-select page whose callback
 * sets both the hidden code and the visible name. The ILovSpread fields also receive a lov type
 * list through UpdateLoveItems, keep only their own type, and refresh Content when an entry
 * matches the current code. Backfill and list update may arrive in either order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment
{
    /// <summary>
    /// Required free-text field mapped to the DTO's Code property.
    /// </summary>
    public class KvCustomerCodeItem : KaCondimentInputEntryItem
    {
        public KvCustomerCodeItem() : base(Resource.Customer_Abb)
        {
            MustInput = true;
        }

        /// <summary>
        /// A null DTO leaves Content null because of the null-conditional access.
        /// </summary>
        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            Content = customerKv?.Code;
        }

        /// <summary>
        /// Unlike backfill, this dereferences the DTO directly, so callers must pass a non-null
        /// instance.
        /// </summary>
        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            customerKv.Code = Content;
        }
    }

    /// <summary>
    /// Required customer-type picker; the lov type code given to the constructor decides which
    /// entries of a shared list belong to this field.
    /// </summary>
    public class KvCustomerType : KaCondimentSelectItem, ILovSpread
    {
        readonly string _lovCode;

        /// <summary>
        /// Holds the selected code, while Content holds the display name; both are written back to
        /// the DTO.
        /// </summary>
        string _currentTypeCode;

        private List<LovTypeDto> CustomerTypes { get; set; }

        public KvCustomerType(string lovCode) : base(Resource.Customer_Type)
        {
            _lovCode = lovCode;
            MustInput = true;
        }

        /// <summary>
        /// Each read of this property builds a new Command, and the picker receives the filtered
        /// list plus the current code.
        /// </summary>
        public override ICommand SelectItemCommand => new Command(async () =>
        {
            var page = new BaseSingleSelectPage(new SelectLovTypeViewModel(CustomerTypes, _currentTypeCode)
            {
                SelectCallback = lovType =>
                {
                    // The callback updates the code and the shown name together, so the pair
                    // written by CreateOrUpdateKvItem stays consistent.
                    _currentTypeCode = lovType.Code;
                    Content = lovType.Name;
                },
                SelectTitle = Resource.CustomerType
            })
            { Title = Resource.CustomerType };
            await NavigationHelper.PushPopupAsync(page);
        });

        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            customerKv.CustType = _currentTypeCode;
            customerKv.CustTypeName = Content;
        }

        /// <summary>
        /// The predicate both filters and updates Content. Because Where is lazy, that side effect
        /// runs during ToList. Example: _lovCode "X", current code "A", entries (X,A,"Alpha") and
        /// (Y,A,"Beta") keep only the first and show "Alpha". A null list leaves CustomerTypes
        /// null, and the picker then gets null.
        /// </summary>
        public void UpdateLoveItems(List<LovTypeDto> lovTypes)
        {
            CustomerTypes = lovTypes?.Where(lovType =>
            {
                var isTargetLove = string.Equals(_lovCode, lovType.LovTypeCode);
                if (isTargetLove && string.Equals(_currentTypeCode, lovType.Code))
                {
                    Content = lovType.Name;
                }
                return isTargetLove;
            })?.ToList();
        }

        /// <summary>
        /// Takes the code and saved name from the DTO. If the list was already loaded, a matching
        /// entry's name replaces the saved name. This covers the case where the list arrives before
        /// the record.
        /// </summary>
        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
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
    /// Same pattern as KvCustomerType, but the lov type code is fixed to "KACondimentCustChannel"
    /// and the label is a literal string. The picker titles use the customer-type resource.
    /// </summary>
    public class KvCustomerChannel : KaCondimentSelectItem, ILovSpread
    {
        string _currentTypeCode;

        public KvCustomerChannel() : base("客户渠道")
        {
            MustInput = true;
        }

        public override ICommand SelectItemCommand => new Command(async () =>
        {
            var page = new BaseSingleSelectPage(new SelectLovTypeViewModel(Types, _currentTypeCode)
            {
                SelectCallback = lovType =>
                {
                    _currentTypeCode = lovType.Code;
                    Content = lovType.Name;
                },
                SelectTitle = Resource.CustomerType
            })
            { Title = Resource.CustomerType };
            await NavigationHelper.PushPopupAsync(page);
        });

        /// <summary>
        /// Null until UpdateLoveItems runs, and contains only channel entries after that.
        /// </summary>
        private List<LovTypeDto> Types { get; set; }

        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            customerKv.CustChannel = _currentTypeCode;
            customerKv.CustChannelName = Content;
        }

        public void UpdateLoveItems(List<LovTypeDto> lovTypes)
        {
            Types = lovTypes?.Where(lovType =>
            {
                var isTargetLove = string.Equals("KACondimentCustChannel", lovType.LovTypeCode);
                if (isTargetLove && string.Equals(_currentTypeCode, lovType.Code))
                {
                    Content = lovType.Name;
                }
                return isTargetLove;
            })?.ToList();
        }

        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            _currentTypeCode = customerKv.CustChannel;
            Content = customerKv.CustChannelName;
            Types?.ForEach(lovType =>
            {
                if (string.Equals(_currentTypeCode, lovType.Code))
                {
                    Content = lovType.Name;
                }
            });
        }
    }

    /// <summary>
    /// Required address field that keeps coordinates alongside the address text, both taken from a
    /// map picker.
    /// </summary>
    public class KvCustomerAddress : KaCondimentSelectItem
    {
        AddressInfo _currentAddressInfo;

        public KvCustomerAddress() : base(Resource.Customer_Detail_Addr)
        {
            MustInput = true;
        }

        public override ImageSource NextIcon => "ICON_ADDRESS";

        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            // Rebuilds the address info from the DTO, then shows its Address text through
            // UpdateContent.
            _currentAddressInfo = customerKv.GetKaCustomerDtoAddress();
            UpdateContent();
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            // When no address was ever set, all three DTO properties receive null.
            customerKv.CustAddress = _currentAddressInfo?.Address;
            customerKv.Latitude = _currentAddressInfo?.Latitude;
            customerKv.Longitude = _currentAddressInfo?.Longitude;
        }

        public override ICommand SelectItemCommand => new Command(async () =>
        {
            // Location permission is checked first; on denial a toast is shown and the picker
            // never opens.
            var granted = await PermissionHelper.CheckLocationGranted(true, false);
            if (!granted)
            {
                UserDialogs.Instance.Toast(new ToastConfig(Resource.Location_Permission_Denied));
                return;
            }

            // A latitude of zero or below counts as no saved location, so the picker opens without
            // a starting point. For example, a new record with Latitude 0 passes null.
            var addressLocationInfo = _currentAddressInfo == null || _currentAddressInfo.Latitude <= 0d ? null : new Latlng(_currentAddressInfo.Latitude, _currentAddressInfo.Longitude);
            await NavigationHelper.PushModalAsync(new CustomerAddressPickPage(AddressSelected, addressLocationInfo, initLocationMakerFileName: "ICON_MARKER_HASBILL.png"));
        });

        /// <summary>
        /// Picker callback. Content is the plain concatenation of province, city, district, address
        /// and title with no separators, for example "ProvCityDistStreet 1Shop". That text also
        /// becomes the stored Address.
        /// </summary>
        private async void AddressSelected(AMapLocationInfo location)
        {
            Content = location.Province + location.City + location.District + location.Address + location.Title;
            _currentAddressInfo = new AddressInfo
            {
                Latitude = location.Latitude,
                Longitude = location.Longitude,
                Address = Content
            };
            await NavigationHelper.PopModalAsync();

            // Runs after the modal is popped and reapplies the stored address to Content, which
            // matches the value just assigned.
            UpdateContent();
        }

        private void UpdateContent()
        {
            Content = _currentAddressInfo?.Address;
        }
    }

    /// <summary>
    /// Required numeric entry; the unit label marks the value as counted in ten-thousands.
    /// </summary>
    public class KvTurnoverOfYear : KaCondimentInputEntryItem
    {
        public KvTurnoverOfYear() : base(Resource.TurnoverOfYear)
        {
            MustInput = true;
            UnitText = Resource.UnitTenthousand;
            Keyboard = Keyboard.Numeric;
        }

        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            // Shows the number's default string form. With a null DTO, Content becomes null.
            Content = customerKv?.BusinessVolume.ToString();
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            // Text that fails to parse leaves the previous BusinessVolume unchanged. For example,
            // "12.5" stores 12.5, while "abc" stores nothing.
            if (double.TryParse(Content, out var result))
            {
                customerKv.BusinessVolume = result;
            }
        }
    }

    public class KvBossName : KaCondimentInputEntryItem
    {
        public KvBossName() : base(Resource.BossName)
        {
            MustInput = true;
        }

        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            Content = customerKv?.BossName;
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            customerKv.BossName = Content;
        }
    }

    public class KvResearchName : KaCondimentInputEntryItem
    {
        public KvResearchName() : base(Resource.ReserachName)
        {
            MustInput = true;
        }

        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            Content = customerKv?.DevName;
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            customerKv.DevName = Content;
        }
    }

    public class KvPurchaseName : KaCondimentInputEntryItem
    {
        public KvPurchaseName() : base(Resource.PurchaseName)
        {
            MustInput = true;
        }

        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            Content = customerKv?.PurchaseName;
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            customerKv.PurchaseName = Content;
        }
    }
    /// <summary>
    /// Optional phone field with a telephone keyboard.
    /// </summary>
    public class KvPurchasePhone : KaCondimentInputEntryItem
    {
        public KvPurchasePhone() : base(Resource.PurchasePhone)
        {
            MustInput = false;
            Keyboard = Keyboard.Telephone;
        }

        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            Content = customerKv?.PurchasePhone;
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            // Null Content is stored as an empty string, so this field never writes null to
            // PurchasePhone.
            customerKv.PurchasePhone = Content ?? "";
        }
    }

    /// <summary>
    /// Required affiliation picker whose entries come from the lov type "Affiliation".
    /// </summary>
    public class KvAffiliation : KaCondimentSelectItem, ILovSpread
    {
        List<LovTypeDto> Affiliations;

        string _currentAffiliationCode;

        public KvAffiliation() : base(Resource.CustomerSitautionBelong)
        {
            MustInput = true;

        }

        /// <summary>
        /// Unlike the other picker fields, this does not consult an already loaded list. The saved
        /// name stays shown until UpdateLoveItems finds a matching code.
        /// </summary>
        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            _currentAffiliationCode = customerKv?.Affiliation;
            Content = customerKv.AffiliationName;

        }

        public override ICommand SelectItemCommand => new Command(async () =>
        {
            var page = new BaseSingleSelectPage(new SelectLovTypeViewModel(Affiliations, _currentAffiliationCode)
            {
                SelectCallback = lovType =>
                {
                    _currentAffiliationCode = lovType.Code;
                    Content = lovType.Name;
                },
                SelectTitle = Resource.CustomerSitautionBelong
            })
            { Title = Resource.CustomerSitautionBelong };
            await NavigationHelper.PushPopupAsync(page);
        });

        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            customerKv.Affiliation = _currentAffiliationCode;
            customerKv.AffiliationName = Content;
        }

        /// <summary>
        /// Keeps only "Affiliation" entries and refreshes Content if one of them matches the
        /// current code, using the same lazy side effect as the other pickers.
        /// </summary>
        public void UpdateLoveItems(List<LovTypeDto> lovTypes)
        {
            Affiliations = lovTypes?.Where(lovType =>
            {
                var isTargetLove = string.Equals("Affiliation", lovType.LovTypeCode);
                if (isTargetLove && string.Equals(_currentAffiliationCode, lovType.Code))
                {
                    Content = lovType.Name;
                }
                return isTargetLove;
            })?.ToList();
        }
    }

    /// <summary>
    /// Optional free-text field. Both methods dereference the DTO without a null check.
    /// </summary>
    public class CooperationCustomerName : KaCondimentInputEntryItem
    {
        public CooperationCustomerName() : base("合作客户名称")
        {
            MustInput = false;
        }

        public override void BackFillContentWithCustomerKv(KaCondimentDto customer)
        {
            Content = customer.CooperationCustName;
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customer)
        {
            customer.CooperationCustName = Content;
        }
    }
}

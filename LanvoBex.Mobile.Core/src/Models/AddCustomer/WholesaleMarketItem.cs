/*
 * Optional picker row for the wholesale market. The constructor subscribes to three events on the
 * add-customer implementation. A region change stores the province and city ids and names and
 * clears the current market. The child-type events keep a market-type name up to date. Tapping the
 * row opens a market page filtered by the stored province and city, and the result sets SelectId
 * and Content. Saving sends the id only when it is positive, so the -1 used for "none" goes out as
 * null along with the shown name.
 */
using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class WholesaleMarketItem : AddCustomerSelectItem
    {
        private AddCustomerImpletation _impleation;
        long? provinceId;
        long? cityId;

        string _marketType;
        string _provinceName;
        string _cityName;
        private long? _childTypeId;

        public override string Tip => Resource.WholesaleMarket;

        public WholesaleMarketItem(AddCustomerImpletation impletation)
        {
            _impleation = impletation;
            MustInput = false;
            // Changing the region always clears the chosen market, because a market from the old
            // region no longer fits.
            impletation.RegionChanged += (Custcontact region) =>
            {
                var regoinInfo = GetProivnceAndCityIdFromRegion(region);
                provinceId = regoinInfo?.Item1;
                cityId = regoinInfo?.Item2;
                _provinceName = regoinInfo?.Item3;
                _cityName = regoinInfo?.Item4;

                // -1 marks "no market"; GenerateCustomer treats any value of 0 or below as no id.
                SelectId = -1;
                Content = "";
                RaiseContentChanged();
            };

            impletation.CustomerChildTypeListUpdated += (childTypeList) =>
            {
                var currentCustomerChildTypeList = childTypeList;
                if (_childTypeId != null)
                {
                    // The lookup needs _childTypeId, which is set only by CustomerDetailBack. If
                    // no entry matches, _marketType becomes null.
                    _marketType = currentCustomerChildTypeList?.Find(childType => childType.Id == _childTypeId.Value)
                        ?.Name;
                }
            };

            impletation.CustomerChildTypeChanged += (childType) =>
            {
                var changedChildType = childType?.Name;
                if (!string.Equals(changedChildType, _marketType))
                {
                    _marketType = changedChildType;
                }
            };
        }


        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.GetCustomerMarketName();
            // A missing market id loads as -1.
            SelectId = customerDetail.GetCustomerMarketId() ?? -1;
            _childTypeId = customerDetail.CustSmallTypeId;
            RaiseContentChanged();
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // For example, SelectId 42 sends 42 and the name, while -1 sends null with whatever
            // text is in Content.
            customerFormParam.SetCustomerMarket(SelectId > 0 ? SelectId : (long?)null, Content);
        }


        public override async void OnSelect()
        {
            // The province and city may be null if no region event has fired yet.
            await
                NavigationHelper.PushPageAsync<SelectWholesaleMarketPage>(new SelectWholesaleMarketPage(provinceId,
                    cityId, null, _provinceName, _cityName, result =>
                    {
                        SelectId = result.Id;
                        Content = result.Name;
                        RaiseContentChanged();
                    }));
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }


        /// <summary>
        /// Splits slash-separated region paths. For example, FullRegionId "11/1101/110101" gives
        /// province 11 and city 1101, and FullRegionName "A/B/C" gives names A and B. A
        /// single-segment id leaves both ids null. A segment that fails to parse becomes 0, because
        /// TryParse sets its output to 0 on failure.
        /// </summary>
        Tuple<long?, long?, string, string> GetProivnceAndCityIdFromRegion(Custcontact custcontact)
        {
            long? provinceId = null;
            long? cityId = null;
            string provinceName = null;
            string cityName = null;
            if (custcontact != null)
            {
                if (!string.IsNullOrEmpty(custcontact.FullRegionId))
                {
                    var ids = custcontact.FullRegionId?.Split('/');
                    // At least two id segments are needed before either id is set.
                    if (ids != null && ids.Length > 1)
                    {
                        if (ids.Length > 0)
                        {
                            long.TryParse(ids[0], out var id);
                            provinceId = id;
                        }

                        if (ids.Length > 1)
                        {
                            long.TryParse(ids[1], out var id);
                            cityId = id;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(custcontact.FullRegionName))
                {
                    var names = custcontact.FullRegionName?.Split('/');
                    // A single name segment fills only the province name.
                    if (names != null)
                    {
                        if (names.Length > 0)
                        {
                            provinceName = names[0];
                        }

                        if (names.Length > 1)
                        {
                            cityName = names[1];
                        }
                    }
                }
            }

            return new Tuple<long?, long?, string, string>(provinceId, cityId, provinceName,
                cityName);
        }
    }
}

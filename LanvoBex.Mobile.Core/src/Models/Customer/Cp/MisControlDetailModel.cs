/*
 * Holds one customer's detail for an on-site check and measures how far the user is from the
 * store. Apply fills it from a MisControlCustomerDto. Setting LocationInfo runs Run at once, which
 * sets the distance texts and the fence flag from the user's location and the store's coordinates.
 * ApplyCheckIn then copies that same location into a check-in DTO.
 */
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.Customer.Cp
{

    public class MisControlDetailModel : NotificationObject
    {
        /// <summary>
        /// A distance at or below this value counts as inside the store's fence. It is compared
        /// directly with the result of CalculatDistance.
        /// </summary>
        private const int LegalFence = 500;
        /// <summary>
        /// Resolved once in the constructor; Run uses it for every distance.
        /// </summary>
        private IAMapService _aMapService;

        private string _custName;

        private string _sourceTypeName;
        private string _custTypeName;
        private string _regionFullName;
        private bool _isChecked;
        private string _locationFenceText;
        private bool? _isLocationInFence;
        private string _address;
        private string _phone;
        private double? _distance;
        private string _distanceText;
        private AMapLocationInfo _locationInfo;

        public ObservableRangeCollection<string> PhotoPathList { get; } = new ObservableRangeCollection<string>();

        public MisControlDetailModel()
        {
            _aMapService = DependencyService.Get<IAMapService>();
        }

        public string CustName
        {
            get => _custName;
            set => SetProperty(ref _custName, value);
        }
        public long CustId { get; set; }

        public MisControlSourceType SourceType { get; set; }
        public string SourceTypeName
        {
            get => _sourceTypeName;
            set => SetProperty(ref _sourceTypeName, value);
        }
        public string AMapCustId { get; set; }
        public string CustTypeCode { get; set; }
        public string CustTypeName
        {
            get => _custTypeName;
            set => SetProperty(ref _custTypeName, value);
        }
        public string RegionFullName
        {
            get => _regionFullName;
            set => SetProperty(ref _regionFullName, value);
        }
        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                SetProperty(ref _isChecked, value);
                // CheckedText is derived from IsChecked and has no notification of its own.
                RaisePropertyChanged(nameof(CheckedText));
            }
        }
        public string CheckedText => IsChecked ? "已核验" : "";
        public string LocationFenceText
        {
            get => _locationFenceText;
            set
            {
                SetProperty(ref _locationFenceText, value);
                // Raises IsLocationInFence again, because Run sets the text after the flag in
                // every branch.
                RaisePropertyChanged(nameof(IsLocationInFence));
            }
        }
        public bool? IsLocationInFence
        {
            get => _isLocationInFence;
            set => SetProperty(ref _isLocationInFence, value);
        }
        public string RegionFullPath { get; set; }
        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public string Phone
        {
            get => _phone;
            set => SetProperty(ref _phone, value);
        }
        public long? RegionId { get; set; }
        public double? Distance
        {
            get => _distance;
            set => SetProperty(ref _distance, value);
        }
        public string DistanceText
        {
            get => _distanceText;
            set => SetProperty(ref _distanceText, value);
        }
        public AMapCustomerStatus Status { get; set; }
        public AMapLocationInfo LocationInfo
        {
            get => _locationInfo;
            // Has no equality check, so assigning the same location still recalculates everything.
            set
            {
                _locationInfo = value;
                Run();
            }
        }

        public MisControlDetailModel Apply(MisControlCustomerDto customer)
        {
            // A missing id becomes 0.
            CustId = customer.Id.GetValueOrDefault();
            CustName = customer.Name;
            CustTypeCode = customer.TypeCode;
            CustTypeName = customer.Type;
            RegionFullName = customer.RegionFullName;
            Address = customer.Address;
            Latitude = customer.Latitude;
            Longitude = customer.Longitude;
            RegionId = customer.RegionId;
            AMapCustId = customer.AmapId;
            Status = customer.Status;
            IsChecked = customer.IsChecked.GetValueOrDefault();
            RegionFullPath = customer.RegionFullPath;
            SourceType = customer.SourceSysType;
            SourceTypeName = customer.SourceSysTypeName;
            // If the DTO has no photo list, the current photos stay as they are; an empty list
            // clears them.
            if (customer.AmapCustomerPhotos != null)
            {
                PhotoPathList.Clear();
                PhotoPathList.AddRange(customer.AmapCustomerPhotos.Select(photo => photo.PhotoUrl));
            }

            return this;
        }

        /// <summary>
        /// Writes null coordinates and address when no location has been set yet.
        /// </summary>
        public void ApplyCheckIn(MisControlCheckDto dto)
        {
            if (dto == null)
            {
                return;
            }
            dto.Latitude = LocationInfo?.Latitude;
            dto.Longitude = LocationInfo?.Longitude;
            dto.Address = LocationInfo?.Address;
        }

        /// <summary>
        /// Checks run in order. A missing or failed location gives the fence flag false; missing
        /// store coordinates give null, meaning unknown. Only when both are present is a distance
        /// measured.
        /// </summary>
        public MisControlDetailModel Run()
        {
            //计算距离
            if (LocationInfo == null
                || LocationInfo.ErrorCode != LocationErrorCode.Success)
            {
                DistanceText = "定位异常";
                LocationFenceText = DistanceText;
                IsLocationInFence = false;
                return this;
            }
            // A coordinate of exactly zero counts as missing, the same as null.
            if (Longitude == null || Longitude == 0
                || Latitude == null || Latitude == 0)
            {
                DistanceText = "门店位置信息异常";
                LocationFenceText = DistanceText;
                IsLocationInFence = null;
                return this;
            }
            Distance = _aMapService.CalculatDistance(
                new Latlng(LocationInfo.Latitude, LocationInfo.Longitude),
                new Latlng(Latitude.Value, Longitude.Value)
            );
            DistanceText = "距您" + DistanceHelper.DistanceText(Distance);

            // For example, a distance of 320 gives true and a null warning text, while 800 gives
            // false and the out-of-range text.
            IsLocationInFence = Distance <= LegalFence;
            LocationFenceText = IsLocationInFence == true
                ? null
                : $"当前位置不在门店范围内，拜访会记录位置差异";

            return this;
        }
    }
}

/*
 * Holds one related customer's display data and measures its distance from the user with the map
 * service resolved at construction. Callers fill in the store coordinates, then call Run with a
 * location fix; Run returns the same instance, so it can be chained after construction or mapping.
 * A command flips the shop-photo flag, and the property setter raises the change for bindings.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Enums;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.Customer.Cp
{
    /// <summary>
    /// Related customer in the uncovered-store flow; shows shop photos by default.
    /// </summary>
    public class MisControlRelateCustModel : NotificationObject
    {
        private IAMapService _aMapService;
        /// <summary>
        /// Distance is not nullable, so it reads 0 until a successful Run computes a value.
        /// </summary>
        private double _distance;
        private bool _isUseShopPhotos = true;

        public MisControlRelateCustModel()
        {
            _aMapService = DependencyService.Get<IAMapService>();
        }

        public string PhotoPath { get; set; }
        public long StdCustId { get; set; }
        public bool IsUseShopPhotos
        {
            get => _isUseShopPhotos;
            set => SetProperty(ref _isUseShopPhotos, value);
        }

        public CpCustomerType CustomerType { get; set; }
        public BusinessLineEnum BusinessLine { get; set; }
        public CpChannelType ChannelType { get; set; }
        public long CustomerId { get; set; }
        public string CustomerName { get; set; }
        public bool IsZalnotixActived { get; set; }
        public string CustomerTypeName { get; set; }
        public string CustomerCode { get; set; }
        public string Address { get; set; }
        public double Distance
        {
            get => _distance;
            set => SetProperty(ref _distance, value);
        }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public int? AmapCustomerStatus { get; set; }
        /// <summary>
        /// Each read of this property builds a new Command, whose action flips the flag, e.g. true
        /// becomes false.
        /// </summary>
        public ICommand SwitchUseShopPhotoCommand => new Command(() =>
        {
            IsUseShopPhotos = !IsUseShopPhotos;
        });

        /// <summary>
        /// Distance changes only for a successful fix and both store coordinates; otherwise it
        /// keeps its earlier value.
        /// </summary>
        public MisControlRelateCustModel Run(AMapLocationInfo locationInfo)
        {
            if (locationInfo != null && 
                locationInfo.ErrorCode == LocationErrorCode.Success)
            {
                // A store with only one of the two coordinates set is skipped, just like one with
                // neither.
                if (Latitude != null)
                {
                    if (Longitude != null)
                    {
                        // The user's fix is passed first and the store's position second, each as
                        // latitude then longitude.
                        Distance = _aMapService.CalculatDistance(
                            new Latlng(locationInfo.Latitude, locationInfo.Longitude),
                            new Latlng(Latitude.Value, Longitude.Value)
                        );
                    }
                }
            }
            return this;
        }

    }
}

/*
 * Holds one customer row that can be related to a shop. Run measures its distance from the
 * location held by the owning list view model. The command toggles whether the shop's photos are
 * used for this customer, and bound views are told through IsUseShopPhotos.
 */
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer.Review;
using LanvoBex.Mobile.Data.Enums;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.Customer.ShopReview
{
    public class ShopRelateCustomerItemModel : ObservableObject
    {
        private readonly RelateCustomerListViewModel _viewModel;
        private readonly IAMapService _aMapService;
        private double _distance;
        /// <summary>
        /// Shop photos are used by default until the user toggles them off.
        /// </summary>
        private bool _isUseShopPhotos = true;

        public ShopRelateCustomerItemModel(RelateCustomerListViewModel viewModel)
        {
            _viewModel = viewModel;
            _aMapService = DependencyService.Get<IAMapService>();
        }

        public string PhotoPath { get; set; }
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
        /// <summary>
        /// Each read builds a new Command; every command flips the same flag.
        /// </summary>
        public ICommand SwitchUseShopPhotoCommand => new Command(() =>
        {
            IsUseShopPhotos = !IsUseShopPhotos;
        });

        public ShopRelateCustomerItemModel Run()
        {
            // If the list location or either coordinate is missing, Distance keeps its previous
            // value, which is 0 until first measured. A zero coordinate is still measured.
            if (_viewModel.LocationInfo != null)
            {
                if (Latitude != null)
                {
                    if (Longitude != null)
                    {
                        Distance = _aMapService.CalculatDistance(
                            new Latlng(_viewModel.LocationInfo.Latitude, _viewModel.LocationInfo.Longitude),
                            new Latlng(Latitude.Value, Longitude.Value)
                        );
                    }
                }
            }
            return this;
        }

    }
}

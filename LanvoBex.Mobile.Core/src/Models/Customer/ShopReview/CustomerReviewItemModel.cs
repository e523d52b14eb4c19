/*
 * Holds one customer row in the review list. Run measures its distance from the location held by
 * the owning list view model, and DistanceMeter notifies bound views. IsInvaliding flags a row
 * while an invalidate action on it is running.
 */
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer.Review;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.Customer.ShopReview
{
    public class CustomerReviewItemModel : ObservableObject
    {

        private IAMapService _aMapService;
        private CustomerReviewListViewModel _viewModel;
        /// <summary>
        /// -1 means not measured yet; it stays -1 when the distance cannot be measured.
        /// </summary>
        private double _distanceMeter = -1;
        private bool _isInvaliding;

        public CustomerReviewItemModel(CustomerReviewListViewModel viewModel)
        {
            _viewModel = viewModel;
            _aMapService = DependencyService.Get<IAMapService>();
        }

        public string PhotoPath { get; set; }
        public string CustomerName { get; set; }
        public long CustomerId { get; set; }
        public string Linkman { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public double DistanceMeter
        {
            get => _distanceMeter;
            private set => SetProperty(ref _distanceMeter, value);
        }

        //是否正在失效操作
        public bool IsInvaliding
        {
            get => _isInvaliding;
            set => SetProperty(ref _isInvaliding, value);
        }

        /// <summary>
        /// Returns the same item so it can be chained while building the list.
        /// </summary>
        public CustomerReviewItemModel Run()
        {
            CalculateDistance();
            return this;
        }

        private void CalculateDistance()
        {
            // A zero coordinate or a missing list location skips the measurement, leaving the
            // previous value in place.
            if (Latitude != 0
                && Longitude != 0
                && _viewModel.LocationInfo != null)
            {
                DistanceMeter = _aMapService.CalculatDistance(
                    new Latlng(
                        _viewModel.LocationInfo.Latitude,
                        _viewModel.LocationInfo.Longitude
                    ),
                    new Latlng(
                        Latitude,
                        Longitude
                    )
                );
            }

        }

    }
}

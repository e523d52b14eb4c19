/*
 * Holds one customer in the on-site check list and sets its distance from the user through the map
 * service. Run returns the same item, so it can be called inline while building the list.
 */
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.Customer.Cp
{
    public class MisControlItemViewModel
    {
        public long CustomerId { get; set; }
        public string Photo { get; set; }
        public string Name { get; set; }
        public MissingControlCustomerType CustomerType { get; set; }
        public string CustomerTypeName { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string AddressName { get; set; }
        public double Distance { get; set; }
        public bool IsChecked { get; set; }
        public MisControlSourceType SourceType { get; set; }
        public string SourceTypeName { get; set; }


        public MisControlItemViewModel Run(AMapLocationInfo locationInfo)
        {
            // A null location is measured as the point (0, 0) instead of being skipped, so the
            // distance is still set.
            Distance = DependencyService.Get<IAMapService>().CalculatDistance(
                new Latlng(
                    locationInfo?.Latitude ?? 0,
                    locationInfo?.Longitude ?? 0
                ),
                new Latlng(
                    Latitude,
                    Longitude
                )
            );
            return this;
        }
    }
}

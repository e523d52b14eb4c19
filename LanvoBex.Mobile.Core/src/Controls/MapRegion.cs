/*
 * Pair of corner points for a map area, as built by AMapView.InvokeChangeRegion from a set of
 * coordinates.
 */
using LanvoBex.Mobile.Core.Models.Map;

namespace LanvoBex.Mobile.Core.Controls
{
    public class MapRegion
    {
        public MapRegion(Latlng northEast, Latlng southWest)
        {
            NorthEast = northEast;
            SouthWest = southWest;
        }

        public Latlng NorthEast { get; }

        public Latlng SouthWest { get; }
    }
}

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// One location fix with its reverse-geocoded address, as the platform location client fills it.
    /// </summary>
    public class AMapLocationInfo
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string District { get; set; }

        public string Town { get; set; }

        public string Street { get; set; }

        public string StreetNumber { get; set; }

        public string Address { get; set; }

        public string PoiName { get; set; }

        public string Title { get; set; }

        public LocationErrorCode ErrorCode { get; set; }

        /// <summary>The platform's own error code, kept beside the mapped one.</summary>
        public int NativeErrorCode { get; set; }

        public string Error { get; set; }

        public string LocationDetail { get; set; }

        /// <summary>Metres from the centre of the search that found this place.</summary>
        public int Distance { get; set; }
    }
}

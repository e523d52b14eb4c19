using LanvoBex.Mobile.Core.Services;

namespace LanvoBex.Mobile.Core.Models.Map
{
    /// <summary>
    /// Result of a reverse geocode search.
    /// </summary>
    public class RegeoCodeAddress
    {
        public string Address { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string District { get; set; }

        public SearchErrorCode ErrorCode { get; set; }
    }
}

/*
 * Minimal IPhoto implementation that holds just a photo key and a URL.
 */
using LanvoBex.Mobile.Data.Models.Local;

namespace LanvoBex.Mobile.Data.Models
{
    public class LocalPhoto : IPhoto
    {
        public string PhotoKey { get; set; }
        public string PhotoUrl { get; set; }
    }
}

/*
 * Describes an available app version; Newtonsoft attributes map three JSON field names onto
 * differently named properties.
 */
namespace LanvoBex.Mobile.Data.Models.User
{
    using Newtonsoft.Json;

    using LanvoBex.Mobile.Data.Enums;

    public class VersionInfoDto
    {
        public int Version { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string VersionCode { get; set; }

        public string Description { get; set; }

        [JsonProperty(PropertyName = "DownloadFullUrl")]
        public string DownloadUrl { get; set; }

        [JsonProperty(PropertyName = "IsForceUpdate")]
        public bool ForceUpdate { get; set; }

        public AppVersionNotifyType NotifyType { get; set; }

        /// <summary>
        /// The iOS links carry no attribute, so they bind to JSON fields with their own names.
        /// </summary>
        public string IosDownloadFullUrl { get; set; }

        public string IosDownloadUrl { get; set; }
    }
}

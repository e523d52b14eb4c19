/*
 * Describes one privacy agreement for a user, with its identity, path, version, type and signing
 * state.
 */
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Privacy
{
    public class PrivacyAgreementInfoDto
    {
        public long UserId { get; set; }

        public long AgreementId { get; set; }

        public string AgreementIdentity { get; set; }

        public string AgreementIdentityPathUrl { get; set; }

        public bool IsSigned { get; set; }

        public string PrivacyAgreementName { get; set; }

        public string PrivacyAgreementVersion { get; set; }

        public long Id { get; set; }
        public AgreementType AgreementType { get; set; }

        public string AgreementTypeName { get; set; }

        /// <summary>
        /// Json.NET skips it in both directions, so it is false after deserialization and is never
        /// written to JSON.
        /// </summary>
        [JsonIgnore]
        public bool ReadCompleted { get; set; }

        public bool? IsNeedSigned { get; set; }
    }
}

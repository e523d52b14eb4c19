namespace LanvoBex.Mobile.Data.Models.Account
{
    /// <summary>
    /// One privacy agreement as returned with login. TokenResultDto reads IsSigned, IsUpdate and
    /// IsNeedSigned to find agreements still to accept.
    /// </summary>
    public class PrivacyAgreementDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 协议名称
        /// </summary>
        public string AgreementName { get; set; }

        /// <summary>
        /// 协议版本
        /// </summary>
        public string AgreementVersion { get; set; }
        /// <summary>
        /// 协议标识
        /// </summary>
        public string AgreementIdentity { get; set; }
        /// <summary>
        /// 协议类型
        /// </summary>
        public int AgreementType { get; set; }

        /// <summary>
        /// 协议类型名称
        /// </summary>
        public string AgreementTypeName { get; set; }

        /// <summary>
        /// 是否已签署
        /// </summary>
        public bool IsSigned { get; set; }

        /// <summary>
        /// 是否是最新
        /// </summary>
        public bool IsLastest { get; set; }

        /// <summary>
        /// 是否更新
        /// </summary>
        public bool IsUpdate { get; set; }
        /// <summary>
        /// Nullable, so an absent value stays null.
        /// </summary>
        public int? SourceSysType { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Only a value of exactly true makes the agreement required; null and false are both
        /// treated as not required.
        /// </summary>
        public bool? IsNeedSigned { get; set; }
    }
}

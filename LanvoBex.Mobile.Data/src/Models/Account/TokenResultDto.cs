/*
 * Holds the outcome of a token request: token strings, expiry, login details and the privacy
 * agreements sent with it. HasUnsignedAgreement is true when some agreement is unsigned and has
 * IsNeedSigned exactly true. HasUpdateAgreement is true when some agreement has IsUpdate and
 * IsNeedSigned exactly true. A null PrivacyAgreementList or a null IsNeedSigned makes both false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.Account
{
    public class TokenResultDto
    {
        public string AccessToken { get; set; }
        public string IdentityToken { get; set; }
        public string TokenType { get; set; }
        public string RefreshToken { get; set; }
        public string ErrorDescription { get; set; }
        /// <summary>
        /// Plain int, so it reads 0 when the field is absent from the payload.
        /// </summary>
        public int ExpiresIn { get; set; }

        /// <summary>
        /// 是否为短信登录方式
        /// </summary>
        public bool IsSmsLogin { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// 验证登录时间
        /// </summary>
        public DateTime? IssueTime { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// 用户类型 如A1、RENNORIX
        /// </summary>
        public string UserKey { get; set; }

        /// <summary>
        /// 隐私协议
        /// </summary>
        public List<PrivacyAgreementDto> PrivacyAgreementList { get; set; }

        /// <summary>
        /// 有未同意的必读协议
        /// </summary>
        public bool HasUnsignedAgreement => PrivacyAgreementList?.Any(t => !t.IsSigned && t.IsNeedSigned == true) == true;
        
        /// <summary>
        /// 有未同意的必读更新协议
        /// </summary>
        public bool HasUpdateAgreement => PrivacyAgreementList?.Any(t => t.IsUpdate && t.IsNeedSigned == true) == true;
    }
}

/*
 * Request to sign privacy agreements. It names the user by id and key and lists the ids of the
 * agreements being signed.
 */
using System.Collections.Generic;
using System.Security.Cryptography;

namespace LanvoBex.Mobile.Data.Request.Privacy
{
    public class SignPrivacyAgreementParam
    { 
        public long UserId { get; set; }

        public string UserKey { get; set; }

        public List<long> AgreementIds { get; set; }
    }
}

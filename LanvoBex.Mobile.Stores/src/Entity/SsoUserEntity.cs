using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// SSO用户
    /// </summary>
    [Table("sso_user")]
    public class SsoUserEntity : BaseEntity<long>
    {

        public string Name { get; set; }
    }
}

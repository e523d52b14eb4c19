using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 特殊渠道经销商
    /// </summary>
    [Table("special_channel_distributor")]
    public class SpecialChannelDistributorEntity : BaseEntity<long>
    {

        public bool IsDeleted { get; set; }

        public bool? IsWholeCountry { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }
    }
}

/*
 * Keeps SpecialChannelDistributorEntity rows through long-keyed BaseService and overrides
 * ValidExpress to supply its own row predicate.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class SpecialChannelDistributorService : BaseService<long, SpecialChannelDistributorEntity>, ISpecialChannelDistributorService
    {
        public override Func<SpecialChannelDistributorEntity, bool> ValidExpress()
        {
            // Returns true when IsValid is false or IsDeleted is true. For example, a row with
            // IsValid true and IsDeleted false yields false, while IsValid false matches whatever
            // IsDeleted holds.
            return r => r.IsValid == false || r.IsDeleted == true;
        }

        public SpecialChannelDistributorService(DbContextBase dbContextBase) : base(dbContextBase) { }
    }
}

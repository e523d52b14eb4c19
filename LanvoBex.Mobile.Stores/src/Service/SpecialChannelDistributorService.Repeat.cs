/*
 * Binds the generic service to SpecialChannelDistributorEntity with long keys and overrides
 * ValidExpress.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using System;

namespace LanvoBex.Mobile.Stores.Service
{
    public class SpecialChannelDistributorService : BaseService<long, SpecialChannelDistributorEntity>, ISpecialChannelDistributorService
    {
        public override Func<SpecialChannelDistributorEntity, bool> ValidExpress()
        {
            // True when either flag rules a row out, e.g. IsValid false with IsDeleted false still
            // yields true.
            return r => !r.IsValid || r.IsDeleted;
        }

        public SpecialChannelDistributorService(DbContextBase dbContextBase) : base(dbContextBase)
        { }
    }
}

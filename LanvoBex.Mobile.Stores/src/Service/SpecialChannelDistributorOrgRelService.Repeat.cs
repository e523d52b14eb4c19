/*
 * Binds the generic base service to SpecialChannelDistributorOrgRelEntity with long keys; the
 * constructor only forwards the database context to the base.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class SpecialChannelDistributorOrgRelService : BaseService<long, SpecialChannelDistributorOrgRelEntity>, ISpecialChannelDistributorOrgRelService
    {
        public SpecialChannelDistributorOrgRelService(DbContextBase dbContextBase) : base(dbContextBase)
        { }
    }
}

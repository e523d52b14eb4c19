/*
 * Serves SpecialChannelDistributorOrgRelEntity rows through BaseService with long keys and
 * ISpecialChannelDistributorOrgRelService. The constructor only passes the DbContextBase to the
 * base class.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class SpecialChannelDistributorOrgRelService : BaseService<long, SpecialChannelDistributorOrgRelEntity>, ISpecialChannelDistributorOrgRelService
    {
        public SpecialChannelDistributorOrgRelService(DbContextBase dbContextBase) : base(dbContextBase) { }
    }
}

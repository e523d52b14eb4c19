using LanvoBex.Mobile.Stores.DbContext;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for organisations.
    /// </summary>
    public  class OrgService : BaseService<long, OrgEntity>,IOrgService
    {
        public OrgService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for customer business scope.
    /// </summary>
    public class MdpCustBizScopeService : BaseService<long, MdpCustBizScopeEntity>
    {
        public MdpCustBizScopeService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

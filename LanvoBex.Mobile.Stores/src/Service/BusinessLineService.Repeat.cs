using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for business lines.
    /// </summary>
    public class BusinessLineService : BaseService<long, BusinessLineEntity>, IBusinessLineService
    {
        public BusinessLineService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

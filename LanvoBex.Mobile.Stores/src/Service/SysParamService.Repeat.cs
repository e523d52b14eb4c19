/*
 * Binds the generic base service to SysParamEntity with long keys; construction only forwards the
 * database context.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class SysParamService : BaseService<long, SysParamEntity>
    {
        public SysParamService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}

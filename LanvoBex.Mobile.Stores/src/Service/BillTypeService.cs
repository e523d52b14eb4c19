/*
 * BillTypeEntity rows keyed by long, with storage behaviour inherited from BaseService.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class BillTypeService : BaseService<long, BillTypeEntity>
    {
        /// <summary>
        /// Forwards the context to BaseService unchanged.
        /// </summary>
        public BillTypeService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

/*
 * BusinessLineEntity rows keyed by long, exposed through IBusinessLineService; this part adds no
 * overrides to BaseService.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class BusinessLineService : BaseService<long, BusinessLineEntity>, IBusinessLineService
    {
        /// <summary>
        /// The context goes straight to BaseService.
        /// </summary>
        public BusinessLineService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

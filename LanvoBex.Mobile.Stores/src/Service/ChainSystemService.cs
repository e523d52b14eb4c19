/*
 * ChainSystemEntity rows keyed by long; storage behaviour is inherited from BaseService without
 * overrides.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class ChainSystemService : BaseService<long, ChainSystemEntity>
    {
        /// <summary>
        /// Forwards the context to BaseService unchanged.
        /// </summary>
        public ChainSystemService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

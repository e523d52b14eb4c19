/*
 * Handles ProdStatisticEntity records, keyed by long, through BaseService, replacing only the
 * validation predicate.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Service
{  
    public partial class ProdStatisticService : BaseService<long, ProdStatisticEntity>
    {
        public ProdStatisticService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override Func<ProdStatisticEntity, bool> ValidExpress()
        {
            // No predicate is supplied here, and the base ValidExpress is not called.
            return null;
        }
    }
}

/*
 * Serves ProdStatisticEntity records keyed by long through BaseService, implementing no service
 * interface and overriding only the validation hook.
 */
using System;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Common.Helper;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Data.Services;
using LanvoBex.Mobile.Data.Service.Instance;
using SQLite;
using LanvoBex.Mobile.Stores.Service;

namespace LanvoBex.Mobile.Stores.Service
{
    public class ProdStatisticService : BaseService<long, ProdStatisticEntity>
    {
        public ProdStatisticService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {

        }

        /// <summary>
        /// Gives no validation predicate for statistic entities, in place of a Func that tests each
        /// one.
        /// </summary>
        public override Func<ProdStatisticEntity, bool> ValidExpress()
        {
            return null;
        }
    }
}

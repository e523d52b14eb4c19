/*
 * Handles customer relationship records. Before a batch of incoming items is processed,
 * relationships whose customer is still among the customers not yet uploaded on this connection
 * are dropped, so those local relationships are not replaced.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 客户关系业务逻辑实现类
    /// </summary>
    public partial class ZalnotixCustomerRelService : BaseService<long, ZalnotixCustomerRelEntity>, IZalnotixCustomerRelService
    {
        /// <summary>
        /// 客户关系服务
        /// </summary>
        public ZalnotixCustomerRelService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// 前置
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="items"></param>
        /// <param name="isFull"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override List<ZalnotixCustomerRelEntity> Before(SQLiteConnection connection,
            List<ZalnotixCustomerRelEntity> items,
            bool isFull, CancellationToken cancellationToken = default)
        {
            // Ids are widened to long? so they compare with the nullable CustomerId. An item with
            // a null CustomerId never matches and is kept.
            var custIds = connection.GetUnUploadCustIds().Select(r => (long?)r).ToList();
            // With no pending customers, the same list instance is returned unchanged; otherwise a
            // new filtered list is returned.
            if (custIds.Count > 0)
            {
                var newItems = items.Where(r => !custIds.Contains(r.CustomerId)).ToList();
                return newItems;
            }
            return items;
        }
    }
}

/*
 * Drops incoming channel-type customer relation rows whose parent customer id appears in the
 * connection's GetUnUploadCustIds list. It does this in the Before hook, so those rows are
 * filtered out before they go on; everything else comes from BaseService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SQLite;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Extensions;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 渠道类型客户关联表——服务层
    /// </summary>
    public partial class CustomerDalviTorCustomerRelService : BaseService<long, CustomerDalviTorCustomerRelEntity>, ICustomerDalviTorCustomerRelService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbContextBase"></param>
        public CustomerDalviTorCustomerRelService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override List<CustomerDalviTorCustomerRelEntity> Before(SQLiteConnection connection, List<CustomerDalviTorCustomerRelEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            // Ids are widened to long? so Contains can compare them with the nullable
            // ParentCustId. A row whose ParentCustId is null is never removed.
            var custIds = connection.GetUnUploadCustIds().Select(r => (long?)r).ToList();
            if(custIds.Count>0)
                return items.Where(r=> !custIds.Contains(r.ParentCustId)).ToList();
            return items;
        }
    }
}

/*
 * Adds a paged activity search to the generic long-keyed store for ActivityDetailEntity.
 */
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Stores.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    public partial interface IActivityDetailService : IBaseService<long, ActivityDetailEntity>
    {
        /// <summary>
        /// Takes page number and size as separate ints, not a PageQuery.
        /// </summary>
        Task<List<ActivityDetailEntity>> SearchActivityAsync(ActivityListQueryDto condition, int pageNum, int pageSize);
    }
}

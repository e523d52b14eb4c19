using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    /// <summary>
    /// Activity lookups with paging.
    /// </summary>
    public interface IActivityDetailService : IBaseService<long, ActivityDetailEntity>
    {
        /// <summary>
        /// 	查询活动
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        Task<List<ActivityDetailEntity>> SearchActivityAsync( ActivityListQueryDto condition, int pageNum, int pageSize);
    }
}

/*
 * Looks up extension records for a batch of bill ids through the service layer and maps each
 * entity to a DTO, returning null instead of an empty list when no ids are given or the service
 * returns null.
 */
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SedoExtAppService : BaseAppService<LanvoBex.Mobile.Stores.Service.SedoExtService>
    {

        /// <summary>
        /// 批量查询单据扩展信息
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        public async Task<List<SedoExtDto>> FindByBillAsync(List<long> billId)
        {
            // A null or empty id list returns null without querying the service.
            if (billId == null || !billId.Any())
            {
                return null;
            }

            // The continuation runs once the query finishes; if the query failed, task.Result
            // rethrows that error wrapped in an AggregateException.
            return await Service.GetEntitiesAsync(billId)
                .ContinueWith(task =>
                 {
                     var results = task.Result;

                     if (results == null)
                     {
                         return null;
                     }

                     var qResults = results?.Select(e => e.ToDto())?.ToList();

                     return qResults;
                 });
        }
    }
}

/*
 * Loads customer records and resolves regions from the local SQLite store. GetStandardCustomerList
 * fetches customers for the terminal ids, then fetches the customers their StdCustId values point
 * to, keeping Type 2 from both sets. GetHighLevelRegionByName matches region full names and
 * returns the match with the largest Level.
 */
using SQLite;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace LanvoBex.Mobile.Stores.Helpers
{
    partial class BaseDataHelper
    {

        /// <summary>
        /// 获取标准的客户数据
        /// 只能cn、ph
        /// </summary>
        /// <param name="customerService"></param>
        /// <param name="ids"></param>
        /// <param name="terminalIds"></param>
        /// <returns></returns>
        public static async Task<List<CustomerEntity>> GetStandardCustomerList(CustomerService customerService, List<long> ids, List<long> terminalIds = null)
        {
            List<CustomerEntity> res = new List<CustomerEntity>();

            //cn、ph
            List<CustomerEntity> csT = await customerService.GetEntitiesByIdsAsync(terminalIds);
            res.AddRange(csT.Where(o => o.Type == 2));

            //cn、ph的std
            if (ids == null)
            {
                ids = new List<long>();
            }
            // This extends the caller's own ids list in place, so the caller sees the added
            // StdCustId values afterwards.
            ids.AddRange(csT?.Select(t => t.StdCustId));

            // Distinct drops ids that appear both in the input and among the StdCustId values
            // before querying.
            List<CustomerEntity> csS = await customerService.GetEntitiesByIdsAsync(ids.Distinct().ToList());
            res.AddRange(csS.Where(o => o.Type == 2));

            return res;
        }

        public static RegionEntity GetHighLevelRegionByName(SQLiteConnection connect, string provinceName, string cityName, string countyName)
        {
            List<string> fullAdds = new List<string>();
            // For "A", "B", "C", the keys are "A/B/C", "A/B" and "A".
            string all = provinceName + "/" + cityName + "/" + countyName;
            fullAdds.Add(all);

            string street = provinceName + "/" + cityName;
            fullAdds.Add(street);

            string area = provinceName;
            fullAdds.Add(area);

            //使用邻近匹配，
            var dbList = connect.Where<RegionEntity>(t => t.IsValid == true && fullAdds.Contains(t.FullName)).ToList();

            if (dbList == null)
            {
                return null;
            }
            // If both "A/B" and "A" match, the one with the larger Level comes first.
            var entity = dbList.OrderByDescending(o => o.Level);

            if (entity == null)
            {
                return null;
            }
            return entity.FirstOrDefault();
        }
    }
}

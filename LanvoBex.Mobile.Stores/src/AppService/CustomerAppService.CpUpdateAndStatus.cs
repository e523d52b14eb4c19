/*
 * Updates a customer and records a timeline entry for the change, and builds a map from display
 * label to customer label state for a business line. The status map can carry per-state counts,
 * read in one database transaction, appended to each label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Common;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Stores.Query;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {

        public async Task<CreateCustomerResultDto> UpdateAsync(CustomerCpUpdateDto dto)
        {
            var result = await _customerService.UpdateAsync(dto);
            // The timeline entry is written only after the update call completes, and it is
            // stamped with local time.
            await _customerTimelineService.CreateTimelineAsync(new CustomerTimelineCreateDto() { ActionName = "客户信息更新", ActionTime = DateTime.Now, CustId = dto.Id });
            return result;
        }

        public async Task<Dictionary<string, CustomerLabelState>> GetCustomerStatus(long bussLineId, bool showCount = true)
        {
            var keyValuePairs = new Dictionary<CustomerLabelState, string>
            {
                {CustomerLabelState.Active , "活跃"},
                {CustomerLabelState.Churn , "流失"},
                {CustomerLabelState.Customer , "合作"},
                {CustomerLabelState.Norelated , "未合作"}
            };
            // When showCount is false, the bare labels are returned and no query runs.
            if (showCount)
            {
                await _dbContext.RunInTransactionAsync(conn =>
                {
                    // Enumerates a copied key list, because the loop rewrites dictionary values
                    // while it iterates.
                    foreach (var key in keyValuePairs.Keys.ToList())
                    {
                        // Each state has its own count query, run with the business line and the
                        // state as its parameters.
                        var sql = QueryCustomerCountSqlHelper.GetStatusCountSql(key);
                        var count = conn.ExecuteScalar<int>(sql, bussLineId, (int)key);
                        // A count of 12 turns a label into the label followed by "(12)".
                        keyValuePairs[key] = keyValuePairs[key] + $"({count})";
                    }
                });
            }

            // Inverts the map so callers look states up by label; the four base labels differ, so
            // Add never meets a duplicate key.
            var result = new Dictionary<string, CustomerLabelState>();
            foreach (var keyValuePair in keyValuePairs)
            {
                result.Add(keyValuePair.Value, keyValuePair.Key);
            }

            return result;
        }
    }
}

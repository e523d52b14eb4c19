/*
 * Collects the ids of customers in the Added state that belong to the Cp business line and have
 * type 1, by passing a query filter to the customer service and reducing its results to a list of
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Zalnotix;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Helpers;

namespace LanvoBex.Mobile.Stores.AppService
{

    public partial class DataUploadAppService
    {

        /// <summary>
        /// 查询前创建及待提交总数
        /// </summary>
        /// <returns>返回前创建及待提交客户Id</returns>
        public async Task<List<long>> QueryCreateCpCustomerIdsAsync()
        {
            // All three conditions must hold together, so a Cp customer of type 1 that is not in
            // the Added state is left out.
            var customers = await _customerService.GetEntitiesAsync(query => query.Where(t => t.State == EntityState.Added && t.BussLineId == (long)BusinessLineEnum.Cp && t.Type == 1));
            // Only each match's Id is kept; the list is empty when nothing matches, so callers
            // read its Count as the pending total.
            var ids = customers.Select(r => r.Id)?.ToList() ?? new List<long>();

            return ids;
        }

    }
}

/*
 * Resolves customer data for callers: it turns a stored customer entity into a selection DTO,
 * passes CP customer searches straight to the customer service, and loads a CP customer's details
 * inside a database transaction. The base-info lookup throws when the id matches no customer
 * instead of returning null.
 */
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Helpers;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Stores.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SQLite;
using System.Text.RegularExpressions;
using EzPinyin;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        #region 编辑客户信息（门店注册）
        #endregion
        #region 处理修改操作前的最新客户详情
        #endregion
        #region 新增客户信息请求体转成对应的实体
        #endregion
        /// <summary>
        /// 获取客户基本信息，用于提交实绩契约
        /// </summary>
        public async Task<CustomerForSelectDto> GetCustomerBaseInfoAsync(long id)
        {
            CustomerEntity customerEntity = await _customerService.GetEntityAsync(id);
            // A null entity means no customer exists for this id, so the method throws with a
            // "customer not found" message instead of returning an empty DTO.
            if (customerEntity == null)
            {
                throw new CaltaRo1Exception("未找到客户");
            }
            // Only the code, the name and the ids that tie the customer to its branch,
            // distributor, contract, company and business line are copied; this is what submitting
            // a performance contract needs.
            return new CustomerForSelectDto
            {
                Id = customerEntity.Id,
                Code = customerEntity.Code,
                Name = customerEntity.Name,
                BranchId = customerEntity.BranchId,
                DistributorId = customerEntity.DistributorId,
                DistributorContractId = customerEntity.DistributorContractId,
                CompanyId = customerEntity.CompanyId,
                BussLineId = customerEntity.BussLineId,
            };
        }


        #region CP客户搜索
        /// <summary>
        /// CP客户搜索
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<CustomerQueryRetDto>> CpCustomerSearchAsync(CpCustomerQueryCondition request, CancellationToken cancellationToken = default)
        {
            // The query condition goes unchanged to the customer service, and its list is returned
            // as is.
            return await _customerService.CpCustomerSearchAsync(request);
        }
        #endregion

        #region 获取CP客户详情
        /// <summary>
        /// 获取CP客户详情
        /// </summary>
        public async Task<CustomerCpDto> GetCpCustomerAsync(long customerId)
        {
            // Declared outside the lambda so the transaction callback can assign it; it is
            // returned after the awaited transaction finishes.
            Data.Models.Customer.CustomerCpDto result = null;
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // The detail read runs synchronously inside the transaction callback, so all its
                // reads share that one transaction.
                result = GetDetailNewByOffline_cp(customerId);
            });
            return result;
        }
        #endregion
    }
}

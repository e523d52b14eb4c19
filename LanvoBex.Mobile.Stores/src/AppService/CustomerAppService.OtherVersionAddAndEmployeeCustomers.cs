/*
 * Builds customer records from input data and reads customer lists and details back from the local
 * SQLite store for the mobile app. AddCustomer maps a CustomerDetailDto onto a new
 * CustomerFbDetailEntity and returns it without writing it to the database.
 * GetEmployeeCustomerList fetches one page of customers, then fills in each item's display fields
 * from several batched lookups run on the same connection. GetCustomerCpInfoById loads one
 * customer's detail view through the same DbOperationService.Use pattern, which passes a
 * connection into a callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Enums;
using LanvoBex.Mobile.Stores.Extensions;
using SQLite;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        #region 客户

        /// <summary>
        /// 新增客户
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public CustomerFbDetailEntity AddCustomer(CustomerDetailDto dto)
        {
            // dto.CustomerExt is read without a null check in the first block, so it must be
            // non-null, while dto.CustomerCredit may be null and its fields then fall back to null
            // or zero. Credit type strings go through int.Parse: "1" gives 1, null or "" gives
            // null, and a non-numeric string throws FormatException. BussLineId is always set to
            // the same constant whatever the dto holds.
            var customerDim = new CustomerFbDetailEntity()
            {
                Id = dto.Id,
                CompanyId = dto.CompanyId,
                DistributorContractId = dto.DistributorContractId,
                DistributorId = dto.DistributorId,
                BranchId = dto.CompBranchId,
                Name = dto.Name,
                Code = dto.Code,
                IsWelnoto = dto.IsWelnoto,
                CustChannelTypeId = dto.CustChannelTypeId,
                CustTypeId = dto.CustTypeId,
                BussLineId = 100000042,
                Remark = dto.Remark,
                PriceSetId = dto.PriceSetId,
                SourceSysTypeId = dto.SourceSysTypeId,

                BussArea = (decimal)dto.CustomerExt.BussArea,
                Longitude = dto.CustomerExt.Longitude,
                Latitude = dto.CustomerExt.Latitude,
                DalviTorClass = dto.CustomerExt.DalviTorClass == null ? null : (int?)dto.CustomerExt.DalviTorClass,
                IsDalviTorCust = dto.CustomerExt.IsDalviTorCust ?? false,
                PinCode = dto.CustomerExt.PinCode,
                Remark2 = dto.CustomerExt.Remark2,
                ParentCustId = dto.ParentCustId,
                CustSmallTypeId = dto.CustSmallTypeId,
                CustTinyTypeId = dto.CustTinyTypeId,
                IsImageStore = dto.CustomerExt.IsImageStore,
                IsChain = dto.CustomerExt.IsChain,
                ChainId = dto.CustomerExt.ChainId,
                ChainName = dto.CustomerExt.ChainName,
                MarketId = dto.CustomerExt.MarketId,
                OwerName = dto.CustomerExt.OwerName,
                ManagerCode = dto.CustomerExt.ManagerCode,
                IsValid = dto.IsValid,
                DisabledReason = dto.CustomerExt.DisabledReason,
                DisabledTime = dto.CustomerExt.DisabledTime,
                OtherReason = dto.CustomerExt.OtherReason,

                CreditControlSwitch = string.IsNullOrEmpty(dto.CustomerCredit?.CreditControlType) ? null : (int?)int.Parse(dto.CustomerCredit?.CreditControlType),
                CreditAmount = (decimal)(dto.CustomerCredit?.CreditAmount ?? 0.00),
                SaleType = dto.CustomerCredit?.SaleType,
                PaymentTermControlSwitch = string.IsNullOrEmpty(dto.CustomerCredit?.AccountPeriodControlType) ? null : (int?)int.Parse(dto.CustomerCredit?.AccountPeriodControlType),
                PaymentTermType = string.IsNullOrEmpty(dto.CustomerCredit?.AccountPeriodType) ? null : (int?)int.Parse(dto.CustomerCredit?.AccountPeriodType),
                CreditRemark = dto.CustomerCredit?.Remark,
                RecTypeId = dto.CustomerCredit?.RecTypeId ?? 0,
                BeginRecAmount = dto.CustomerCredit?.BeginRecAmount ?? decimal.Zero,
                CurrentRecAmount = dto.CustomerCredit?.CurrentRecAmount ?? decimal.Zero,
                CurrId = dto.CustomerCredit?.CurrId ?? 0,

                AnnualConsumption = dto.CustomerExt?.AnnualConsumption,
                CustomerLevel = dto.CustomerExt?.CustomerLevel,
                CustomerLevelName = dto.CustomerExt?.CustomerLevelName,
                BossName = dto.CustomerExt?.BossName,
                MealsNumber = dto.CustomerExt?.MealsNumber,
                DeveloperName = dto.CustomerExt?.DeveloperName,
                PurchaseName = dto.CustomerExt?.PurchaseName,
                PurchasePhone = dto.CustomerExt?.PurchasePhone,
                TurnoverRate = dto.CustomerExt?.TurnoverRate,
                AverageExpense = dto.CustomerExt?.AverageExpense,
                AnnualTurnover = dto.CustomerExt?.AnnualTurnover,
                CompanyProfile = dto.CustomerExt?.CompanyProfile,
                UniqueId = Guid.NewGuid().ToString(),
                IsCondimentsKeyCustomer = dto.CustomerExt?.IsCondimentsKeyCustomer
            };
            // The entity is handed back unsaved, and because UniqueId comes from Guid.NewGuid(),
            // two calls with the same dto give records with different UniqueIds.
            return customerDim;
        }

        /// <summary>
        /// 用户端客户分页
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PagedResultDto<ListItemDto> GetEmployeeCustomerList(ListQueryCondition condition)
        {
            // The page is built inside the Use callback, so it is captured in this local to return
            // it after Use completes.
            PagedResultDto<ListItemDto> result = null;
            DbOperationService.Use(conn =>
            {
                // Items on this page are changed in place by the steps below; nothing is copied.
                result = _customerService.GetConsumerCustomerPage(conn, condition);
                // A null page or a zero TotalCount skips all enrichment, and the page is returned
                // exactly as the service gave it.
                if (result?.TotalCount > 0)
                {
                    //配销渠道的数据
                    var custChannelTypeIds = result.Items.Select(p => p.CustChannelTypeId).Distinct().ToList();
                    //客户类型的数据
                    var custTypeIds = result.Items.Select(p => p.CustTypeId).Distinct().ToList();

                    // Names are fetched once per distinct id instead of once per item. For
                    // example, channel ids 5, 5, 7 on the page produce one query for [5, 7].
                    var custChannelTypeDictory = conn.GetEntitiesByIds<CustomerChannelTypeEntity>(custChannelTypeIds).ToDictionary(p => p.Id, p => p.Name);

                    // Type names are keyed by Id and looked up by item.CustTypeId, like
                    // channel names.
                    var custTypeDictory = conn.GetEntitiesByIds<CustomerTypeEntity>(custTypeIds).ToDictionary(p => p.Id, p => p.Name);

                    //客户编号
                    var custIds = result.Items.Select(p => p.Id).Distinct().ToList();
                    //计划拜访日期
                    var nextVisitTypeDict = _customerService.GetCustomerVisitDates(conn, custIds);

                    //标准终端
                    var stdItems = new List<ListItemDto>();

                    // An id missing from a name dictionary leaves that name null. The employee
                    // lookup runs one query per item, unlike the batched name and visit-date
                    // lookups.
                    result.Items.ForEach(item =>
                    {
                        //配销渠道
                        var custChannelType = custChannelTypeDictory.ContainsKey(item.CustChannelTypeId) ? custChannelTypeDictory[item.CustChannelTypeId] : null;
                        //客户类型
                        var custType = custTypeDictory.ContainsKey(item.CustTypeId) ? custTypeDictory[item.CustTypeId] : null;

                        // When a customer has no planned visit, NextPlanVisitDate keeps whatever
                        // value the paging query already set.
                        if (nextVisitTypeDict.ContainsKey(item.Id))
                        {
                            item.NextPlanVisitDate = nextVisitTypeDict[item.Id];
                        }

                        //标准终端
                        if (item.Type == CpCustomerBusinessType.Std)
                        {
                            // Standard terminals are collected here so that their addresses can be
                            // fetched in one batched query after the loop.
                            stdItems.Add(item);
                        }

                        //员工信息
                        item.Employoee = conn.FindEmployeeByCustomerId(item.Id, true);
                        item.CustChannelTypeName = custChannelType;
                        item.CustTypeName = custType;
                    });

                    // Skips the address query entirely when the page has no standard terminals.
                    if (stdItems.Any())
                    {
                        // GroupBy and First keep only the first address returned for each
                        // DirectCustId, so ToDictionary never sees a duplicate key. For example,
                        // customer 10 with two addresses keeps only the first one.
                        var addressList = QueryStdTerminalCustomerAddress(conn, CustomerAddressTypeEnum.Cust, stdItems.Select(p => p.Id).ToList(), false)
                          .GroupBy(p => p.DirectCustId)
                          .Select(p => p.First())
                          .ToDictionary(p => p.DirectCustId);

                        stdItems.ForEach(std =>
                        {
                            // A customer with no address entry, or with a null address, gets a
                            // null contact.
                            std.FirstStandardTerminalContact = addressList.TryGetValue(std.Id, out var address) ? address?.ToContact() : null;
                        });
                    }
                }
            });
            // The result is null if the service returned no page; otherwise it is the same page,
            // enriched when it had rows.
            return result;
        }


        #endregion

        #region 客户跳转 ->新的

        /// <summary>
        /// 通过客户编号得到客户信息
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public CustomerCpDto GetCustomerCpInfoById(long customerId)
        {
            // Set inside the callback for the same reason as in the paging method.
            CustomerCpDto result = null;
            DbOperationService.Use(conn =>
            {
                // One lookup only, with no extra enrichment, unlike the list method.
                result = conn.GetCustomerCpDtoById(customerId);
            });
            // Whatever GetCustomerCpDtoById produced is returned unchanged.
            return result;
        }

        #endregion
    }
}

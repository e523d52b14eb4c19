/*
 * Builds the detail view of one standard customer from the local SQLite store, inside a single
 * transaction on the shared `_dbContext`. It first resolves the requested id, then loads the
 * detail row, the customer row and their type, channel, level and system lookups. It gathers the
 * business-customer extension rows linked to the standard customer and batch-loads their
 * employees, distributors, customer types and contacts. Finally it flattens everything into one
 * `StandardCustomerDetailDto`, turning booleans into "是"/"否" strings.
 */
using FluentValidation;
using LanvoBex.Mobile.Common.Extensions;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Data.DtoModels;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Extensions;
using LanvoBex.Mobile.Data.Extensions.Geography;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Task;
using LanvoBex.Mobile.Data.Services;
using LanvoBex.Mobile.Stores.AppService.Task;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        /// <summary>
        /// 获取客户详情
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<StandardCustomerDetailDto> GetStandardCustomerAsync(long customerId)
        {
            // Placeholder only; the callback below replaces it with the fully built DTO.
            StandardCustomerDetailDto dto = new StandardCustomerDetailDto();
            // Every lookup below uses the same `conn`, so all reads happen within this one
            // transaction.
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // Reassigns the parameter with the id returned by `GetLatestId`. Every later
                // query, including the captured lambdas, uses this returned id rather than the one
                // passed in.
                customerId = _idAppService.GetLatestId(conn, customerId, default(OfflineModule));

                #region 客户详情数据
                // The detail row is keyed by the same id as the customer row. Its `Id` is later
                // used to filter the photos.
                var customerDetail = conn.GetEntity<CustomerCpDetailEntity>(customerId);//cust_cp_detail表客户详情信息
                if (customerDetail is null)
                {
                    throw new CaltaRo1Exception("客户详情数据未下载");
                }

                var customer = conn.GetEntity<CustomerEntity>(customerId);
                if (customer is null)
                {
                    throw new CaltaRo1Exception("未找到客户");
                }

                // The type may be null here; the DTO reads it with `?.`. The channel type, by
                // contrast, is required because its `Code` is read without a null check.
                CustomerTypeEntity customerType = conn.GetEntity<CustomerTypeEntity>(customerDetail.CustTypeId);
                CustomerChannelTypeEntity customerChannelType = conn.GetEntity<CustomerChannelTypeEntity>(customerDetail.CustChannelTypeId);
                if (customerChannelType is null)
                {
                    throw new CaltaRo1Exception("未找到渠道类型");
                }

                // The level stays null unless the detail carries a positive level id. For example,
                // a `CustomerLevelId` of null or 0 yields a null `StandardCustomerLevel`.
                CustomerLevelEntity customerLevel = null;
                if (customerDetail.CustomerLevelId.HasValue && customerDetail.CustomerLevelId.Value > 0)
                {
                    customerLevel = conn.GetEntity<CustomerLevelEntity>(customerDetail.CustomerLevelId.Value);
                }

                //客户照片信息
                var customerPhotoList = conn.GetEntities<CustomerPhotoEntity>(query => query.Where(r => r.CustId == customerDetail.Id));
                #region 地址
                // `RegionInfo` splits `RegionFullName` into five parts through out parameters, so
                // these initial values are overwritten by whatever it writes.
                string province = "", city = "", county = "", community = "", town = "";
                customerDetail.RegionFullName.RegionInfo(out province, out city, out county, out community, out town);
                #endregion

                //业务数据
                var standardExts=conn.GetEntities<CustomerStdExtEntity>(query => query.Where(r => r.StdCustId == customerId));
                // These business-customer ids are the keys for the batched employee and contact
                // queries below.
                var customerIds = standardExts.Select(r => r.CustomerId).ToList();
                //人员数据
                var empList = conn.GetEntities<CustomerStdExtEmpEntity, long>(customerIds, (query, pageKeys) =>
                {
                    // The callback receives a set of keys and filters employees to those customer
                    // ids. The helper supplies the key set it passes in.
                    query = query.Where(r => pageKeys.Contains(r.CustId));
                    return query;
                });
                //添加经销商名称
                var distributorList = conn.GetEntitiesByIds<DistributorEntity>(standardExts.Select(r => r.DistributorId).ToList());
                // `ToDictionary` throws if two returned distributors share an `Id`. Distributors
                // that are not found are later shown as an empty name.
                var distributorNameDict = distributorList.ToDictionary(r => r.Id, r => r.Name);
                //添加客户类型
                var customerTypeList = conn.GetEntitiesByIds<CustomerTypeEntity>(standardExts.Select(r => r.CustTypeId).ToList());
                // A type id missing from this dictionary makes the row's `CustomerType` an empty
                // string.
                var customerTypeNameDict = customerTypeList.ToDictionary(r => r.Id, r => r.Name);
                //业务客户联系人
                var customerContacts = conn.GetEntities<CustomerStdContactEntity, long>(customerIds, (query, keys) =>
                {
                    // Contacts for all business customers are loaded at once and matched to each
                    // row in memory later.
                    return query.Where(t => keys.Contains(t.CustId));
                });
                #region 人按照客户ID分组
                // Groups employees by business customer so each DTO row can pick its list by key.
                // A customer with no employees gets a new empty list.
                var customerEmpDict = empList.GroupBy(r => r.CustId).ToDictionary(r => r.Key, v => v.Select(r => new EmpInfo()
                {
                    EmpId = r.EmpId,
                    EmpName = r.EmpName,
                    EmpMobilePhone = r.EmpMobilePhone
                }).ToList());
                #endregion



                // Produces one row per extension record, in query order. Contacts are found by
                // scanning the whole contact list for each row. For example, an extension row with
                // `IsValid` true and `IsWelnoto` false shows "是" and "否".
                var customerlist = standardExts.Select(r => new CustomerInStandardCustomerDto()
                {
                    CustomerCode = r.CustomerCode,
                    CustomerName = r.CustomerName,
                    CustomerDistributor = distributorNameDict.ContainsKey(r.DistributorId) ? distributorNameDict[r.DistributorId] : "",
                    CustomerDistributorId = r.DistributorId,
                    CustomerId = r.CustomerId,
                    CustomerIsValid = r.IsValid ? "是" : "否",
                    CustomerType = customerTypeNameDict.ContainsKey(r.CustTypeId) ? customerTypeNameDict[r.CustTypeId] : "",
                    CustTypeId = r.CustTypeId,
                    IsWelnotoString = r.IsWelnoto ? "是" : "否",
                    EmpInfos = customerEmpDict.ContainsKey(r.CustomerId) ? customerEmpDict[r.CustomerId] : new List<EmpInfo>(),
                    Contacts = customerContacts.Where(t => t.CustId == r.CustomerId).Select(t => new CustomerContactDto()
                    {
                        Id = t.Id,
                        CustId = t.CustId,
                        Contactor = t.Contactor,
                        Telephone = t.Telephone
                    }).ToList(),
                }).ToList();
                //标准客户系统
                CustomerSystemEntity standardCustomerSystem = conn.GetEntity<CustomerSystemEntity>(customer.CustomerSystemId);

                // Several ids are taken from different rows. The type and channel id come from the
                // detail row, while `StandardCustomerChannelId`, the level id and the system id
                // come from the customer row. The channel and level entities are looked up through
                // the detail row's ids.
                dto = new StandardCustomerDetailDto
                {
                    Address = customerDetail.Address,
                    CreateTime = customerDetail.CreateTime,
                    Latitude = customerDetail.Latitude,
                    Longitude = customerDetail.Longitude,
                    ChannelTypeId = customerDetail.CustChannelTypeId,
                    PhotoList = customerPhotoList.Select(r => new CustomerPhotoDto()
                    {
                        Id = r.Id,
                        CustId = r.CustId,
                        KeySrcType = r.KeySrcType,
                        PhotoKey = r.PhotoKey,
                        PhotoName = r.PhotoName,
                        PhotoPath = r.PhotoKey,
                        PhotoPathUrl = r.PhotoUrl,
                        PhotoUrl = r.PhotoUrl,
                        PhotoTypeId = r.PhotoTypeId
                    }).ToList(),
                    OilShelfNum = customerDetail.OilShelfNum,
                    ModifyTime = customerDetail.ModifyTime,
                    IndependentCheckstand = customerDetail.IndependentCheckstand,
                    OilGroundPromotion = customerDetail.OilGroundPromotion,
                    TakeArea = customerDetail.TakeArea,
                    StandardCustomerName = customer.Name,
                    StandardCustomerCode = customer.Code,
                    Id = customerDetail.Id,
                    BussLineId = customerDetail.BussLineId,
                    StandardCustomerTypeId = customerDetail.CustTypeId,
                    StandardCustomerType = customerType?.Name,
                    StandardCustomerTypeCode = customerType?.Code,
                    StandardCustomerChannelId = customer.CustChannelTypeId,
                    StandardCustomerChannel = customerChannelType?.Name,
                    StandardCustomerChannelCode = customerChannelType.Code,
                    StandardCustomerLevelId = customer.CustomerLevelId,
                    StandardCustomerLevel = customerLevel?.Name,
                    StandardCustomerSystemId = customer.CustomerSystemId,
                    StandardCustomerSystem = standardCustomerSystem?.Name,
                    IsBelongLocalString = customerDetail.IsBelongLocal ? "是" : "否",
                    Province = province,
                    City = city,
                    County = county,
                    Community = community,
                    Town = town,
                    Region = customerDetail.RegionFullName,
                    IsGoldString = customer.IsGold ? "是" : "否",
                    IsValidString = customer.IsValid ? "是" : "否",
                    CustomerList = customerlist,
                    IsGold = customer.IsGold,
                    RegionId = customer.RegionId,
                    Code = customer.Code,
                    Name = customer.Name
                };
                #endregion

            });

            // Returns the DTO assigned inside the transaction callback once the awaited
            // transaction has completed. Any exception thrown inside the callback propagates
            // through the await instead.
            return dto;
        }
    }
}

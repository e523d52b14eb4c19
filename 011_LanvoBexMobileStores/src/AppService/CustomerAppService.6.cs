using LanvoBex.Mobile.Common.Extensions;
using LanvoBex.Mobile.Common.Models;
using LanvoBex.Mobile.Common.Utilities;
using LanvoBex.Mobile.Data.Enum;
using LanvoBex.Mobile.Data.Extensions;
using LanvoBex.Mobile.Data.Models.Branch;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Validations.Customer;
using LanvoBex.Mobile.Stores.Basic;
using LanvoBex.Mobile.Stores.Cache;
using LanvoBex.Mobile.Stores.ConstValue;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Subscriber;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Common.Dto;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 客户API应用服务层
    /// </summary>
    public partial class CustomerAppService
    {
        /// <summary>
        /// 查询标准客户列表（库存用于选择客户库存 销售、零售开单选择客户）
        /// </summary>
        public async Task<List<StandardCustomerLookupDto>> LookupStandardCustomerAsync(
            StandardCustomerQueryDto condition, int pageNum = 1, int pageSize = 30
        )
        {
            // Starts empty, so an empty page returns an empty list and never null.
            var result = new List<StandardCustomerLookupDto>();
            // All reads run in one transaction, so the page and the name lookups below see the
            // same data.
            await _dbContext.RunInTransactionAsync(conn =>
            {
                var pagedData = conn.GetEntitySet<CustomerEntity>(query =>
                {
                    // The first two filters always apply; the optional ones are added only when
                    // their value is set (ids above zero, non-null text), and all are combined
                    // with AND.
                    query = query.Where(x => x.BussLineId == 100000041L)
                        .Where(x => x.Type == (int)CustomerBizTypeEnum.Standard)
                        .WhereIf(condition.BussLineId > 0, r => r.BussLineId == condition.BussLineId)
                        .WhereIf(condition.BranchId > 0, r => r.BranchId == condition.BranchId)
                        .WhereIf(condition.CustChannelTypeId > 0, r => r.CustChannelTypeId == condition.CustChannelTypeId)
                        .WhereIf(!condition.NameOrCode.IsNull(),
                            r => condition.NameOrCode.Contains(r.Name) || condition.NameOrCode.Contains(r.Code));
                    // Ordering must be set before paging so each page is stable, with the highest
                    // ids first.
                    query = query.OrderByDescending(r => r.Id);
                    return query;
                }, new PageQuery() { PageIndex = pageNum, PageSize = pageSize });

                // No matching records leaves the result as the empty list.
                if (pagedData.TotalRecords <= 0)
                    return;
                // Every lookup below is keyed by ids from the current page only, so at most one
                // page's worth of related rows is read.
                var custKeys = pagedData.Entities.Select(r => r.Id).ToList();
                //客户详情
                var customerDetails = conn.GetEntitiesByIds<CustomerCpDetailEntity>(custKeys).ToDictionary(r => r.Id);
                //客户等级
                var custLevelKeys = pagedData.Entities.Select(r => r.CustomerLevelId).ToList();
                var custLevelInfo = conn.GetEntitiesByIds<CustomerLevelEntity>(custLevelKeys).ToDictionary(r => r.Id, r => r.Name);
                //客户渠道类型
                var custChannelTypeKeys = pagedData.Entities.Select(r => r.CustChannelTypeId).Distinct().ToList();
                //客户类型
                var custTypeKeys = pagedData.Entities.Select(r => r.CustTypeId).Distinct().ToList();

                var custChannelTypeDictory = conn.GetEntitiesByIds<CustomerChannelTypeEntity>(custChannelTypeKeys).ToDictionary(r => r.Id, r => r.Name);
                var custTypeDictory = conn.GetEntitiesByIds<CustomerTypeEntity>(custTypeKeys).ToDictionary(r => r.Id, r => r.Name);

                //客户系统
                var customerSystemKey = pagedData.Entities.Select(r => r.CustomerSystemId).ToList();
                var customerSystem = conn.GetEntitiesByIds<CustomerSystemEntity>(customerSystemKey).ToDictionary(r => r.Id, r => r.Name);


                // Assigns the captured variable that is returned once the transaction has
                // finished.
                result = pagedData.Entities.Select(item =>
                {
                    // A missing related record gives a null name, IsBelongLocal false and
                    // OilShelfNum 0 instead of failing the whole page.
                    var detail = customerDetails.ContainsKey(item.Id) ? customerDetails[item.Id] : null;
                    var custChannelTypeInfo = custChannelTypeDictory.ContainsKey(item.CustChannelTypeId) ? custChannelTypeDictory[item.CustChannelTypeId] : null;
                    var custTypeInfo = custTypeDictory.ContainsKey(item.CustTypeId) ? custTypeDictory[item.CustTypeId] : null;
                    var customerSystemInfo = customerSystem.ContainsKey(item.CustomerSystemId) ? customerSystem[item.CustomerSystemId] : null;
                    var custLevelName = custLevelInfo.ContainsKey(item.CustomerLevelId) ? custLevelInfo[item.CustomerLevelId] : null;

                    return new StandardCustomerLookupDto
                    {
                        Address = item.Address,
                        BussLineId = item.BussLineId,
                        ClientStdId = item.Id,
                        Code = item.Code,
                        CusSysId = item.CustomerSystemId,
                        CusSysName = customerSystemInfo,
                        CustChannelTypeId = item.CustChannelTypeId,
                        CustChannelTypeName = custChannelTypeInfo,
                        CustomerLevelId = item.CustomerLevelId,
                        CustomerLevelName = custLevelName,
                        CustTypeId = item.CustTypeId,
                        CustTypeName = custTypeInfo,
                        Id = item.Id,
                        IsBelongLocal = detail?.IsBelongLocal ?? false,
                        IsValid = item.IsValid,
                        Latitude = item.Latitude.ToString(),
                        Longitude = item.Longitude.ToString(),
                        Name = item.Name,
                        OilShelfNum = detail?.OilShelfNum ?? 0,
                        RegionFullName = item.RegionFullName,
                        RegionId = item.RegionId,
                        Remark = detail?.Remark,
                        SimpleName = item.SimpleName
                    };
                }).ToList();
            });
            return result;
        }

        /// <summary>
        /// 编辑标准客户
        /// </summary>
        public async Task<bool> UpdateStandardCustomerAsync(UpdateMobileStdCustDto dto)
        {
            return await _customerService.UpdateStandardCustomerAsync(dto);
        }

        /// <summary>
        /// 加载客户公司归属门店等列表 （签到、签退）
        /// </summary>
        public async Task<CustomerCompBranchListDto> GetCompBranchListAsync()
        {
            var list = new CustomerCompBranchListDto();
            await _dbContext.RunInTransactionAsync(connection =>
            {
                // Only valid branches are listed; branches flagged IsBefValid are still included
                // but marked below.
                var branchList = connection.Where<BranchEntity>(p => p.IsValid).ToList();
                if (branchList == null)
                    return;
                // Relations are fetched by the branch SrcMdpId, which is also what each result
                // exposes as BranchId.
                var keys = branchList.Select(x => x.SrcMdpId).ToList();
                var branchBusinessLineRelList = connection.GetEntities<BranchBusinessLineRelEntity, long>(keys, (query, ids) => query, true);
                var bussinessLineList = branchBusinessLineRelList
                    ?.Where(i => i.BussLineId == 100000042L)?.Select(b => b.BussLineId).Distinct().ToList();

                // If no valid branch is linked to that line, the call throws and the transaction
                // is abandoned, so nothing is returned.
                if (bussinessLineList == null || bussinessLineList.Count == 0)
                {
                    throw new CaltaRo1Exception("请检查餐饮业务线授权");
                }
                var bussinessLineIdList = connection.GetEntitiesByIds<BusinessLineEntity>(bussinessLineList).ToList();
                // Narrowed to the lines that exist as BusinessLineEntity rows, so later lookups
                // skip ids without a record.
                bussinessLineList = bussinessLineIdList.Select(x => x.Id).Distinct().ToList();
                var bussinessLineGFromRel = branchBusinessLineRelList.AsGroupMap(o => o.CustMdpId)
                    .ToDictionary(gm => gm.Key, gm => bussinessLineIdList.Where(b => gm.Value.Any(v => v.BussLineId == b.Id)));

                #region 门店客户渠道类型
                var customerChannelTypes = connection.GetCustomerChannelTypeBranchRelModel(appScaffold, bussLineIds: bussinessLineList);
                var customerChannelTypeIdList = customerChannelTypes.Select(x => x.CustomerChannelTypeId).Distinct().ToList();
                var customerChannelTypeList = connection.GetEntitiesByIds<CustomerChannelTypeEntity>(customerChannelTypeIdList).ToList();
                // Narrowed the same way, so types are read only for channel types that exist.
                customerChannelTypeIdList = customerChannelTypeList.Select(x => x.Id).Distinct().ToList();
                var customerChannelTypeListGFromRel = customerChannelTypes.AsGroupMap(o => o.BussLineId)
                    .ToDictionary(gm => gm.Key, gm => customerChannelTypeList.Where(c => gm.Value.Any(v => v.CustomerChannelTypeId == c.Id)));
                #endregion

                var customerTypeChannelTypeRelList = connection.GetEntities<CustomerTypeChannelTypeRelEntity, long>(customerChannelTypeIdList, (query, ids) => query, true);
                var customerTypeIdList = customerTypeChannelTypeRelList.Select(o => o.CustomerTypeId).Distinct().ToList();
                // Only customer types whose CustomerTypeGroup is "1" are kept.
                var customerTypeList = connection.GetEntitiesByIds<CustomerTypeEntity>(customerTypeIdList).Where(r => r.CustomerTypeGroup == "1").ToList();
                // Narrowed ids mean small types, and through them tiny types, are read only for
                // group "1" customer types.
                customerTypeIdList = customerTypeList.Select(x => x.Id).Distinct().ToList();
                // A channel type whose relations point only to other groups gets an empty list
                // here, not a missing key.
                var customerTypeListGFromRel = customerTypeChannelTypeRelList.AsGroupMap(o => o.CustChannelTypeId)
                    .ToDictionary(gm => gm.Key, gm => customerTypeList.Where(t => gm.Value.Any(v => v.CustomerTypeId == t.Id)).ToList());

                var customerSmallTypeList = connection.GetEntities<CustomerSmallTypeEntity, long>(customerTypeIdList, (query, ids) => query);
                var customerSmallTypeListG = customerSmallTypeList.AsGroupMap(o => o.CustTypeId);

                // The small type ids select the tiny types grouped under them.
                var customerTinyTypeIds = customerSmallTypeList.Select(o => o.Id).Distinct().ToList();
                var tinyList = connection.GetEntities<CustomerTinyTypeEntity, long>(customerTinyTypeIds, (query, ids) => query);
                var customerTinyTypeListG = tinyList.AsGroupMap(o => o.CustSmallTypeId);

                // Must run before the projection below so BranchName carries the marker prefix.
                branchList.ForEach(branch =>
                {
                    if (branch.IsBefValid)
                    {
                        branch.Name = "[预禁用]" + branch.Name;
                    }
                });
                // At every level a key with no entries gives a null list rather than an empty one,
                // so consumers must check for null at each depth.
                list.AddRange(branchList.Select(env => new CustomerCompBranch
                {
                    BranchId = env.SrcMdpId,
                    BranchName = env.Name,
                    BranchCode = env.Code,
                    CustomerChannelTypeList = customerChannelTypeListGFromRel.ContainsKey(env.Id)
                         ? customerChannelTypeListGFromRel[env.Id].Select(o => new CustomerChannelTypeModel
                         {
                             CustChannelTypeName = o.Name,
                             CustChannelTypeId = o.Id,
                             CustomerTypeList = customerTypeListGFromRel.ContainsKey(o.Id)
                            ? customerTypeListGFromRel[o.Id].Select(j => new CustomerTypeModel
                            {
                                CustomerTypeName = j.Name,
                                CustomerTypeId = j.Id,
                                CustomerSmallTypeList = customerSmallTypeListG.ContainsKey(j.Id)
                                ? customerSmallTypeListG[j.Id].Select(jo => new CustomerSmallTypeModel
                                {
                                    CustomerSmallTypeName = jo.Name,
                                    CustomerSmallTypeId = jo.Id,
                                    CustomerTinyTypeList = customerTinyTypeListG.ContainsKey(jo.Id)
                                    ? customerTinyTypeListG[jo.Id].Select(tin => new CustomerTinyTypeModel
                                    {
                                        CustomerTinyTypeId = tin.Id,
                                        CustomerTinyTypeName = tin.Name
                                    }).ToList() : null
                                }).ToList() : null
                            }).ToList() : null
                         }).ToList() : null,

                }));

            });
            return list;
        }
    }
}

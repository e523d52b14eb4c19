/*
 * Builds, inside one database transaction, a list of valid branches, each carrying a nested
 * classification tree: business lines, customer channel types, customer types, small types and
 * tiny types. Each level is bulk-loaded by the ids of the level above and narrowed to the ids that
 * resolved to entities. It is then grouped into a dictionary keyed by parent id, so the final
 * projection only does lookups. Only the BusinessLineEnum.Fb line is kept, and the call throws
 * when no branch relation names it. Each branch gets the same tree twice, once as lookup DTOs and
 * once as the flatter Model lists.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 客户API应用服务层
    /// </summary>
    public partial class CustomerAppService
    {

        /// <summary>
        /// 加载客户公司归属门店等列表 （签到、签退）
        /// </summary>
        public async Task<CustomerCompBranchListDto> GetCompBranchListAsync()
        {
            // The result is filled inside the transaction callback and only returned after the
            // awaited transaction has finished.
            var list = new CustomerCompBranchListDto();
            await _dbContext.RunInTransactionAsync(connection =>
            {
                // Only branches flagged IsValid are loaded; those also flagged IsBefValid are kept
                // but renamed further down.
                var branchList = connection.Where<BranchEntity>(p => p.IsValid).ToList();
                if (branchList == null)
                    return;
                // Branches are joined to their relations by SrcMdpId, not Id. The grouping below
                // keys on the relation's CustMdpId, and BranchId in the output also comes from
                // SrcMdpId.
                var keys = branchList.Select(x => x.SrcMdpId).ToList();
                var branchBusinessLineRelList = connection.GetEntities<BranchBusinessLineRelEntity, long>(keys, (query, ids) => query, true);
                // Only relations to BusinessLineEnum.Fb survive, so after Distinct this list holds
                // at most that one id.
                var bussinessLineList = branchBusinessLineRelList
                    ?.Where(i => i.BussLineId == (long)BusinessLineEnum.Fb)?.Select(b => b.BussLineId).Distinct().ToList();

                // Without a single Fb relation no tree can be built, so the whole call fails with
                // this exception instead of returning branches without lines.
                if (bussinessLineList == null || bussinessLineList.Count == 0)
                {
                    throw new CaltaRo1Exception("请检查餐饮业务线授权");
                }
                var bussinessLineIdList = connection.GetEntitiesByIds<BusinessLineEntity>(bussinessLineList).ToList();
                // Reassigned to the ids that actually resolved to entities, so a relation pointing
                // at a missing business line drops out of every later query.
                bussinessLineList = bussinessLineIdList.Select(x => x.Id).Distinct().ToList();
                // Groups all relations per branch but keeps only the loaded lines. For example, a
                // branch with SrcMdpId 7 and relations to Fb and another line maps to just the Fb
                // entity, because only Fb was loaded.
                var bussinessLineGFromRel = branchBusinessLineRelList.AsGroupMap(o => o.CustMdpId)
                    .ToDictionary(gm => gm.Key, gm => bussinessLineIdList.Where(b => gm.Value.Any(v => v.BussLineId == b.Id)));

                #region 门店客户渠道类型
                // Channel-type relations are fetched only for the surviving business line ids;
                // appScaffold is passed through unchanged.
                var customerChannelTypes = connection.GetCustomerChannelTypeBranchRelModel(appScaffold, businessLineIdIds: bussinessLineList);
                var customerChannelTypeIdList = customerChannelTypes.Select(x => x.CustomerChannelTypeId).Distinct().ToList();
                var customerChannelTypeList = connection.GetEntitiesByIds<CustomerChannelTypeEntity>(customerChannelTypeIdList).ToList();
                // Same narrowing as for business lines: ids without an entity are dropped before
                // they drive the customer type query.
                customerChannelTypeIdList = customerChannelTypeList.Select(x => x.Id).Distinct().ToList();
                // Keyed by business line id, so every branch sharing a line sees the same channel
                // types; they are not filtered per branch.
                var customerChannelTypeListGFromRel = customerChannelTypes.AsGroupMap(o => o.BussLineId)
                    .ToDictionary(gm => gm.Key, gm => customerChannelTypeList.Where(c => gm.Value.Any(v => v.CustomerChannelTypeId == c.Id)));
                #endregion

                var customerTypeChannelTypeRelList = connection.GetEntities<CustomerTypeChannelTypeRelEntity, long>(customerChannelTypeIdList, (query, ids) => query, true);
                var customerTypeIdList = customerTypeChannelTypeRelList.Select(o => o.CustomerTypeId).Distinct().ToList();
                // Customer types are further restricted to CustomerTypeGroup "1". Relations to
                // other groups remain in the relation list but find no matching entity when
                // grouped below.
                var customerTypeList = connection.GetEntitiesByIds<CustomerTypeEntity>(customerTypeIdList).Where(r => r.CustomerTypeGroup == "1").ToList();
                customerTypeIdList = customerTypeList.Select(x => x.Id).Distinct().ToList();
                // Values here are materialized lists, unlike the lazy Where results in the two
                // dictionaries above, which are re-evaluated each time the projection reads them.
                var customerTypeListGFromRel = customerTypeChannelTypeRelList.AsGroupMap(o => o.CustChannelTypeId)
                    .ToDictionary(gm => gm.Key, gm => customerTypeList.Where(t => gm.Value.Any(v => v.CustomerTypeId == t.Id)).ToList());

                // Small types are fetched for the filtered customer type ids and grouped by
                // CustTypeId, their link to the parent type.
                var customerSmallTypeList = connection.GetEntities<CustomerSmallTypeEntity, long>(customerTypeIdList, (query, ids) => query);
                var customerSmallTypeListG = customerSmallTypeList.AsGroupMap(o => o.CustTypeId);

                // Tiny types hang off small type ids and are grouped by CustSmallTypeId.
                var customerTinyTypeIds = customerSmallTypeList.Select(o => o.Id).Distinct().ToList();
                var tinyList = connection.GetEntities<CustomerTinyTypeEntity, long>(customerTinyTypeIds, (query, ids) => query);
                var customerTinyTypeListG = tinyList.AsGroupMap(o => o.CustSmallTypeId);

                // This runs before the projection so that the prefixed name flows into both Name
                // and BranchName.
                branchList.ForEach(branch =>
                {
                    if (branch.IsBefValid)
                    {
                        branch.Name = "[预禁用]" + branch.Name;
                    }
                });
                // A missing group becomes an empty list for lines, channels and customer types in
                // BusinessLineInfos. It becomes null for small and tiny types there, and null at
                // every level of CustomerChannelTypeList. CustomerChannelTypeList merges the
                // channel types of all the branch's lines with SelectMany.
                list.AddRange(branchList.Select(env => new CustomerCompBranch
                {
                    // The add page reads the branch as a lookup (Id, Name, DistributorId) with
                    // its business lines, their channel types and customer types below them.
                    Id = env.Id,
                    Name = env.Name,
                    Code = env.Code,
                    IsValid = env.IsValid,
                    IsBefValid = env.IsBefValid,
                    DistributorId = env.DistributorId,
                    BusinessLineInfos = (bussinessLineGFromRel.TryGetValue(env.SrcMdpId, out var lines) ? lines : Enumerable.Empty<BusinessLineEntity>())
                        .Select(line => new BusinessLineLookUpDto
                        {
                            Id = line.Id,
                            Name = line.Name,
                            Code = line.Code,
                            IsValid = line.IsValid,
                            ChannelTypeInfos = (customerChannelTypeListGFromRel.TryGetValue(line.Id, out var channels) ? channels : Enumerable.Empty<CustomerChannelTypeEntity>())
                                .Select(channel => new CustomerChannelTypeLookUpDto
                                {
                                    Id = channel.Id,
                                    Name = channel.Name,
                                    Code = channel.Code,
                                    IsValid = channel.IsValid,
                                    CustomerTypeInfos = (customerTypeListGFromRel.TryGetValue(channel.Id, out var types) ? types : new List<CustomerTypeEntity>())
                                        .Select(type => new CustomerTypeLookUpDto
                                        {
                                            Id = type.Id,
                                            Name = type.Name,
                                            Code = type.Code,
                                            IsValid = type.IsValid,
                                            CustomerSmallTypeInfos = customerSmallTypeListG.ContainsKey(type.Id)
                                                ? customerSmallTypeListG[type.Id].Select(small => new CustomerChildTypeDto
                                                {
                                                    Id = small.Id,
                                                    Name = small.Name,
                                                    IsValid = small.IsValid,
                                                    CustomerTinyTypeInfo = customerTinyTypeListG.ContainsKey(small.Id)
                                                        ? customerTinyTypeListG[small.Id].Select(tiny => new CustomerChildTypeDto { Id = tiny.Id, Name = tiny.Name, IsValid = tiny.IsValid }).ToList()
                                                        : null
                                                }).ToList()
                                                : null
                                        }).ToList()
                                }).ToList()
                        }).ToList(),
                    BranchId = env.SrcMdpId,
                    BranchName = env.Name,
                    BranchCode = env.Code,
                    CustomerChannelTypeList = bussinessLineGFromRel.ContainsKey(env.SrcMdpId)
                         ? bussinessLineGFromRel[env.SrcMdpId].SelectMany(b => customerChannelTypeListGFromRel.TryGetValue(b.Id, out var lineChannels) ? lineChannels : Enumerable.Empty<CustomerChannelTypeEntity>()).Select(o => new CustomerChannelTypeModel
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
            // If the Fb check threw, control does not reach this line, since the exception
            // propagates out of the awaited transaction call.
            return list;
        }
    }
}

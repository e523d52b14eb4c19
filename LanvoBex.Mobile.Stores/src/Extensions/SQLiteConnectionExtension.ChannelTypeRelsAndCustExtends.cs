/*
 * Reads and deletes customer-related rows in a local SQLite store through extension methods on
 * SQLiteConnection. GetCustomerChannelTypeBranchRelModel loads valid customer channel types and
 * the chosen business lines. It then loads the branch relations and customer-type relations for
 * those lines and joins everything in memory into flat models. DeleteCustExtends clears child
 * tables keyed by a list of customer ids, with an extra pass over the Std extension tables for ids
 * above 2000000000.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Enums;
using LanvoBex.Mobile.Stores.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Common;

namespace LanvoBex.Mobile.Stores.Extensions
{
    public static partial class SQLiteConnectionExtension
    {


        /// <summary>
        /// 获取客户与渠道类型品线关联表
        /// </summary>
        /// <param name="businessLineIdIds">客户品线集合</param>
        public static List<CustomerChannelTypeBranchRelModel> GetCustomerChannelTypeBranchRelModel(this SQLiteConnection @this, IAppScaffold appScaffold, long? custMdpId = null, List<long> businessLineIdIds = null)
        {
            // The prefix filter is only applied when notLikeCode passes the IsNull check. It is
            // set to "DLA" only for distributor scaffolds whose CompanyId is not 2752; in every
            // other case it stays empty.
            String notLikeCode = "";
            if (appScaffold.BelongType == BelongTypeEnum.Distributor.GetIntValue() && appScaffold.CompanyId != 2752L)
            {
                notLikeCode = "DLA";

            }
            // Channel types are loaded in full, valid rows only, and matched in memory by the
            // later join.
            var allCustChannelTypes = @this.Where<CustomerChannelTypeEntity>(r => r.IsValid).ToList();
            List<BusinessLineEntity> businessLines;
            // With explicit ids, only the id list and the prefix filter apply; the IsValid filter
            // is used only in the branch that loads all business lines.
            if (businessLineIdIds?.Count > 0)
            {
                businessLines = @this.GetEntities(businessLineIdIds, (SQLite.TableQuery<BusinessLineEntity> query, List<long> para) =>
                {
                    query = query.Where(p => para.Contains(p.Id));
                    query = query.WhereIf(!notLikeCode.IsNull(), r => !r.Code.StartsWith(notLikeCode));
                    return query;
                }, true).ToList();
            }
            else
            {
                businessLines = @this.GetEntities<BusinessLineEntity>(query =>
                {
                    query = query.WhereIf(!notLikeCode.IsNull(), r => !r.Code.StartsWith(notLikeCode));
                    query = query.Where(r => r.IsValid);
                    return query;
                }).ToList();
            }
            var bussLinIdss = businessLines.Select(r => r.Id).ToList();
            // When custMdpId is null, WhereIf adds no customer filter, so branch relations for
            // every customer on these business lines are returned.
            var allcustBranchModels = @this.GetEntities(bussLinIdss, (SQLite.TableQuery<BranchBusinessLineRelEntity> query, List<long> para) =>
            {
                query = query.Where(o => para.Contains(o.BussLineId));
                query = query.WhereIf(custMdpId != null, p => p.CustMdpId == custMdpId.Value);
                return query;
            }).ToList();
            var allcustTypeRelModels = @this.GetEntities(bussLinIdss, (SQLite.TableQuery<CustomerTypeChannelTypeRelEntity> query, List<long> para) =>
            {
                return query.Where(o => para.Contains(o.BussLineId));
            }, true).ToList();

            // These are inner joins, so a row without a match at any step is dropped. Branch and
            // customer-type relations are paired by BussLineId. For example, 2 branch relations
            // and 3 type relations on one line give 6 rows before the channel-type filter.
            var list = allcustBranchModels.Join(allcustTypeRelModels,
                a => a.BussLineId,
                r => r.BussLineId,
                (a, r) => new { a, r })
                .Join(businessLines, a => a.r.BussLineId, b => b.Id, (a, b) => new { a, b })
                .Join(allCustChannelTypes, a => a.a.r.CustChannelTypeId, c => c.Id, (a, c) => new { a, c })
                .Where(a => a.a.b.Code != "BL001" || WorkableCodes.ChannelTypeCpCodes.Contains(a.c.Code))
                .Select(a => new CustomerChannelTypeBranchRelModel
                            {
                                MdpId = a.a.a.a.CustMdpId,
                                BussLineId = a.a.b.Id,
                                BussLineCode = a.a.b.Code,
                                BussLineName = a.a.b.Name,
                                CustomerChannelTypeId = a.c.Id,
                                CustomerChannelTypeName = a.c.Name,
                                CustomerChannelTypeCode = a.c.Code
                            }).ToList();
            return list;
        }
        /// <summary>
        /// 清除相关Ext
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="unChangeCustIds"></param>
        public static void DeleteCustExtends(this SQLiteConnection conn, List<Int64> unChangeCustIds)
        {
            // Dereferencing Count means a null list throws. An empty list skips every delete.
            if (unChangeCustIds.Count > 0)
            {
                //客户地址
                conn.BeachDelete<CustomerAddressEntity, long>(unChangeCustIds, nameof(CustomerAddressEntity.CustId));
                //客户消费者
                conn.BeachDelete<CustomerConsumerEntity, long>(unChangeCustIds, nameof(CustomerConsumerEntity.CustId));
                //客户联系人
                conn.BeachDelete<CustomerContactEntity, long>(unChangeCustIds, nameof(CustomerContactEntity.CustId));
                //客户雇员
                conn.BeachDelete<CustomerEmployeeRelEntity, long>(unChangeCustIds, nameof(CustomerEmployeeRelEntity.CustId));
                //客户分局关系
                conn.BeachDelete<CustomerDalviTorCustomerRelEntity, long>(unChangeCustIds, nameof(CustomerDalviTorCustomerRelEntity.ParentCustId));
                //客户照片
                conn.BeachDelete<CustomerPhotoEntity, long>(unChangeCustIds, nameof(CustomerPhotoEntity.CustId));
                //销售品线
                conn.BeachDelete<CustomerSaleProdLineEntity, long>(unChangeCustIds, nameof(CustomerSaleProdLineEntity.CustId));

                // Only ids above 2000000000 are passed to the Std tables; the deletes above use
                // the full list.
                var stdCustIds = unChangeCustIds.Where(r => r > 2000000000L).ToList();

                if (stdCustIds.Count > 0)
                {
                    //三方客户扩展
                    conn.BeachDelete<CustomerStdExtEntity, long>(stdCustIds, nameof(CustomerStdExtEntity.StdCustId));
                    //三方员工
                    var cusIds = conn.GetScalars<CustomerStdExtEntity, long>($"{nameof(CustomerStdExtEntity.StdCustId)} in ({string.Join(",", stdCustIds.Select(r => "?"))})", stdCustIds.Select(r => (object)r).ToList(), nameof(CustomerStdExtEntity.CustomerId));
                    // The CustomerId values read above, not the original ids, are the keys used
                    // for the Std employee and contact deletes.
                    conn.BeachDelete<CustomerStdExtEmpEntity, long>(cusIds, nameof(CustomerStdExtEmpEntity.CustId));

                    //三方联系人
                    conn.BeachDelete<CustomerStdContactEntity, long>(cusIds, nameof(CustomerStdContactEntity.CustId));
                }
            }
        }
    }
}

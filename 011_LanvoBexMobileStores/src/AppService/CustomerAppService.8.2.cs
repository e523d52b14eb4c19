using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using EzPinyin;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        public async Task<CustomerCompBranchListDto> GetCompBranchListAsync()
        {
            var dto = new CustomerCompBranchListDto();
            await _dbContext.RunInTransactionAsync(connection =>
            {
                // 经销商列表
                var ls = connection.Where<BranchEntity>(p => p.IsValid).ToList();
                // ToList never returns null, so in practice this check does not exit; an empty
                // list goes on to the business line check and throws.
                if (ls is null)
                {
                    return;
                }

                // 经销商客户关系
                var custMdpIds = ls.Select(x => x.SrcMdpId).ToList();
                var brbrl = connection.GetEntities<BranchBusinessLineRelEntity, long>(custMdpIds,
                    (query, para) => query.Where(r => para.Contains(r.CustMdpId)),
                    true);
                //餐饮sys_business_line_id=100000042
               
                var bussinessLineIds = brbrl?.Where(i=>i.BussLineId==100000042).Select(b => b.BussLineId).Distinct().ToList();
                if (bussinessLineIds is null || bussinessLineIds.Count == 0)
                {
                    throw new CaltaRo1Exception("请检查餐饮业务线授权");
                }

                // 第二步-查询业务线列表
                this.bussinessLineList = connection.GetEntitiesByIds<BusinessLineEntity>(bussinessLineIds);
                // The ids are reloaded from the entities actually found, so the later steps only
                // use business lines present locally.
                bussinessLineIds = this.bussinessLineList.Select(x => x.Id).Distinct().ToList();
                // The per-branch business line map is built from every relation row, not only the
                // catering ones.
                this.bussinessLineGFromRel = brbrl.AsGroupMap(o => o.CustMdpId).ToDictionary(gm => gm.Key, gm => ToBusinessLines(gm));
         

                // 第三步-查询客户渠道分类
                var custChannelTypeRels = connection.GetCustomerChannelTypeBranchRelModel(appScaffold, null, bussinessLineIds);
                var custChannelTypeIds = custChannelTypeRels.Select(x => x.CustomerChannelTypeId).Distinct().ToList();
                this.customerChannelTypeList = connection.GetEntitiesByIds<CustomerChannelTypeEntity>(custChannelTypeIds);
                // The channel type ids are narrowed to existing entities before they are used to
                // fetch the customer type relations.
                custChannelTypeIds = this.customerChannelTypeList.Select(x => x.Id).Distinct().ToList();
                this.customerChannelTypeListGFromRel = custChannelTypeRels.AsGroupMap(o => o.BussLineId).ToDictionary(gm => gm.Key, gm => ToCustomerChannelTypes(gm));

                //渠道类型客户类型关系表
                var custTypeChannelTypeRels = connection.GetEntities<CustomerTypeChannelTypeRelEntity, long>(custChannelTypeIds, (query, para) => { return query.Where(r => para.Contains(r.CustChannelTypeId)); }, true);
                var custTypeIds = custTypeChannelTypeRels.Select(o => o.CustomerTypeId).Distinct().ToList();
                this.customerTypeList = connection.GetEntitiesByIds<CustomerTypeEntity>(custTypeIds);
                // The same narrowing is done here, so small types are only fetched for customer
                // types that exist.
                custTypeIds = this.customerTypeList.Select(x => x.Id).Distinct().ToList();
                this.customerTypeListGFromRel = custTypeChannelTypeRels.AsGroupMap(o => o.CustChannelTypeId).ToDictionary(gm => gm.Key, gm => ToCustomerTypes(gm));
                var customerSmallTypes = connection.GetEntities<CustomerSmallTypeEntity, long>(custTypeIds, (query, para) => { return query.Where(r => para.Contains(r.CustTypeId)); });
                this.customerSmallTypeListG = customerSmallTypes.AsGroupMap(o => o.CustTypeId);
                var custSmallTypeIds = customerSmallTypes.Select(x => x.Id).Distinct().ToList();

                this.customerTinyTypeListG = connection.GetEntities<CustomerTinyTypeEntity, long>(custSmallTypeIds, (query, para) => { return query.Where(r => para.Contains(r.CustSmallTypeId)); }).AsGroupMap(o => o.CustSmallTypeId);

                // 第四步-添加预禁用标识
                ls.ForEach(branch => { if (branch.IsBefValid) { branch.Name = "[预禁用]" + branch.Name; } });
                // 第五步-转换回传类型
                dto.AddRange(ls.Select(covert));
            });

            return dto;
        }

        /// <summary>
        /// 价格设置-无客户类型的客户，可用
        /// </summary>
        /// <param name="distributorId"></param>
        public async Task<List<PriceSetDto>> GetPriceSetAsync(long distributorId)
        {
            List<PriceSetDto> result = null;

            await this._dbContext.RunInTransactionAsync(conn =>
            {
                result = conn.Query<PriceSetEntity>(@"
                    select price_set.* 
                    from price_set
                    where price_set.IsValid = 1
                      and price_set.Id not in (select rel.PriceSetId
                                                 from price_set_cust_type_rel as rel
                                                where rel.PriceSetId = price_set.Id)
                      and price_set.DistributorId = ?
                    ", distributorId).Select(o => new PriceSetDto
                {
                    IsValid = o.IsValid,
                    Id = o.Id,
                    Name = o.Name
                })
                    .ToList();
            });

            return result;
        }

        public async Task<List<ChainStoreDto>?> QueryChainStoreListAsync(ChainStoreQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default!)
        {
            // The name or code filter is applied only when NameOrCode is not blank, and it matches
            // a substring of either field.
            var result = await this._chainSystemService.GetEntitySetAsync(q => q.Where(o => o.IsValid == condition.IsValid)
                .WhereIf(!string.IsNullOrWhiteSpace(condition.NameOrCode), o => o.Code.Contains(condition.NameOrCode!) || o.Name.Contains(condition.NameOrCode!)),
                new PageQuery
                {
                    PageIndex = pageParams.PageNum,
                    PageSize = pageParams.PageSize
                });

            // This returns null when the service returns no result or no entities.
            return result?.Entities?.Select(o => new ChainStoreDto
            {
                IsValid = o.IsValid,
                Id = o.Id,
                Name = o.Name,
                Code = o.Code
            }).ToList();
        }

        public Task<int> GetCountAsync()
        {
            return this._customerService.GetAllCountAsync();
        }

        /// <summary>
        /// 清除客户本地数据
        /// </summary>
        public async Task ClearAsync()
        {
            // Clearing is refused while any customer row has a state other than Unchanged, so
            // local edits that are not yet submitted are not deleted.
            if (await this._dbContext.Table<CustomerEntity>().CountAsync(t => t.State != EntityState.Unchanged) > 0)
            {
                throw new InvalidOperationException("请先提交数据");
            }

            await this._dbContext.RunInTransactionAsync(conn =>
            {
                // All six tables are emptied in one transaction, so a failure leaves every table
                // as it was.
                conn.DeleteAll<CustomerEntity>(true);
                conn.DeleteAll<CustomerCpDetailEntity>(true);
                conn.DeleteAll<CustomerFbDetailEntity>(true);
                conn.DeleteAll<VisitPlanScheduleEntity>(true);  //拜访计划
                conn.DeleteAll<CustomerSaleProdLineEntity>(true);  //客户可销售的产品线
                conn.DeleteAll<ZalnotixCustomerRelEntity>(true); // e特通版本客户关系表
            });
        }

        /// <summary>
        /// 检测客户是否已下载
        /// </summary>
        public async Task<bool> DetectIsDownloadedAsync(long id, long businessLineId)
        {
            return businessLineId switch
            {
                100000041L => await this._dbContext.Table<CustomerCpDetailEntity>().CountAsync(t => t.Id == id) > 0,
                100000042L => await this._dbContext.Table<CustomerFbDetailEntity>().CountAsync(t => t.Id == id) > 0,
                _ => false,
            };
        }

        /// <summary>
        /// 昨日签退
        /// </summary>
        /// <param name="callback">回调函数</param>
        public async void SignOutVisitOfLastDay(Action? callback)
        {
            // The cutoff is today's midnight, so visits signed in at any time today are never
            // closed here.
            var date = DateTime.Today;
            try
            {
                await this._dbContext.RunInTransactionAsync(conn =>
                {
                    // Open visits are those signed in before today whose sign-out time is earlier
                    // than the sign-in time; visits in the NotComplete upload state are left out.
                    var v = conn.GetEntities<VisitEntity>(query => query.Where(t => t.SignInTime < date && t.SignOutTime < t.SignInTime && t.UploadState != UploadedState.NotComplete));
                    if (v.Count > 0)
                    {
                        var visitTimelines = new List<CustomerTimelineEntity>();
                        foreach (var x in v)
                        {
                            x.State = EntityState.Added;
                            // An already uploaded visit is moved back to NotComplete and marked
                            // Added so the auto sign-out is sent again; other upload states are
                            // kept.
                            x.UploadState = x.UploadState == UploadedState.Uploaded ? UploadedState.NotComplete : x.UploadState;
                            x.SignOutTime = DateTime.Now;
                            x.SignOutRemark = "APP自动签退";
                            var now = DateTime.Now;
                            var visitTimeline = new CustomerTimelineEntity
                            {
                                ActionName = "结束拜访",
                                ActionTime = x.SignOutTime,
                                BelongType = appScaffold.BelongType,
                                CreateTime = now,
                                CustId = x.CustId,
                                EmployeeId = appScaffold.EmpId,
                                EmployeeName = appScaffold.EmpName,
                                IsValid = true,
                                ModifyTime = now,
                                Status = 0,
                                UserName = appScaffold.UserName
                            };

                            visitTimelines.Add(visitTimeline);
                        }

                        var custIds = v.Select(s => s.CustId).Distinct().ToList();
                        // Only customers still flagged HasVisit are loaded, so customers whose
                        // flag is already cleared are not rewritten.
                        var customers = conn.Table<CustomerEntity>().Where(t => custIds.Contains(t.Id) && t.HasVisit == true).ToList();
                        foreach (var customer in customers)
                        {
                            customer.HasVisit = false;
                        }

                        // The timeline rows, the visits and the customers are written in one
                        // transaction, so either all of them are saved or none are.
                        conn.InsertAll(visitTimelines, false);
                        conn.UpdateAll(v, false);
                        conn.UpdateAll(customers, false);
                    }

                    // 终端额外产品
                    conn.ProcessExtProline();
                });
            }
            catch
            {
            }

            callback?.Invoke();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Logging;
using SQLite;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// Offline application service for a retail outlet's sales standards; it builds its own domain
    /// services over the shared context so their work can join the same connection and transaction.
    /// </summary>
    public class SaleStandardAppService
    {
        private readonly DbContextBase dbContext;
        private readonly SaleStandardService saleStandardService;
        private readonly SaleStandardInfoService saleStandardInfoService;
        private readonly CustomerTimelineService customerTimelineService;

        public SaleStandardAppService(DbContextBase context)
        {
            dbContext = context;
            saleStandardService = new SaleStandardService(dbContext);
            saleStandardInfoService = new SaleStandardInfoService(dbContext);
            customerTimelineService = new CustomerTimelineService(dbContext);
        }

        /// <summary>
        /// 获取终端下绑定的销售标准数量
        /// </summary>
        /// <param name="standardCustomerId"></param>
        /// <returns></returns>
        public async Task<int> GetSaleStandardCountAsync(long standardCustomerId)
        {
            return await saleStandardService.CountAsync(query =>
                query.Where(entity => entity.StdCustId == standardCustomerId && entity.IsValid));
        }

        /// <summary>
        /// 验证销售标准提交权限
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="signKey"></param>
        /// <returns></returns>
        public async Task<bool> AuthSaleStandardSubmitAsync(long custId, string signKey)
        {
            var result = false;

            var count = await GetSaleStandardCountAsync(custId);

            // With no valid standard bound to the customer, result stays false and the visit
            // lookup is skipped.
            if (count > 0)
            {
                await dbContext.RunInTransactionAsync(conn =>
                {
                    // 拜访记录
                    var visit = conn.GetEntity<VisitEntity>(r => r.SignInKey == signKey);
                    // No visit for this sign-in key means there is no visit window to check, so
                    // submission is allowed.
                    if (visit == null)
                    {
                        result = true; // 如果没有找到拜访记录，则直接可进行相关操作
                        return;
                    }

                    // 查询当前拜访，此客户是否已经填写过销售标准
                    var saleStandardCount = conn.Count<CustomerTimelineEntity>(query =>
                    {
                        // Entries after sign-in up to now count as this visit; an entry stamped
                        // exactly at sign-in time falls outside because the lower bound is strict.
                        var endTime = DateTime.Now; // 签出时间不确定，使用当前时间
                        query = query.Where(r => r.ActionName == "销售标准");
                        query = query.Where(r => r.ActionTime > visit.SignInTime);        // 开始时间为签入时间
                        query = query.Where(r => r.ActionTime <= endTime);                // 结束时间为当前时间
                        query = query.Where(r => r.CustId == custId);                     // 客户ID 
                        return query;
                    });

                    // Submission is allowed only while no sales standard timeline entry exists for
                    // this customer in the current visit.
                    result = saleStandardCount == 0;
                });
            }

            return result;
        }

        /// <summary>
        /// 获取终端销售标准
        /// </summary>
        /// <param name="standardCustomerId">销售标准客户ID</param>
        /// <returns>销售标准列表</returns>
        public async Task<List<SaleStandardListDto>> GetSaleStandardListAsync(long standardCustomerId)
        {
            var entities = await saleStandardService.GetEntitiesAsync(query =>
                query.Where(entity => entity.StdCustId == standardCustomerId && entity.IsValid));
            return entities.Select(r => new SaleStandardListDto()
            {
                Id = r.Id,
                Name = r.SaleStandardName,
                LastCheckTime = r.LastCheckTime
            }).ToList();
        }

        /// <summary>
        /// 根据销售标准ID获取销售标准详细内容
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<SaleStandardDto> GetSaleStandardAsync(long id)
        {
            var result = new SaleStandardDto();

            await dbContext.RunInTransactionAsync(conn =>
            {
                // The lookup is by local row Id, but the detail tables below join on
                // SaleStandardId.
                var saleStandard = conn.GetEntity<SaleStandardEntity>(id);

                var exhibitionEntities = conn.Where<SaleStandardExhibitionEntity>(r => r.SaleStandardId == saleStandard.SaleStandardId).ToList();
                var merchandisingEntities = conn.Where<SaleStandardMerchandisingEntity>(r => r.SaleStandardId == saleStandard.SaleStandardId).ToList();
                var shelfEntities = conn.Where<SaleStandardShelfEntity>(r => r.SaleStandardId == saleStandard.SaleStandardId).ToList();
                var skuEntities = conn.Where<SaleStandardSkuEntity>(r => r.SaleStandardId == saleStandard.SaleStandardId).ToList();

                // The four detail kinds share a base type so they can be grouped by product line
                // together.
                var allEntities = new List<SaleStandardBaseEntity>();

                allEntities.AddRange(exhibitionEntities);
                allEntities.AddRange(merchandisingEntities);
                allEntities.AddRange(shelfEntities);
                allEntities.AddRange(skuEntities);

                result = new SaleStandardDto()
                {
                    Id = saleStandard.Id,
                    SaleStandardId = saleStandard.SaleStandardId,
                    Name = saleStandard.SaleStandardName,
                    CustChannelTypeId = saleStandard.CustChannelTypeId,
                    OrgId = saleStandard.OrgId,
                    SaleStandardProductLines = allEntities.Select(r => r.ToDto()).Where(t => t.ProdLineId > 0)
                        .GroupBy(r => new
                        {
                            r.ProdLineId,
                            r.ProdLineName,
                            r.ProdLineCode
                        }).Select(r => new SaleStandardProductLine()
                        {
                            Id = r.Key.ProdLineId,
                            Name = r.Key.ProdLineName,
                            Code = r.Key.ProdLineCode,
                            ExhibitionDtos = r.OfType<SaleStandardDetailExhibitionDto>().ToList(),
                            DetailSkuDtos = r.OfType<SaleStandardDetailSkuDto>().ToList(),
                            MerchandisingDtos = r.OfType<SaleStandardDetailMerchandisingDto>().ToList(),
                            SaleskuDtos = r.OfType<SaleStandardDetailSaleskuDto>().ToList(),
                            ShelfDtos = r.OfType<SaleStandardDetailShelfDto>().ToList()
                        }).OrderByDescending(r => ProdLineSort(r.Id, r.Name, r.Code)).ThenBy(r => r.Name).ToList()
                };
            });

            return result;
        }

        /// <summary>
        /// 产品线排序，按照油、米、面、挂面、调味、酱、醋排序
        /// </summary>
        /// <param name="prodLineId"></param>
        /// <param name="prodLineName"></param>
        /// <param name="prodLineCode"></param>
        /// <returns></returns>
        private int ProdLineSort(long prodLineId, string prodLineName, string prodLineCode)
        {
            // Lines matching no keyword keep -1, below every matched rank.
            var result = -1;
            var dics = new Dictionary<string, int>
            {
                {"调味", 5},
                {"挂面", 4},
                {"醋", 7},
                {"酱", 6},
                {"面", 3},
                {"油", 1},
                {"米", 2}
            };

            // The first matching key wins, in the dictionary's enumeration order, so a name
            // containing several keywords takes whichever is met first, not the best fit. A null
            // name throws here.
            foreach (var dic in dics)
            {
                if (prodLineName.Contains(dic.Key))
                {
                    // Rank is the count minus the weight: oil (1) gives 7 - 1 = 6 and vinegar (7)
                    // gives 0, so descending order follows the weights.
                    result = dics.Count - dic.Value;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 保存销售标准数据
        /// </summary>
        /// <param name="commitDto">保存数据</param>
        /// <param name="isDraft">草稿状态</param>
        /// <returns></returns>
        public async Task<bool> SaveFillInfoAsync(SaleStandardCommitDto commitDto, bool isDraft)
        {
            Logger.Info("保存销售标准：{StandardId},{MMPKey},{SignInKey}, 草稿：{IsDraft}",
                commitDto.StandardId,
                commitDto.MMPKey,
                commitDto.SigninKey,
                isDraft);

            await dbContext.RunInTransactionAsync(conn =>
            {
                // 如果要保存的为草稿状态，而且已经存在相同的已提交数据，则忽略
                if (isDraft)
                {
                    // A draft is dropped when a final result already exists for the same standard,
                    // MMPKey and customers, so it never shadows the submitted data.
                    var alreadyExists = conn.Count<SaleStandardInfoEntity>(query =>
                    {
                        query = query.Where(r =>
                            r.IsDraft == false && r.StandardId == commitDto.StandardId &&
                            r.MMPKey == commitDto.MMPKey && r.StandardCustomerId == commitDto.StandardCustomerId &&
                            r.TerminalCustomerId == commitDto.TerminalCustomerId);
                        return query;
                    });

                    if (alreadyExists > 0)
                    {
                        return;
                    }
                }

                // 查询已有的草稿信息
                var entity =
                    conn.GetEntity<SaleStandardInfoEntity>(query =>
                    {
                        // The draft lookup does not filter on MMPKey, so one draft per standard
                        // and customer pair is reused across MMPKeys.
                        query = query.Where(r =>
                            r.IsDraft == true && r.StandardId == commitDto.StandardId &&
                            r.StandardCustomerId == commitDto.StandardCustomerId &&
                            r.TerminalCustomerId == commitDto.TerminalCustomerId);
                        return query;
                    });

                // This uses the primary-key lookup, while the timeline step below matches on
                // SaleStandardId; the two lookups can return different rows.
                var standard = conn.GetEntity<SaleStandardEntity>(commitDto.StandardId);

                if (entity != null)
                {
                    entity.CheckTime = commitDto.CheckTime;
                    entity.NetworkAccess = commitDto.NetworkAccess;
                    entity.TerminalCustomerId = commitDto.TerminalCustomerId; // 销售标准绑定的终端客户
                    entity.StandardCustomerId = commitDto.StandardCustomerId;
                    entity.CustomerName = commitDto.CustomerName;
                    entity.StandardId = commitDto.StandardId;
                    entity.Exhibitions = commitDto.Exhibitions;
                    entity.FixedQuestionAnswer = commitDto.FixedQuestionAnswer;
                    // Saving with isDraft false turns the existing draft into the final record
                    // instead of adding a second row.
                    entity.IsDraft = isDraft;
                    entity.SigninKey = commitDto.SigninKey;
                    entity.Merchandisings = commitDto.Merchandisings;
                    entity.MMPKey = commitDto.MMPKey;
                    entity.MMPKeySNO = commitDto.MMPKeySNO;
                    entity.Saleskus = commitDto.Saleskus;
                    entity.Shelfs = commitDto.Shelfs;
                    entity.SkuDetails = commitDto.SkuDetails;
                    entity.SaleStandardCode = standard?.SaleStandardCode;

                    conn.Update(entity, false);
                }
                else
                {
                    entity = new SaleStandardInfoEntity()
                    {
                        CheckTime = commitDto.CheckTime,
                        NetworkAccess = commitDto.NetworkAccess,
                        TerminalCustomerId = commitDto.TerminalCustomerId, // 销售标准绑定的终端客户
                        StandardCustomerId = commitDto.StandardCustomerId,
                        CustomerName = commitDto.CustomerName,
                        StandardId = commitDto.StandardId,
                        Exhibitions = commitDto.Exhibitions,
                        FixedQuestionAnswer = commitDto.FixedQuestionAnswer,
                        IsDraft = isDraft,
                        SigninKey = commitDto.SigninKey,
                        Merchandisings = commitDto.Merchandisings,
                        MMPKey = commitDto.MMPKey,
                        MMPKeySNO = commitDto.MMPKeySNO,
                        Saleskus = commitDto.Saleskus,
                        Shelfs = commitDto.Shelfs,
                        SkuDetails = commitDto.SkuDetails,
                        SaleStandardCode = standard?.SaleStandardCode
                    };

                    conn.Create(entity, true);
                }

                if (!isDraft)
                {
                    var saleStandard = conn.GetEntity<SaleStandardEntity>(r => r.SaleStandardId == commitDto.StandardId);
                    // The info row is already written when this returns, so a final save without a
                    // matching standard keeps its record but gets no timeline entry.
                    if (saleStandard == null)
                    {
                        Logger.Error("没有找到销售标准{Id}", commitDto.StandardId);
                        return;
                    }

                    var custName = saleStandard.SaleStandardName;

                    // 创建客户动态
                    customerTimelineService.CreateTimeline(conn, new CustomerTimelineCreateDto()
                    {
                        ActionName = "销售标准",
                        ActionTime = commitDto.CheckTime,
                        CustId = commitDto.TerminalCustomerId == 0 ? commitDto.StandardCustomerId : commitDto.TerminalCustomerId,
                        BillNo = commitDto.MMPKey,
                        ActionTitle = custName,
                    });
                }
            });

            // Every path, including a skipped draft or a missing standard, returns true.
            return true;
        }

        /// <summary>
        /// 获取销售标准草稿数据
        /// </summary>
        /// <param name="id">销售标准ID</param>
        /// <param name="standardCustomerId">销售标准客户ID</param>
        /// <param name="terminalCustomerId">终端客户ID</param>
        /// <returns>销售标准草稿</returns>
        public async Task<SaleStandardCommitDto> GetDraftDataAsync(long id, long standardCustomerId,
            long terminalCustomerId)
        {
            // Only draft rows are returned; a final result gives null just like no data.
            var saleStandardInfo = await saleStandardInfoService.GetEntityAsync(query =>
            {
                query = query.Where(r =>
                    r.IsDraft && r.StandardId == id && r.StandardCustomerId == standardCustomerId &&
                    r.TerminalCustomerId == terminalCustomerId);
                return query;
            });

            if (saleStandardInfo == null)
            {
                return null;
            }

            return new SaleStandardCommitDto()
            {
                CheckTime = saleStandardInfo.CheckTime,
                Exhibitions = saleStandardInfo.Exhibitions,
                TerminalCustomerId = terminalCustomerId,
                StandardId = saleStandardInfo.StandardId,
                FixedQuestionAnswer = saleStandardInfo.FixedQuestionAnswer,
                Merchandisings = saleStandardInfo.Merchandisings,
                CustomerName = saleStandardInfo.CustomerName,
                MMPKey = saleStandardInfo.MMPKey,
                MMPKeySNO = saleStandardInfo.MMPKeySNO,
                Saleskus = saleStandardInfo.Saleskus,
                Shelfs = saleStandardInfo.Shelfs,
                StandardCustomerId = saleStandardInfo.StandardCustomerId,
                SkuDetails = saleStandardInfo.SkuDetails,
                SigninKey = saleStandardInfo.SigninKey,
                NetworkAccess = saleStandardInfo.NetworkAccess
            };
        }
    }
}

/*
 * Serves the sale-standard feature from the local database. It counts and lists valid standards
 * for a standard customer, assembles one standard with its detail rows grouped by product line,
 * and saves or reads back filled-in results as drafts or final submissions. All members share the
 * DbContextBase given to the constructor, from which three service objects are built. Multi-step
 * reads and writes run inside RunInTransactionAsync callbacks using the connection passed in. A
 * final save also writes a customer timeline entry with action name "销售标准", which
 * AuthSaleStandardSubmitAsync later looks for to decide whether a new submission is allowed.
 */
using FluentValidation.Validators;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Request.SaleStandards;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SaleStandardAppService
    {
        /// <summary>
        /// Shared by every method here, both directly for transactions and through the three
        /// services built on it in the constructor.
        /// </summary>
        private readonly DbContextBase dbContext;
        private readonly SaleStandardService saleStandardService;
        private readonly SaleStandardInfoService saleStandardInfoService;
        private readonly CustomerTimelineService customerTimelineService;

        /// <summary>
        /// The services are created here on the same context rather than passed in, so they all
        /// work against one database.
        /// </summary>
        public SaleStandardAppService(DbContextBase context)
        {
            dbContext = context;
            saleStandardService = new SaleStandardService(dbContext);
            saleStandardInfoService = new SaleStandardInfoService(dbContext);
            customerTimelineService = new CustomerTimelineService(dbContext);
        }

        /// <param name="standardCustomerId">标准客户ID</param>
        /// <returns></returns>
        public async Task<int> GetSaleStandardCountAsync(long standardCustomerId)
        {
            // Counts only rows that match the standard customer id and have IsValid set, which is
            // the same filter GetSaleStandardListAsync uses, so the count equals that list's
            // length.
            return await saleStandardService.CountAsync(query =>
            {
                query = query.Where(entity => entity.StdCustId == standardCustomerId && entity.IsValid);
                return query;
            });
        }

        /// <summary>
        /// 验证销售标准是否可以提交
        /// </summary>
        /// <param name="custId">客户Id</param>
        /// <param name="signKey">签入Key</param>
        /// <returns>true表示能提交，false表示不能提交</returns>
        public async Task<bool> AuthSaleStandardSubmitAsync(long custId, string signKey)
        {
            // Stays false when the customer has no valid standards, so a customer with nothing to
            // fill in cannot submit.
            bool result = false;

            // custId is passed on as the standard customer id for the count.
            int saleStandardCount = await GetSaleStandardCountAsync(custId);
            if (saleStandardCount > 0)
            {
                // The visit lookup and the timeline count run in one transaction so both read the
                // same state.
                await dbContext.RunInTransactionAsync((conn) =>
                {
                    // The visit for this sign-in supplies SignInTime, the lower bound of the
                    // window searched below.
                    var visit = conn.GetEntity<VisitEntity>(r => r.SignInKey == signKey);
                    if (visit == null)
                    {
                        //正常走到这里不存在此种情况
                        result = true;
                    }
                    else
                    {
                        // Counts this customer's "销售标准" timeline entries strictly after sign-in
                        // and up to now. With sign-in at 9:00, an entry at 9:30 gives a count of
                        // 1, while an entry stamped exactly 9:00 is not counted.
                        int count = conn.Count<CustomerTimelineEntity>(query =>
                        {
                            query = query.Where(r => r.ActionName == "销售标准");
                            var endTime = DateTime.Now;
                            query = query.Where(r => r.ActionTime > visit.SignInTime && r.ActionTime <= endTime);
                            query = query.Where(r => r.CustId == custId);
                            return query;
                        });
                        // Submission is allowed only when no sale-standard entry was recorded
                        // during the current visit.
                        result = (count == 0);
                    }
                });
            }

            return result;
        }

        /// <summary>
        /// 获取销售标准列表
        /// </summary>
        /// <param name="standardCustomerId">标准客户Id</param>
        /// <returns></returns>
        public async Task<List<SaleStandardListDto>> GetSaleStandardListAsync(long standardCustomerId)
        {
            // 此处不需要网络请求，销售标准是依据签入时的数据来的，需要其他功能支持
            var saleStandardList = await saleStandardService.GetEntitiesAsync(query =>
            {
                // Invalid standards are left out, matching GetSaleStandardCountAsync.
                query = query.Where(entity => entity.StdCustId == standardCustomerId && entity.IsValid);
                return query;
            });
            // Only header fields are copied. Detail rows are loaded by GetSaleStandardAsync.
            return saleStandardList.Select(r => new SaleStandardListDto()
            {
                Id = r.Id,
                Name = r.SaleStandardName,
                LastCheckTime = r.LastCheckTime,
                SaleStandardId = r.SaleStandardId,
                CollectType = r.CollectType,
                StandardType = r.StandardType,
                Remark = r.Remark
            }).ToList();
        }

        /// <summary>
        /// 获取销售标准数据
        /// </summary>
        /// <param name="id">销售标准ID</param>
        /// <returns></returns>
        public async Task<SaleStandardDto> GetSaleStandardAsync(long id)
        {
            // The transaction callback replaces this value with the assembled DTO.
            var result = new SaleStandardDto();
            await dbContext.RunInTransactionAsync(conn =>
            {
                // Fetched by primary key Id. Its business SaleStandardId, not Id, is the key used
                // for the five detail tables below.
                var saleStandard = conn.GetEntity<SaleStandardEntity>(id);
                var saleStandardExhibitionList = conn.Where<SaleStandardExhibitionEntity>(r => r.SaleStandardId == saleStandard.SaleStandardId).ToList();
                var saleStandardMerchandisingList = conn.Where<SaleStandardMerchandisingEntity>(r => r.SaleStandardId == saleStandard.SaleStandardId).ToList();
                var saleStandardSaleskuList = conn.Where<SaleStandardSaleskuEntity>(r => r.SaleStandardId == saleStandard.SaleStandardId).ToList();
                var saleStandardShelfList = conn.Where<SaleStandardShelfEntity>(r => r.SaleStandardId == saleStandard.SaleStandardId).ToList();
                var saleStandardSkuList = conn.Where<SaleStandardSkuEntity>(r => r.SaleStandardId == saleStandard.SaleStandardId).ToList();
                // The five detail types are merged into one base-type list so they can be grouped
                // together. After ToDto, OfType splits each group back into its five typed lists.
                List<SaleStandardBaseEntity> entities = new List<SaleStandardBaseEntity>();
                entities.AddRange(saleStandardExhibitionList);
                entities.AddRange(saleStandardMerchandisingList);
                entities.AddRange(saleStandardSaleskuList);
                entities.AddRange(saleStandardShelfList);
                entities.AddRange(saleStandardSkuList);

                // Rows with ProdLineId of zero or less are dropped. Grouping uses the id, name and
                // code together, so one id seen with two different names gives two product lines.
                // Lines are ordered by ProdLineSort descending, then by name.
                result = new SaleStandardDto()
                {
                    Id = saleStandard.Id,
                    SaleStandardId = saleStandard.SaleStandardId,
                    Name = saleStandard.SaleStandardName,
                    StandardType = saleStandard.StandardType,
                    CollectType = saleStandard.CollectType,
                    CustChannelTypeId = saleStandard.CustChannelTypeId,
                    OrgId = saleStandard.OrgId,
                    SaleStandardProductLines = entities
                        .Select(r => r.ToDto())
                        .Where(t => t.ProdLineId > 0)
                        .GroupBy(r => new { r.ProdLineId, r.ProdLineName, r.ProdLineCode })
                        .Select(r => new SaleStandardProductLine()
                        {
                            Id = r.Key.ProdLineId,
                            Name = r.Key.ProdLineName,
                            Code = r.Key.ProdLineCode,
                            ExhibitionDtos = r.OfType<SaleStandardDetailExhibitionDto>().ToList(),
                            DetailSkuDtos = r.OfType<SaleStandardDetailSkuDto>().ToList(),
                            MerchandisingDtos = r.OfType<SaleStandardDetailMerchandisingDto>().ToList(),
                            SaleskuDtos = r.OfType<SaleStandardDetailSaleskuDto>().ToList(),
                            ShelfDtos = r.OfType<SaleStandardDetailShelfDto>().ToList(),
                        })
                        .OrderByDescending(r =>
                        {
                            // For example, a line named "食用油" scores 6 and is placed before "米粉"
                            // at 5. Any name matching no key scores -1 and goes last.
                            int sort = ProdLineSort(r.Id, r.Name, r.Code);
                            return sort;
                        })
                        .ThenBy(r => r.Name)
                        .ToList()
                };
            });
            return result;
        }

        /// <summary>
        /// Ranks a product line by the first dictionary key its name contains. Only prodLineName is
        /// read.
        /// </summary>
        private int ProdLineSort(long prodLineId, string prodLineName, string prodLineCode)
        {
            int sort = -1;
            // Lower values mean higher priority once subtracted from the count below. Note that
            // "挂面" also contains "面", so which of those two keys the loop meets first decides the
            // score.
            var dict = new Dictionary<string, int>()
            {
                { "调味", 5 },
                { "挂面", 4 },
                { "醋", 7 },
                { "酱", 6 },
                { "面", 3 },
                { "油", 1 },
                { "米", 2 }
            };

            foreach (var item in dict)
            {
                if (prodLineName.Contains(item.Key))
                {
                    // With 7 entries the scores are 油 6, 米 5, 面 4, 挂面 3, 调味 2, 酱 1 and 醋 0.
                    sort = dict.Count - item.Value;
                    break;
                }
            }

            return sort;
        }

        /// <summary>
        /// 保存销售标准数据
        /// </summary>
        /// <param name="commitDto">提交的数据</param>
        /// <param name="isDraft">是否是草稿，false表示直接提交数据</param>
        /// <returns></returns>
        public async Task<bool> SaveFillInfoAsync(SaleStandardCommitDto commitDto, bool isDraft)
        {
            // Logs the identifying keys and draft flag before any write.
            Logger.Info("保存销售标准：{StandardId},{MMPKey},{SignInKey}, 草稿：{IsDraft}", commitDto.StandardId, commitDto.MMPKey, commitDto.SigninKey, isDraft);

            await dbContext.RunInTransactionAsync(conn =>
            {
                // A draft must not overwrite a finished submission, so it first checks for a final
                // record with the same standard, MMPKey and both customer ids.
                if (isDraft)
                {
                    //如果是草稿，查询是否已经有完成提交的数据
                    int count = conn.Count<SaleStandardInfoEntity>(query =>
                    {
                        query = query.Where(r => !r.IsDraft && r.StandardId == commitDto.StandardId && r.MMPKey == commitDto.MMPKey && r.StandardCustomerId == commitDto.StandardCustomerId && r.TerminalCustomerId == commitDto.TerminalCustomerId);
                        return query;
                    });
                    if (count > 0)
                    {
                        // This leaves only the transaction callback. Nothing is written, yet the
                        // method still returns true.
                        return;
                    }
                }
                // The existing draft is matched on standard and both customer ids but not MMPKey.
                // A final save therefore turns that draft row into the final record by clearing
                // IsDraft, and with no draft a new row is created.
                var saleStandard = conn.GetEntity<SaleStandardInfoEntity>(query =>
                {
                    query = query.Where(r => r.IsDraft && r.StandardId == commitDto.StandardId && r.StandardCustomerId == commitDto.StandardCustomerId && r.TerminalCustomerId == commitDto.TerminalCustomerId);
                    return query;
                });
                // Looked up by business standard id only to copy its code. If no row is found, the code is
                // stored as null.
                var saleStandardEntity = conn.GetEntity<SaleStandardEntity>(r => r.SaleStandardId == commitDto.StandardId);

                if (saleStandard != null)
                {
                    saleStandard.CheckTime = commitDto.CheckTime;
                    saleStandard.NetworkAccess = commitDto.NetworkAccess;
                    saleStandard.TerminalCustomerId = commitDto.TerminalCustomerId;
                    saleStandard.StandardCustomerId = commitDto.StandardCustomerId;
                    saleStandard.CustomerName = commitDto.CustomerName;
                    saleStandard.StandardId = commitDto.StandardId;
                    saleStandard.Exhibitions = commitDto.Exhibitions;
                    saleStandard.FixedQuestionAnswer = commitDto.FixedQuestionAnswer;
                    saleStandard.IsDraft = isDraft;
                    saleStandard.SigninKey = commitDto.SigninKey;
                    saleStandard.Merchandisings = commitDto.Merchandisings;
                    saleStandard.MMPKey = commitDto.MMPKey;
                    saleStandard.MMPKeySNO = commitDto.MMPKeySNO;
                    saleStandard.Saleskus = commitDto.Saleskus;
                    saleStandard.Shelfs = commitDto.Shelfs;
                    saleStandard.SkuDetails = commitDto.SkuDetails;
                    saleStandard.SaleStandardCode = saleStandardEntity?.SaleStandardCode;
                    saleStandard.NormalFixedDetails = commitDto.ProdLineFixedAnswers;
                    saleStandard.OtherFixedDetails = commitDto.OtherFixedAnswer;
                    saleStandard.BreedsList = commitDto.Breeds;
                    // Every field is overwritten from commitDto, including the key fields used to
                    // find this row.
                    conn.Update<SaleStandardInfoEntity>(saleStandard, false);
                }
                else
                {
                    // Same field mapping as the update branch. Keep both in step when adding
                    // fields.
                    saleStandard = new SaleStandardInfoEntity()
                    {
                        CheckTime = commitDto.CheckTime,
                        NetworkAccess = commitDto.NetworkAccess,
                        TerminalCustomerId = commitDto.TerminalCustomerId,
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
                        SaleStandardCode = saleStandardEntity?.SaleStandardCode,
                        NormalFixedDetails = commitDto.ProdLineFixedAnswers,
                        OtherFixedDetails = commitDto.OtherFixedAnswer,
                        BreedsList = commitDto.Breeds
                    };
                    conn.Create<SaleStandardInfoEntity>(saleStandard, true);
                }
                // Only final submissions write a timeline entry. That entry is what
                // AuthSaleStandardSubmitAsync counts to block a second submission in the same
                // visit.
                if (!isDraft)
                {
                    //保存时间线
                    SaleStandardEntity saleStandardEntity1 = conn.GetEntity<SaleStandardEntity>(r => r.SaleStandardId == commitDto.StandardId);
                    // A missing standard only logs an error. The info record saved above is kept,
                    // and the method still returns true.
                    if (saleStandardEntity1 == null)
                    {
                        Logger.Error("没有找到销售标准{Id}", commitDto.StandardId);
                    }
                    else
                    {
                        var title = saleStandardEntity1.SaleStandardName;
                        // The entry is filed under the terminal customer, or under the standard
                        // customer when the terminal id is 0. For example, terminal 0 and standard
                        // 42 gives CustId 42. Its time is the check time rather than the current
                        // time.
                        customerTimelineService.CreateTimeline(conn, new CustomerTimelineCreateDto()
                        {
                            ActionName = "销售标准",
                            ActionTime = commitDto.CheckTime,
                            CustId = commitDto.TerminalCustomerId == 0 ? commitDto.StandardCustomerId : commitDto.TerminalCustomerId,
                            BillNo = commitDto.MMPKey,
                            ActionTitle = title
                        });
                    }
                }
            });
            // Returns true whenever the transaction completes, including the skipped-draft case.
            return true;
        }

        /// <summary>
        /// 查询草稿数据
        /// </summary>
        /// <param name="id">标准Id</param>
        /// <param name="standardCustomerId">标准客户Id</param>
        /// <param name="terminalCustomerId">终端客户Id</param>
        /// <param name="isDraft">是否为草稿查询</param>
        /// <returns></returns>
        public async Task<SaleStandardCommitDto> GetDraftDataAsync(long id, long standardCustomerId, long terminalCustomerId, bool isDraft = true)
        {
            // Takes a single row matching the draft flag and all three ids: a draft when isDraft
            // is true, a final record otherwise.
            var result = await saleStandardInfoService.GetEntityAsync(query =>
            {
                query = isDraft ? query.Where(r => r.IsDraft) : query.Where(r => !r.IsDraft);
                query = query.Where(r => r.StandardId == id && r.StandardCustomerId == standardCustomerId && r.TerminalCustomerId == terminalCustomerId);
                return query;
            });
            if (result == null)
                return null;
            // Maps the entity back to the commit shape used by SaveFillInfoAsync, reversing its
            // renames: NormalFixedDetails goes to ProdLineFixedAnswers, OtherFixedDetails to
            // OtherFixedAnswer and BreedsList to Breeds.
            return new SaleStandardCommitDto()
            {
                CheckTime = result.CheckTime,
                Exhibitions = result.Exhibitions,
                TerminalCustomerId = terminalCustomerId,
                StandardId = result.StandardId,
                FixedQuestionAnswer = result.FixedQuestionAnswer,
                Merchandisings = result.Merchandisings,
                CustomerName = result.CustomerName,
                MMPKey = result.MMPKey,
                MMPKeySNO = result.MMPKeySNO,
                Saleskus = result.Saleskus,
                Shelfs = result.Shelfs,
                StandardCustomerId = result.StandardCustomerId,
                SkuDetails = result.SkuDetails,
                SigninKey = result.SigninKey,
                NetworkAccess = result.NetworkAccess,
                ProdLineFixedAnswers = result.NormalFixedDetails,
                OtherFixedAnswer = result.OtherFixedDetails,
                Breeds = result.BreedsList,
            };
        }

        /// <summary>
        /// WhereIf adds each filter only when its condition holds. With dto null, the lifted
        /// comparisons evaluate false, so only the IsValid filter applies and the first valid
        /// standard is returned.
        /// </summary>
        public async Task<SaleStandardListDto> QuerySaleStandardAsync(SaleStandardQueryDto dto)
        {
            var entity = await saleStandardService.GetEntityAsync(query =>
            {
                query = query.Where(q => q.IsValid).WhereIf(dto?.StandardCustomerId > 0, q => q.StdCustId == dto.StandardCustomerId).WhereIf(dto?.CollectType != null, q => q.CollectType == dto.CollectType).WhereIf(dto?.StandardType != null, q => q.StandardType == dto.StandardType);
                return query;
            });
            return entity.ToDto();
        }

        public Task<SaleStandardCommitDto> QueryCommitDtoAsync(long salStandardId, long standardCustomerId, long terminalCustomerId)
        {
            // Reads the submitted record rather than the draft by passing isDraft as false.
            return GetDraftDataAsync(salStandardId, standardCustomerId, terminalCustomerId, false);
        }
    }
}

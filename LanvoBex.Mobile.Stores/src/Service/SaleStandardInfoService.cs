/*
 * Builds the list of display-standard submissions from SaleStandardInfo rows in the Added state.
 * It first loads the MerchandisingMaterial LOV values to map stored tag Names to Codes. It then
 * deletes duplicate drafts that share an MMPKey. Finally it maps each non-draft row to a
 * SaleStandardCommitDto, rewriting merchandising tags from Name to Code wherever a mapping exists.
 * SaleStandardId is the union key.
 */
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// SaleStandardInfoService
    /// </summary>
    public partial class SaleStandardInfoService : BaseService<long, SaleStandardInfoEntity>
    {
        /// <summary>
        /// Initialized once, so every read returns the same array instance.
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = { nameof(SaleStandardInfoEntity.SaleStandardId) };

        public SaleStandardInfoService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// 获取陈列标准详情
        /// </summary>
        /// <returns></returns>
        public async Task<List<SaleStandardCommitDto>> GetSaleStandardList()
        {
            // 因为原先基础资料上传使用服务端Code上传到Name的，服务端通过Name反查Code，若code为空会导致反查时报错
            // 后续更新为直接使用服务端Code上传，但APP当前已存储部分数据内容是Name，需要兼容类型并转换
            string lovTypeCode = "MerchandisingMaterial";
            // Name,Code
            var lovGroups = await DbContext.Table<LovValueEntity>()
                .Where(r => r.LovTypeCode == lovTypeCode && r.Name != null && r.Name != "")
                .ToListAsync();
            // Maps material Name to Code. Duplicate Names collapse in the grouping, and one Name
            // paired with several Codes maps to the first Code.
            var dicLovCode = lovGroups.GroupBy(r => r.Name).ToDictionary(r => r.Key, r => r.First().Code);
            // Rows fetched for EntityState.Added feed both the draft cleanup and the returned
            // list.
            var allSaleStandardInfoEntities = await GetStateEntitiesAsync(EntityState.Added);
            // 草稿数据按mmpKey查询是否有重复
            List<long> deleteIds = allSaleStandardInfoEntities.Where(r => r.IsDraft).GroupBy(r => r.MMPKey).Where(r => r.Count() > 1).SelectMany(r =>
              {
                  // Which draft survives depends on the order in which GetStateEntitiesAsync
                  // returned the rows, because the first row in each group is kept.
                  var lstIds = r.Select(b => b.Id).ToList();
                  // Every id in a duplicated draft group is deleted except the first, e.g. ids
                  // {0, 5, 7} delete 5 and 7.
                  lstIds.RemoveAt(0);
                  return lstIds;
              }
            ).ToList();
            // ToList never yields null, so this checks only that at least one duplicate was found.
            if (deleteIds?.Count > 0)
            {
                // The deletes run in one transaction. The deleted drafts remain in
                // allSaleStandardInfoEntities, but drafts are excluded from the result below
                // anyway.
                await DbContext.RunInTransactionAsync(conn =>
                {
                    conn.BeachDelete<SaleStandardInfoEntity, long>(deleteIds);
                });
            }
            // Draft rows are excluded. NormalFixedDetails, OtherFixedDetails and BreedsList feed
            // DTO properties with different names.
            return allSaleStandardInfoEntities.Where(r => !r.IsDraft).Select(r =>
            {
                SaleStandardCommitDto dto = new SaleStandardCommitDto()
                {
                    Id = r.Id,
                    ErrorMsg = r.ErrorMsg,
                    CheckTime = r.CheckTime,
                    Exhibitions = r.Exhibitions,
                    TerminalCustomerId = r.TerminalCustomerId,
                    StandardId = r.StandardId,
                    FixedQuestionAnswer = r.FixedQuestionAnswer,
                    Merchandisings = r.Merchandisings,
                    MMPKey = r.MMPKey,
                    MMPKeySNO = r.MMPKeySNO,
                    Saleskus = r.Saleskus,
                    Shelfs = r.Shelfs,
                    SigninKey = r.SigninKey,
                    StandardCustomerId = r.StandardCustomerId,
                    CustomerName = r.CustomerName,
                    SkuDetails = r.SkuDetails,
                    NetworkAccess = r.NetworkAccess,
                    ProdLineFixedAnswers = r.NormalFixedDetails,
                    OtherFixedAnswer = r.OtherFixedDetails,
                    Breeds = r.BreedsList,
                };
                // Null or empty Merchandisings skip the tag translation.
                if (dto.Merchandisings?.Count > 0)
                {
                    foreach (var m in dto.Merchandisings)
                    {
                        // SelectedTags is replaced with a new list. A tag found as a Name in
                        // dicLovCode becomes its Code, and any other tag, such as one already
                        // stored as a Code, passes through unchanged. A null list stays null.
                        m.SelectedTags = m.SelectedTags?.Select(x =>
                        {
                            if (dicLovCode.ContainsKey(x))
                                return dicLovCode[x];
                            else
                                return x;
                        }).ToList();
                    }
                }
                return dto;
            }).ToList();
        }
    }
}

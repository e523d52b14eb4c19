/*
 * Builds the list of sale standard records waiting to be committed. GetSaleStandardList maps
 * MerchandisingMaterial lov names to codes and reads every Added entity. Within one transaction,
 * it deletes all but the first draft of any MMPKey that has several drafts. It returns the
 * non-draft entities as SaleStandardCommitDto objects whose merchandising tag names are replaced
 * by codes.
 */
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 销售标准基本信息
    /// 每个 销售标准 只有一个基本信息，所以将销售标准的主键存储为基本信息的ID 便于查询管理
    /// </summary>
    public class SaleStandardInfoService : BaseService<long, SaleStandardInfoEntity>
    {
        protected override string[] UnionKeyPropertyNames => new string[] { "SaleStandardId" };


        public SaleStandardInfoService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// 获取销售标准列表数据
        /// </summary>
        /// <returns></returns>
        public async Task<List<SaleStandardCommitDto>> GetSaleStandardList()
        {
            var lovTypeCode = "MerchandisingMaterial";
            // Rows with a null or empty Name are excluded, so the dictionary below never receives
            // a null key, which ToDictionary would reject.
            var allLovValues = await DbContext.Table<LovValueEntity>().Where(r => r.LovTypeCode == lovTypeCode && r.Name != null && r.Name != "").ToListAsync();
            // Identical names collapse into one entry. One name with several codes maps to the
            // first code.
            var dicLovCode = allLovValues.GroupBy(r => r.Name).ToDictionary(r => r.Key, r => r.First().Code);
            //查询出所有新增数据
            var allSaleStandardInfoEntities = await GetStateEntitiesAsync(EntityState.Added);
            //拿出有重复数据的草稿列表
            var draftGroups = allSaleStandardInfoEntities.Where(r => r.IsDraft).GroupBy(r => r.MMPKey).Where(r => r.Count() > 1).ToList();
            // In each duplicate group the first id is kept and the rest are deleted. For example,
            // drafts 4, 8 and 11 under one MMPKey yield 8 and 11.
            var deleteIds = draftGroups.SelectMany(r =>
            {
                var ids = r.Select(a => a.Id).ToList();
                ids.RemoveAt(0);
                return ids;
            }).ToList();
            // The deleted drafts remain in the in-memory list but are never returned, because only
            // non-drafts are mapped below.
            if(deleteIds?.Count>0)
            {
                await DbContext.RunInTransactionAsync(conn => {
                    conn.BeachDelete<SaleStandardInfoEntity, long>(deleteIds, nameof(SaleStandardInfoEntity.Id));
                });
            }
            return allSaleStandardInfoEntities.Where(r => !r.IsDraft).Select(r =>
            {
                var dto = new SaleStandardCommitDto()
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
                };
                if (dto.Merchandisings?.Count > 0)
                {
                    foreach (var merchandising in dto.Merchandisings)
                    {
                        // A tag that matches a lov name is replaced by its code, and any other tag
                        // is kept. For example, if name A maps to code X, tags [A, B] become [X,
                        // B].
                        merchandising.SelectedTags = merchandising.SelectedTags?.Select(x => dicLovCode.ContainsKey(x) ? dicLovCode[x] : x).ToList();
                    }
                }
                return dto;
            }).ToList();
        }




    }
}

/*
 * Looks up the locally saved draft of a sale standard for one standard, standard customer and
 * terminal customer, and copies its stored fields into a commit DTO so an unfinished entry can be
 * reloaded. The lookup is a single filtered query through saleStandardInfoService, and the result
 * is null when no draft row matches.
 */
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
    public partial class SaleStandardAppService
    {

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
            var saleStandardInfo = await saleStandardInfoService.GetEntityAsync(query =>
            {
                // Only rows flagged as drafts match, and all three ids must agree, so a draft is
                // identified by the combination of standard, standard customer and terminal
                // customer.
                query = query.Where(r =>
                    r.IsDraft && r.StandardId == id && r.StandardCustomerId == standardCustomerId &&
                    r.TerminalCustomerId == terminalCustomerId);
                return query;
            });

            // With no draft the caller gets null rather than an empty DTO, so callers must check
            // before use.
            if (saleStandardInfo == null)
            {
                return null;
            }

            // TerminalCustomerId comes from the argument, which the filter above makes equal to
            // the stored value; every other field is taken straight from the stored row without
            // transformation.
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

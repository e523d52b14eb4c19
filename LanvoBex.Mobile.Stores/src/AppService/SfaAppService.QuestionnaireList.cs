/*
 * Builds the list of current questionnaires for a customer from the local SQLite store. If only
 * the terminal customer id is given, it first looks up the linked standard customer id and writes
 * it back into the caller's condition. If no terminal id is given, it gathers every terminal
 * linked to the standard customer. It then filters questionnaire-customer rows by customer, launch
 * type, validity and end date. Finally it merges them into one entry per questionnaire, ordered by
 * latest write date.
 */
using FluentValidation.Results;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Sfa;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Enums;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SfaAppService
    {
        #region 门店分组操作...
        #endregion
        /// <summary>
        /// 获取问卷列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private List<QuestionnaireViewDto> GetQuestionnaireList(SQLiteConnection conn, QuestionnaireQueryCondition condition, List<LaunchTypeEnum> launchTypes)
        {
            // StandardCustId becomes null when no customer row matches the terminal id.
            if (condition.StandardCustId == 0
                && condition.CustId > 0)
            {
                var terminal = conn.GetEntity<CustomerEntity>(r => r.Id == condition.CustId);
                condition.StandardCustId = terminal?.StdCustId;
            }

            // The list stays empty when a terminal id is given. For example, standard id 7 linked
            // to customers 11 and 12 gives [11, 12].
            var terminalCustIds = new List<long>();
            if (condition.CustId == 0)
                terminalCustIds = conn.Where<CustomerStdExtEntity>(r => r.StdCustId == condition.StandardCustId).ToList().Select(r => r.CustomerId).ToList();

            var result = conn.GetEntities<QuestionnaireCustomerEntity>(query =>
            {
                // Distributors match terminal rows (CustType 1) and standard-customer rows
                // (CustType 2) separately, so an id shared by both kinds cannot match the wrong
                // row.
                if (appScaffold.BelongType == (int)BelongTypeEnum.Distributor)
                {
                    if (terminalCustIds?.Count > 0)
                    {
                        query = query.Where(r => terminalCustIds.Contains(r.CustId) && r.CustType == 1
                                                  || r.CustId == condition.StandardCustId && r.CustType == 2);
                    }
                    else if (condition.StandardCustId > 0)
                    {
                        // With no linked terminals but a known standard customer, the given
                        // terminal id and the standard id are both matched.
                        query = query.Where(r => r.CustId == condition.CustId && r.CustType == 1 || r.CustId == condition.StandardCustId && r.CustType == 2);
                    }
                    else
                    {
                        query = query.Where(r => r.CustId == condition.CustId && r.CustType == 1);
                    }
                }
                else
                {
                    // Other belong types ignore CustType and match any row whose CustId is the
                    // standard id or a linked terminal id. A null standard id contributes 0.
                    var custIds = Enumerable.Empty<long>().Append(condition.StandardCustId ?? default).Concat(terminalCustIds).ToArray();
                    query = query.Where(r => custIds.Contains(r.CustId));
                }

                // An empty launchTypes list yields no questionnaires.
                query = query.Where(r => launchTypes.Contains(r.LaunchType));

                //有效的数据
                query = query.Where(r => r.IsValid);

                //过滤日期
                query = query.Where(r => r.EffectiveEndDate == null || r.EffectiveEndDate >= DateTime.Today);

                //按编号降序
                query = query.OrderByDescending(r => r.Id);
                // After grouping, rows for one questionnaire from several customers collapse into
                // one entry. The same questionnaire with two different end dates still yields two
                // entries.
                return query;
            })
            .GroupBy(r => new
            {
                r.QuestionnaireId,
                r.Title,
                r.EffectiveEndDate
            })
            .Select(r => new QuestionnaireViewDto
            {
                Id = r.Key.QuestionnaireId,
                Title = r.Key.Title,
                EffectiveEndDate = r.Key.EffectiveEndDate,
                LastWriteDate = r.Max(p => p.LastWriteDate)
            })
            .OrderByDescending(r => r.LastWriteDate)
            .ToList();

            return result;
        }
    }
}

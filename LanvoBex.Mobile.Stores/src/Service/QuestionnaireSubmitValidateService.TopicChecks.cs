/*
 * Helper checks for questionnaire submission validation: they count a customer's existing
 * questionnaire records, match a trimmed answer against a regex, and check the answers of
 * multi-result topics. Failures are appended to a shared StringBuilder as messages instead of
 * being thrown.
 */
using FluentValidation;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Enums;
using LanvoBex.Mobile.Stores.Extensions;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Stores.Service;

/// <summary>
/// 问卷提交校验
/// </summary>
public partial class QuestionnaireSubmitValidateService : AbstractValidator<QuestionnaireSubmitRecordDto>
{

    /// <summary>
    /// Counts this questionnaire's customer records for the submitting customer and, when a
    /// standard customer id is set, also for that id and every terminal customer linked to it.
    /// </summary>
    private int CountByCustIds(QuestionnaireEntity que, QuestionnaireSubmitRecordDto dto)
    {
        var custIds = new List<long> { dto.CustId };
        // Ids of zero or below skip the linked-customer lookup, so only dto.CustId is counted.
        if (dto.StandardCustId > 0)
        {
            custIds.Add(dto.StandardCustId);
            var terminalCustIds = _connection.Table<CustomerStdExtEntity>().Where(t => t.StdCustId == dto.StandardCustId).Select(t => t.CustomerId).ToList();
            custIds.AddRange(terminalCustIds);
        }
        return _connection.Count<QuestionnaireCustomerEntity>(r => r.Where(q => q.QuestionnaireId == que.Id && custIds.Contains(q.CustId)));
    }

    /// <summary>
    /// A null, empty or all-space result passes; only a non-empty value that fails the pattern adds
    /// a message.
    /// </summary>
    private static void CheckNumber(StringBuilder errMsg, string pattern, string msg, QuestionnaireTopicEntity topic, ResultDto result)
    {
        var str = result?.Result?.Trims(' ');
        if (!string.IsNullOrEmpty(str))
        {
            if (!Regex.IsMatch(str, pattern))
            {
                errMsg.Append($"题目:{topic.TopicName} {msg}");
            }
        }
    }

    /// <summary>
    /// Checks run in order and return on the first failure, so each topic adds at most one message.
    /// </summary>
    private void CheckMultipleTopic(QuestionnaireTopicEntity topic, List<ResultDto> results, StringBuilder errMsg)
    {
        if (QuestionnaireConst.SingleResultTypes.Contains(topic.TopicType))
        {
            if (results?.Count > 1)
            {
                errMsg.Append($"题目: {topic.TopicName} 只能有一个结果项！ ");
                return;
            }
        }
        if (results != null)
        {
            // A blank entry stops here, so the required check below only fires when the result
            // list is null or has no entries.
            if (results.Count(a => a.Result.IsNullOrWhiteSpace()) > 0)
            {
                errMsg.Append($"题目: {topic.TopicName} 有一个选项的结果为空！ ");
                return;
            }
        }
        if (!topic.IsOptional)
        {
            if (results == null || results.Count(a => !a.Result.IsNullOrWhiteSpace()) == 0)
            {
                errMsg.Append($"题目: {topic.TopicName} 请至少{(topic.TopicType == TopicTypeEnum.Picture ? "添加一张图片" : "选择一项")}！ ");
                return;
            }
        }
        if (topic.TopicType == TopicTypeEnum.Picture && results != null)
        {
            // For example, six filled picture results pass the earlier checks and fail here.
            if (results.Count(c => !c.Result.IsNullOrWhiteSpace()) > 5)
            {
                errMsg.Append($"题目: {topic.TopicName} 最多能选择5张图片！ ");
            }
        }
    }
}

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
public class QuestionnaireSubmitValidateService : AbstractValidator<QuestionnaireSubmitRecordDto>
{
    private readonly IAppScaffold _appScaffold;

    private readonly SQLiteConnection _connection;

    public QuestionnaireSubmitValidateService(SQLiteConnection conn, IAppScaffold appScaffold)
    {
        _connection = conn;
        _appScaffold = appScaffold;

        RuleFor(x => x)
            .NotNull()
            .WithMessage("请传入答题信息！");

        RuleFor(x => x.QuestionnaireId)
            .GreaterThan(0)
            .WithMessage("请传入问卷Id！");

        RuleFor(x => x.AnswerInfoDtos.Count)
            .GreaterThan(0)
            .WithMessage("请传入答题信息！")
            .When(w => w.QuestionnaireId > 0);

        RuleFor(x => x)
            .Custom(Validate);
    }

    /// <summary>
    /// Runs after the simple rules. It returns early without adding a failure when the id or the
    /// answers are missing, because those rules already report that case. Each stage returns on its
    /// first failing group, so later checks can assume the earlier ones passed.
    /// </summary>
    public void Validate(QuestionnaireSubmitRecordDto submitDto, ValidationContext<QuestionnaireSubmitRecordDto> context)
    {
        if ((submitDto?.QuestionnaireId ?? 0) <= 0)
        {
            return;
        }

        if ((submitDto?.AnswerInfoDtos?.Count ?? 0) <= 0)
        {
            return;
        }

        var que = _connection.GetEntity<QuestionnaireEntity>(submitDto.QuestionnaireId);

        if (que == null)
        {
            context.AddFailure($"Id为{submitDto.QuestionnaireId}的问卷未找到！");
            return;
        }

        // The anonymity check runs in both directions: an anonymous-launch questionnaire must be
        // submitted anonymously, and every other launch type must not be.
        if (que.LaunchType == LaunchTypeEnum.Anonymity && !submitDto.IsAnonymous)
        {
            context.AddFailure($"提交的问卷是其他类型需要进行匿名提交！");
            return;
        }

        if (que.LaunchType != LaunchTypeEnum.Anonymity && submitDto.IsAnonymous)
        {
            context.AddFailure($"需要提交的问卷不是其他类型不能进行匿名提交！");
            return;
        }

        if (!que.IsValid)
        {
            context.AddFailure($"需要提交的问卷已经作废！");
            return;
        }

        if (que.QuestStatus == QuestStatusEnum.Invalid)
        {
            context.AddFailure($"需要提交的问卷已经失效！");
            return;
        }
        if (que.QuestStatus == QuestStatusEnum.Draft)
        {
            context.AddFailure($"需要提交的问卷还未投放！");
            return;
        }
        // Only the date part is compared, so a questionnaire stays open through the whole of its
        // end day.
        if (que.EffectiveEndDate < DateTime.Now.Date)
        {
            context.AddFailure($"问卷已经过期！");
            return;
        }
        // User and store scope errors are collected together, so both can be reported in a single
        // failure.
        var errMsg = new StringBuilder();
        CheckToUser(que, submitDto, errMsg);
        CheckToCust(que, submitDto, errMsg);

        if (errMsg.Length > 0)
        {
            context.AddFailure(errMsg.ToString());
            return;
        }

        var AnswerInfos = submitDto.AnswerInfoDtos;

        var topicIds = AnswerInfos.Select(s => s.TopicId).Distinct().ToList();

        var topics = _connection.GetEntities<QuestionnaireTopicEntity>(r => r.Where(q => q.QuestionnaireId == submitDto.QuestionnaireId));

        var topicExists = topics.Where(w => topicIds.Contains(w.Id)).ToList();

        // This matches only topics already confirmed to belong to this questionnaire, so an
        // unknown TopicId never counts as a choice topic.
        bool IsMultipleTopic(long topicId) => topicExists.Any(w => w.Id == topicId && QuestionnaireConst.MultipleTopicTypes.Contains(w.TopicType));

        // Topics are reported by the name the client sent, because an unknown id has no stored
        // name to look up.
        var topicNotExist = AnswerInfos.Where(w => !topicExists.Any(a => a.Id == w.TopicId)).Select(s => s.TopicName).Distinct().ToList();

        if (topicNotExist.Any())
        {
            errMsg.Append("提交的问卷题目(" + topicNotExist.ToStrings(",") + ")Id不存在！");
            context.AddFailure(errMsg.ToString());
            return;
        }

        // A submitted required topic counts as unanswered when it has no results, or when any
        // result is blank. For choice types, blank means OptionId <= 0; for other types it means
        // the Result text is blank.
        var noAnswerTopicName = topics.Where(w => AnswerInfos.Any(a => a.TopicId == w.Id && ((a.Results?.Count ?? 0) == 0 || a.Results.Any(c => IsMultipleTopic(a.TopicId) ? c.OptionId <= 0 : c.Result.IsNullOrWhiteSpace()))) && !w.IsOptional).Select(s => s.TopicName).Distinct().ToList();

        var noAnswerTopics = topics.Where(w => !topicIds.Contains(w.Id) && !w.IsOptional).ToList();

        if (noAnswerTopics.Count > 0)
        {
            var notShowTopicCorrelationList = _connection.GetEntities<QuestionnaireTopicCorrelationEntity>(r => r.Where(q => q.QuestionnaireId == submitDto.QuestionnaireId));
            if (notShowTopicCorrelationList.Count > 0)
            {
                // When correlations exist, an unanswered required topic counts as missing only if
                // a correlation links it to an option that was actually picked on its correlation
                // topic. Required topics whose trigger option was not picked are treated as hidden
                // and are skipped.
                var noCorrelationTopics = noAnswerTopics.Where(w => notShowTopicCorrelationList.Any(nca => nca.TopicId == w.Id && AnswerInfos.Any(a => a.TopicId == nca.CorrelationTopicId && (a.Results?.Any(r => r.OptionId == nca.OptionId) ?? false))));
                if (noCorrelationTopics.Count() > 0)
                {
                    noAnswerTopicName.AddRange(noCorrelationTopics.Select(s => s.TopicName));
                }
            }
            else
            {
                // With no correlation rows for this questionnaire, every required topic is shown,
                // so each unanswered one is reported.
                noAnswerTopicName.AddRange(noAnswerTopics.Select(s => s.TopicName));
            }
        }

        if (noAnswerTopicName.Count > 0)
        {
            errMsg.Append("问卷题目(" + noAnswerTopicName.ToStrings(",") + ")为必选项！");
        }

        var sameOpsMoreThan1 = AnswerInfos.Where(w => topics.Any(t => t.Id == w.TopicId && QuestionnaireConst.MultipleTopicTypes.Contains(t.TopicType)) && w.Results.GroupBy(g => g.OptionId).Any(p => p.Count() > 1));

        if (sameOpsMoreThan1.Any())
        {
            errMsg.Append($"提交的问卷题目({sameOpsMoreThan1.Select(s=>s.TopicName).Distinct().ToStrings(",")})的选择Id重复！");
        }

        var optionIds = AnswerInfos.SelectMany(s => s.Results).Select(s => s.OptionId).Distinct().ToList();

        var options = _connection.GetEntitiesByIds<QuestionnaireTopicOptionEntity>(optionIds);

        var opNoExists = new StringBuilder();

        AnswerInfos.ForEach(f =>
        {
            if (topics.Any(w => w.Id == f.TopicId && QuestionnaireConst.MultipleTopicTypes.Contains(w.TopicType)))
            {
                var ops = options.Where(w => w.TopicId == f.TopicId).Select(s => s.Id);
                var optNoIn = f.Results.Where(rf => !ops.Contains(rf.OptionId)).Select(s => s.Result).Distinct();
                if (optNoIn.Any())
                {
                    opNoExists.Append($"题目 {f.TopicName} 的选项 {optNoIn.ToStrings(",")} Id不存在！");
                }
            }
            else
            {
                // Non-choice topics carry their answer in Result, so any submitted OptionId is
                // zeroed here. This keeps a stray id from being checked against options or saved
                // with the answer. This loop runs after the option lookup, so it has no effect on
                // the options already fetched.
                f.Results.ForEach(a => a.OptionId = 0);
            }
        });

        errMsg.Append(opNoExists);
        if (errMsg.Length > 0)
        {
            context.AddFailure(errMsg.ToString());
            return;
        }

        // Only the first answer entry for each topic is validated. CheckTextTopic may trim that
        // entry's result list in place, which changes the data that gets saved.
        topicExists.ForEach(f =>
        {
            var result = AnswerInfos.FirstOrDefault(af => af.TopicId == f.Id)?.Results;
            switch (f.TopicType)
            {
                case TopicTypeEnum.Input:
                case TopicTypeEnum.TextArea:
                    CheckTextTopic(f, result, errMsg);
                    break;
                case TopicTypeEnum.Radio:
                case TopicTypeEnum.Checkbox:
                case TopicTypeEnum.Select:
                case TopicTypeEnum.Picture:
                case TopicTypeEnum.Date:
                    CheckMultipleTopic(f, result, errMsg);
                    break;
                default:
                    break;
            }
        });

        if (errMsg.Length > 0)
        {
            context.AddFailure(errMsg.ToString());
            return;
        }
    }

    private void CheckToUser(QuestionnaireEntity que, QuestionnaireSubmitRecordDto dto, StringBuilder errMsg)
    {
        if (IsSuperAdmin)
        {
            return;
        }
        if (que.LaunchType == LaunchTypeEnum.Customer || que.LaunchType == LaunchTypeEnum.CustomerImprove)
        {
            var userCustCount = _connection.Count<QuestionnaireCustomerEntity>(r => r.Where(p => p.QuestionnaireId == que.Id && p.UserId == _appScaffold.UserId));
            if (userCustCount == 0)
            {
                errMsg.Append("当前用户不在当前问卷到人范围内");
                return;
            }
        }
    }

    /// <summary>
    /// Only an admin whose BelongType is Group skips the user and store scope checks.
    /// </summary>
    bool IsSuperAdmin => _appScaffold.BelongType == BelongTypeEnum.Group.GetIntValue() && _appScaffold.IsAdmin;

    private void CheckToCust(QuestionnaireEntity que, QuestionnaireSubmitRecordDto dto, StringBuilder errMsg)
    {
        if (IsSuperAdmin)
        {
            return;
        }

        var terminalCustIds = new List<long>();
        // A CustId of 0 means the store is identified only by StandardCustId. In that case it is
        // expanded to the terminal customer ids mapped to that standard customer.
        if (dto.CustId == 0)
        {
            terminalCustIds = _connection.GetEntities<CustomerStdExtEntity>(q => q.Where(r => r.StdCustId == dto.StandardCustId)).Select(r => r.CustomerId).ToList();
        }

        if (que.LaunchType == LaunchTypeEnum.Store || que.LaunchType == LaunchTypeEnum.CustomerImprove)
        {
            int count;
            if (_appScaffold.BelongType == BelongTypeEnum.Distributor.GetIntValue())
            {
                // Group-owned questionnaires store scope by standard customer id, so a distributor
                // user is matched on StandardCustId. Otherwise the match uses the mapped terminal
                // ids, or CustId when no mapping exists.
                if (que.BelongType == BelongTypeEnum.Group)
                {
                    count = _connection.Count<QuestionnaireCustomerEntity>(r => r.Where(q => q.QuestionnaireId == que.Id && q.CustId == dto.StandardCustId));
                }
                else if (terminalCustIds?.Count > 0)
                {
                    count = _connection.Count<QuestionnaireCustomerEntity>(r => r.Where(q => q.QuestionnaireId == que.Id && terminalCustIds.Contains(q.CustId)));
                }
                else
                {
                    count = _connection.Count<QuestionnaireCustomerEntity>(r => r.Where(q => q.QuestionnaireId == que.Id && q.CustId == dto.CustId));
                }
            }
            else
            {
                var quee = _connection.Find<QuestionnaireEntity>(t => t.Id == que.Id) ?? throw new CaltaRo1Exception("问卷不存在");
                count = quee.BelongType switch
                {
                    BelongTypeEnum.Group => _connection.Count<QuestionnaireCustomerEntity>(r => r.Where(q => q.QuestionnaireId == que.Id && q.CustId == dto.StandardCustId && q.CustType == 2)),
                    BelongTypeEnum.Distributor => CountByCustIds(que, dto),
                    _ => 0,
                };
            }

            if (count == 0)
            {
                errMsg.Append("选择的门店不在当前问卷到店范围内");
                return;
            }
        }
    }

    private int CountByCustIds(QuestionnaireEntity que, QuestionnaireSubmitRecordDto dto)
    {
        // CustId is always included, even when it is 0. A 0 matches only a scope row whose CustId
        // is 0.
        var custIds = new List<long> { dto.CustId };
        if (dto.StandardCustId > 0)
        {
            custIds.Add(dto.StandardCustId);
            var terminalCustIds = _connection.Table<CustomerStdExtEntity>().Where(t => t.StdCustId == dto.StandardCustId).Select(t => t.CustomerId).ToList();
            custIds.AddRange(terminalCustIds);
        }
        return _connection.Count<QuestionnaireCustomerEntity>(r => r.Where(q => q.QuestionnaireId == que.Id && custIds.Contains(q.CustId)));
    }

    /// <summary>
    /// 校验文本类型的题目
    /// </summary>
    private void CheckTextTopic(QuestionnaireTopicEntity topic, List<ResultDto> results, StringBuilder errMsg)
    {
        // A text topic keeps only its first result. Extra entries are removed in place, so they
        // are never saved.
        if (results?.Count > 1)
        {
            results.RemoveRange(1, results.Count - 1);
        }
        else if (results?.Count == 1)
        {
            var w = results[0];
            w.OptionId = 0;
            w.Result = w.Result.Trims(' ');
        }

        var result = results?.FirstOrDefault();
        if (!topic.IsOptional)
        {
            if (string.IsNullOrWhiteSpace(result?.Result))
            {
                errMsg.Append("题目:" + topic.TopicName + "必填！");
                return;
            }
        }
        var validateEnum = topic.CheckType;

        switch (validateEnum)
        {
            case PropertyValidateEnum.Number:
                var i = new StringBuilder();
                if (topic.IsInteger)
                {
                    CheckNumber(i, @"^\d+$", "请输入正整数数字", topic, result);
                }
                else
                {
                    // This accepts forms like "12", "0.5" and ".5", but rejects "5." and any sign.
                    CheckNumber(i, @"^[0-9]*\.?[0-9]+$", "请输入正确的数字", topic, result);
                }
                // The maximum is not checked once the minimum fails, so only one range message is
                // reported. Values that do not parse as decimal skip the range checks and are
                // reported only by the pattern check.
                var belowMinimum = false;
                if (topic.Minimum.HasValue)
                {
                    if (decimal.TryParse(result?.Result ?? "", out var r))
                    {
                        if (r < topic.Minimum.Value)
                        {
                            i.Append($"必须大于或等于最小值{topic.Minimum:####.####}！ ");
                            belowMinimum = true;
                        }
                    }
                }
                if (!belowMinimum && topic.Maximum.HasValue)
                {
                    if (decimal.TryParse(result?.Result ?? "", out var r))
                    {
                        if (r > topic.Maximum.Value)
                        {
                            i.Append($"必须小于或等于最大值{topic.Maximum:####.####}！ ");
                        }
                    }
                }
                // The topic-name prefix is added once, and only when the message came from the
                // range checks alone. A pattern message already starts with the topic name.
                if (i.Length > 0 && !i.ToString().StartsWith("题目"))
                {
                    i.Insert(0, "题目:" + topic.TopicName + "的值");
                }
                errMsg.Append(i);
                break;
            case PropertyValidateEnum.Letter:
                CheckNumber(errMsg, @"^[a-zA-Z]+$", "请输入字母", topic, result);
                break;
            case PropertyValidateEnum.Chinese:
                CheckNumber(errMsg, @"^[\u4e00-\u9fa5]+$", "请输入中文", topic, result);
                break;
            case PropertyValidateEnum.TelNumber:
                CheckNumber(errMsg, @"^1[345789]\d{9}$", "请输入正确的手机号码！", topic, result);
                break;
            case PropertyValidateEnum.EmailAddress:
                CheckNumber(errMsg, @"^(([^<>()\[\]\\.,;:\s@""]+(\.[^<>()\[\]\\.,;:\s@""]+)*)|("".+""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$", "请输入正确的邮箱地址！", topic, result);
                break;
        }
    }

    private static void CheckNumber(StringBuilder errMsg, string pattern, string msg, QuestionnaireTopicEntity topic, ResultDto result)
    {
        // Empty input is not checked here, so an optional topic may be left blank. A required
        // blank topic has already been rejected by the caller.
        var str = result?.Result?.Trims(' ');
        if (!string.IsNullOrEmpty(str))
        {
            if (!Regex.IsMatch(str, pattern))
            {
                errMsg.Append($"题目:{topic.TopicName} {msg}");
            }
        }
    }

    private void CheckMultipleTopic(QuestionnaireTopicEntity topic, List<ResultDto> results, StringBuilder errMsg)
    {
        // Single-result types are rejected when they have more than one entry, before the blank
        // and count checks run.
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
            // The picture limit counts only non-blank results, so for example 6 entries with one
            // blank would already fail at the blank check above.
            if (results.Count(c => !c.Result.IsNullOrWhiteSpace()) > 5)
            {
                errMsg.Append($"题目: {topic.TopicName} 最多能选择5张图片！ ");
            }
        }
    }
}

/*
 * Checks a questionnaire submission against the stored questionnaire using FluentValidation. The
 * constructor registers three simple rules and one custom rule, which reads questionnaire, topic,
 * option, correlation and customer rows from the SQLite connection. The custom rule works in
 * stages: questionnaire state, user and store scope, topic existence, required answers and
 * options, then per-topic content. A stage that finds errors stops the checking, so each later
 * stage assumes the earlier ones passed. Messages within a stage are joined in one StringBuilder
 * and added as a single failure. Some checks also rewrite the submitted answers in place.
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
using LaunchTypeEnum = LanvoBex.Mobile.Data.Enums.LaunchTypeEnum;
using QuestStatusEnum = LanvoBex.Mobile.Data.Enums.QuestStatusEnum;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class QuestionnaireSubmitValidateService : AbstractValidator<QuestionnaireSubmitRecordDto>
    {
        /// <summary>
        /// Supplies the current user's id, belong type and admin flag for the scope checks.
        /// </summary>
        private readonly IAppScaffold _appScaffold;
        /// <summary>
        /// Every lookup in this validator goes through this connection.
        /// </summary>
        private readonly SQLiteConnection _connection;

        /// <summary>
        /// The When condition limits the empty-answers rule to submissions with a positive id, so a
        /// missing id is not also reported as missing answers.
        /// </summary>
        public QuestionnaireSubmitValidateService(SQLiteConnection conn, IAppScaffold appScaffold)
        {
            _connection = conn;
            _appScaffold = appScaffold;
            RuleFor(x => x).NotNull().WithMessage("请传入答题信息！");
            RuleFor(x => x.QuestionnaireId).GreaterThan(0).WithMessage("请传入问卷Id！");
            RuleFor(x => x.AnswerInfoDtos).NotEmpty().WithMessage("请传入答题信息！").When(w => w.QuestionnaireId > 0);
            RuleFor(x => x).Custom(Validate);
        }

        public void Validate(QuestionnaireSubmitRecordDto submitDto, ValidationContext<QuestionnaireSubmitRecordDto> context)
        {
            // FluentValidation still calls the custom rule when the simple rules fail, so this
            // guard repeats their conditions and keeps null or empty input away from the lookups
            // below.
            if (submitDto?.QuestionnaireId > 0 && submitDto?.AnswerInfoDtos?.Count > 0)
            {
                var que = _connection.GetEntity<QuestionnaireEntity>(submitDto.QuestionnaireId);
                if (que == null)
                {
                    context.AddFailure($"Id为{submitDto.QuestionnaireId}的问卷未找到！");
                    return;
                }

                // These checks form one else-if chain, so only the first that applies is reported:
                // the launch type against the anonymous flag in both directions, then the IsValid
                // flag, invalid status, draft status and expiry.
                if (que.LaunchType == LaunchTypeEnum.Anonymous && !submitDto.IsAnonymous)
                {
                    context.AddFailure("提交的问卷是其他类型需要进行匿名提交！");
                }
                else if (que.LaunchType != LaunchTypeEnum.Anonymous && submitDto.IsAnonymous)
                {
                    context.AddFailure("需要提交的问卷不是其他类型不能进行匿名提交！");
                }
                else if (!que.IsValid)
                {
                    context.AddFailure("需要提交的问卷已经作废！");
                }
                else if ((int)que.QuestStatus == QuestStatusEnum.Invalid.GetIntValue())
                {
                    context.AddFailure("需要提交的问卷已经失效！");
                }
                else if (que.QuestStatus == QuestStatusEnum.Draft)
                {
                    context.AddFailure("需要提交的问卷还未投放！");
                }
                else if (que.EffectiveEndDate < DateTime.Now.Date)
                {
                    context.AddFailure("问卷已经过期！");
                }
                else
                {
                    // Both scope checks append to the same builder, so a user outside the person
                    // scope and a store outside the store scope come back together as one failure.
                    var errMsg = new StringBuilder();
                    CheckToUser(que, submitDto, errMsg);
                    CheckToCust(que, submitDto, errMsg);
                    if (errMsg.Length > 0)
                    {
                        context.AddFailure(errMsg.ToString());
                    }
                    else
                    {
                        var AnswerInfos = submitDto.AnswerInfoDtos;

                        var topicIds = AnswerInfos.Select(s => s.TopicId).Distinct().ToList();
                        var topics = _connection.GetEntities<QuestionnaireTopicEntity>(q => q.Where(r=>r.QuestionnaireId==submitDto.QuestionnaireId));
                        // topics holds every topic of the questionnaire, and topicExists holds the
                        // ones that also appear among the answers.
                        var topicExists = topics.Where(w => topicIds.Contains(w.Id)).ToList();

                        // A topic counts as choice-like when its type is in MultipleTopicTypes; an
                        // id that is not an answered topic of this questionnaire counts as not
                        // choice-like.
                        bool IsMultipleTopic(long topicId) => topicExists.Any(w => w.Id == topicId && QuestionnaireConst.MultipleTopicTypes.Contains(w.TopicType));

                        // 判断题目是否存在
                        var noFoundTopicNames = AnswerInfos.Where(w => !topicExists.Any(a => a.Id == w.TopicId)).Select(s => s.TopicName).Distinct().ToList();
                        // Answers that point at topics outside this questionnaire are named by the
                        // topic names the client sent, and validation stops here.
                        if (noFoundTopicNames.Any())
                        {
                            errMsg.Append("提交的问卷题目(" + noFoundTopicNames.ToStrings() + ")Id不存在！");
                            context.AddFailure(errMsg.ToString());
                            return;
                        }

                        // Collects required topics whose answer has no results or has a blank
                        // result. For choice-like topics a blank is an option id of zero or less;
                        // for other topics it is empty or whitespace text. For example, a required
                        // single-choice answer whose only result has option id 0 is named here.
                        var opNames = topics.Where(w => AnswerInfos.Any(a => a.TopicId == w.Id && ((a.Results?.Count ?? 0) == 0 || a.Results.Any(r => IsMultipleTopic(a.TopicId) ? r.OptionId <= 0 : r.Result.IsNullOrWhiteSpace()))) && !w.IsOptional).Select(s => s.TopicName).Distinct().ToList();
                        // Collects required topics that are missing from the answers entirely;
                        // these are filtered through the correlation rows below before being
                        // reported.
                        var appendTopics = topics.Where(w => !topicIds.Contains(w.Id) && !w.IsOptional).ToList();

                        if (appendTopics.Count > 0)
                        {
                            var notShowTopicCorrelationList = _connection.GetEntities<QuestionnaireTopicCorrelationEntity>(r => r.Where(r => r.QuestionnaireId == submitDto.QuestionnaireId));
                            if (notShowTopicCorrelationList.Count > 0)
                            {
                                // When the questionnaire has correlation rows, an unanswered
                                // required topic with correlation rows counts as missing only if
                                // one of its rows names an option chosen in its trigger topic.
                                // Unanswered required topics with no correlation row are always
                                // reported.
                                var appends = appendTopics.Where(w => !notShowTopicCorrelationList.Any(nca => nca.TopicId == w.Id) || notShowTopicCorrelationList.Any(nca => nca.TopicId == w.Id && AnswerInfos.Any(a => a.TopicId == nca.CorrelationTopicId && a.Results != null && a.Results.Any(r => r.OptionId == nca.OptionId)))).Select(s => s.TopicName);
                                if (appends.Count() > 0) opNames.AddRange(appends);
                            }
                            else
                            {
                                // With no correlation rows, each required unanswered topic is
                                // reported.
                                opNames.AddRange(appendTopics.Select(s => s.TopicName));
                            }
                        }

                        // Nothing is returned yet: the missing, duplicate and unknown-option
                        // messages are gathered and reported together as one failure.
                        if (opNames.Count > 0) errMsg.Append("问卷题目(" + opNames.ToStrings() + ")为必选项！");

                        // 验证选项
                        var repeatNames = AnswerInfos.Where(w => IsMultipleTopic(w.TopicId) && w.Results != null && w.Results.GroupBy(g => g.OptionId).Any(p => p.Count() > 1)).Select(s => s.TopicName).Distinct().ToList();
                        // Catches a choice-like answer that lists the same option id twice, for
                        // example two results both with option id 5.
                        if (repeatNames.Any())
                        {
                            errMsg.Append("提交的问卷题目(" + repeatNames.ToStrings() + ")的选择Id重复！");
                        }

                        // Option ids are gathered from all answers, including non-choice ones,
                        // before those are zeroed below, and the options are then fetched by these
                        // ids.
                        var optionIds = AnswerInfos.SelectMany(s => s.Results ?? new List<ResultDto>()).Select(s => s.OptionId).Distinct().ToList();
                        var options = _connection.GetEntitiesByIds<QuestionnaireTopicOptionEntity>(optionIds);
                        var opNoExists = new StringBuilder();

                        AnswerInfos.ForEach(f =>
                        {
                            // 图片题目和文本题目 选项判断
                            if (IsMultipleTopic(f.TopicId))
                            {
                                // Only options that belong to this topic count, so a real option
                                // id from another topic is still reported, by the result text the
                                // client sent.
                                var ops = options.Where(w => w.TopicId == f.TopicId).Select(s => s.Id);

                                var noFoundName = (f.Results ?? new List<ResultDto>()).Where(rf => !ops.Contains(rf.OptionId)).Select(s => s.Result).Distinct();
                                if (noFoundName.Any()) opNoExists.Append(@$"题目 {f.TopicName} 的选项 {noFoundName.ToStrings()} Id不存在！");
                            }
                            else
                            {
                                // Answers to non-choice topics keep their text but have their
                                // option ids set to 0, which changes the objects in the submitted
                                // list.
                                f.Results?.ForEach(a => a.OptionId = 0);
                            }
                        });
                        errMsg.Append(opNoExists);

                        // The content checks below rely on every topic and option being known, so
                        // they run only when no earlier message was gathered.
                        if (errMsg.Length > 0)
                        {
                            context.AddFailure(errMsg.ToString());
                            return;
                        }

                        // Each answered topic is checked against the first answer with its id.
                        // Text types go to CheckTextTopic and choice types go to
                        // CheckMultipleTopic; other types get no content check here.
                        topicExists.ForEach(f =>
                        {
                            var results = AnswerInfos.FirstOrDefault(af => af.TopicId == f.Id)?.Results;

                            switch (f.TopicType)
                            {
                                case TopicTypeEnum.QuestionAndAnswers:
                                case TopicTypeEnum.Fill:
                                    CheckTextTopic(f, results, errMsg);
                                    break;

                                case TopicTypeEnum.JudgingQuestion:
                                case TopicTypeEnum.SingleChoice:
                                case TopicTypeEnum.MultipleChoice:
                                case TopicTypeEnum.Pic:
                                case TopicTypeEnum.ScoreJudgingQuestion:
                                    CheckMultipleTopic(f, results, errMsg);
                                    break;
                            }
                        });

                        if (errMsg.Length > 0)
                        {
                            context.AddFailure(errMsg.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Skipped for group administrators. For questionnaires launched in-house or
        /// house-and-store, the current user must have a customer row for this questionnaire that
        /// carries their user id.
        /// </summary>
        private void CheckToUser(QuestionnaireEntity que, QuestionnaireSubmitRecordDto dto, StringBuilder errMsg)
        {
            if (IsSuperAdmin) return;
            if (que.LaunchType == LaunchTypeEnum.InHouse || que.LaunchType == LaunchTypeEnum.HouseAndStore)
            {
                var count = _connection.Count<QuestionnaireCustomerEntity>(r => r.Where(p => p.QuestionnaireId == que.Id && p.UserId == _appScaffold.UserId));
                if (count == 0)
                {
                    errMsg.Append($"当前用户不在当前问卷到人范围内");
                }
            }
        }

        /// <summary>
        /// True only for an administrator whose belong type is group; both scope checks return
        /// early for such a user.
        /// </summary>
        private bool IsSuperAdmin => _appScaffold.BelongType == (int)BelongTypeEnum.Group && _appScaffold.IsAdmin;

        /// <summary>
        /// For questionnaires launched in-store or house-and-store, counts the questionnaire's
        /// customer rows that match the submitted store. Which ids are matched depends on the
        /// user's and the questionnaire's belong types; a count of zero appends the store-scope
        /// message.
        /// </summary>
        private void CheckToCust(QuestionnaireEntity que, QuestionnaireSubmitRecordDto dto, StringBuilder errMsg)
        {
            // 管理员超级管理员不限制门店
            if (IsSuperAdmin) return;

            var terminalCustIds = new List<long>();
            // When the submission has no terminal customer id, this gathers the terminal customers
            // mapped to its standard customer id. The list is read only on the distributor-user
            // branch.
            if (dto.CustId == 0)
            {
                terminalCustIds = _connection.GetEntities<CustomerStdExtEntity>((q) => q.Where(r => r.StdCustId == dto.StandardCustId)).Select(r => r.CustomerId).ToList();
            };

            if (que.LaunchType == LaunchTypeEnum.InStore || que.LaunchType == LaunchTypeEnum.HouseAndStore)
            {
                int count;
                // A distributor user is matched on the standard id for group-owned questionnaires.
                // Otherwise the user is matched on the mapped terminal ids among distributor-type
                // rows, falling back to the submitted customer id when no mapping was found.
                if (_appScaffold.BelongType == (int)BelongTypeEnum.Distributor)
                {
                    if (que.BelongType == BelongTypeEnum.Group)
                    {
                        count = _connection.Count<QuestionnaireCustomerEntity>(r => r.Where(c => c.QuestionnaireId == que.Id && c.CustId == dto.StandardCustId));
                    }
                    else if (terminalCustIds?.Count > 0)
                    {
                        //查询标准门店下的终端门店
                        count = _connection.Count<QuestionnaireCustomerEntity>(r => r.Where(p => p.QuestionnaireId == que.Id && p.CustType == (int)BelongTypeEnum.Distributor && terminalCustIds.Contains(p.CustId)));
                    }
                    else
                    {
                        count = _connection.Count<QuestionnaireCustomerEntity>(r => r.Where(c => c.QuestionnaireId == que.Id && c.CustId == dto.CustId));
                    }
                }
                else
                {
                    // Other users re-read the questionnaire row by id, which throws when the row
                    // is absent; its belong type then chooses how to count.
                    var q = _connection.Find<QuestionnaireEntity>(t => t.Id == que.Id);
                    if (q == null)
                    {
                        throw new CaltaRo1Exception("问卷不存在");
                    }

                    // Belong types other than distributor and group give a count of 0, so the
                    // store-scope message is appended for them.
                    count = q.BelongType switch
                    {
                        BelongTypeEnum.Distributor => CountDistributorCustomers(),
                        BelongTypeEnum.Group => _connection.Count<QuestionnaireCustomerEntity>(r => r.Where(c => c.QuestionnaireId == que.Id && c.CustId == dto.StandardCustId && c.CustType == 2)),
                        _ => 0
                    };
                }

                if (count == 0)
                {
                    errMsg.Append("选择的门店不在当前问卷到店范围内");
                }
            }

            // Matches the submitted customer id, plus the standard id and every customer mapped to
            // it when a standard id is given. For example, CustId 0 and StandardCustId 7, mapped
            // to customers 11 and 12, searches ids 0, 7, 11 and 12.
            int CountDistributorCustomers()
            {
                var custIds = new List<long> { dto.CustId };
                if (dto.StandardCustId > 0)
                {
                    custIds.Add(dto.StandardCustId);
                    var stdCustIds = _connection.Table<CustomerStdExtEntity>().Where(t => t.StdCustId == dto.StandardCustId).Select(t => t.CustomerId).ToList();
                    custIds.AddRange(stdCustIds);
                }
                return _connection.Count<QuestionnaireCustomerEntity>(r => r.Where(c => c.QuestionnaireId == que.Id && custIds.Contains(c.CustId)));
            }
        }

        /// <summary>
        /// Reduces a text topic's answer in place to a single result, then checks whether it is
        /// required and whether it matches the format selected by CheckType.
        /// </summary>
        private void CheckTextTopic(QuestionnaireTopicEntity topic, List<ResultDto> results, StringBuilder errMsg)
        {
            // With several results, only the first is kept and the list is shortened in place. A
            // single result gets its option id zeroed and its text passed through Trims.
            if (results?.Count > 1)
            {
                results.RemoveRange(1, results.Count - 1);
            }
            else if (results?.Count == 1)
            {
                var r = results[0];
                r.OptionId = 0;
                r.Result = r.Result.Trims(' ');
            }
            var result = results?.FirstOrDefault();

            // Appends the message, prefixed with the topic name, only when the value is non-empty
            // and fails the pattern. An empty value passes every format, so an optional topic left
            // blank is accepted.
            void pattern_verification(StringBuilder target, string pattern, string msg)
            {
                var value = result?.Result?.Trims(' ');
                if (!string.IsNullOrEmpty(value) && !Regex.IsMatch(value, pattern))
                {
                    target.Append($"题目:{topic.TopicName} {msg}");
                }
            }

            // A required topic with a blank result gets only the required message and skips the
            // format check.
            if (!topic.IsOptional && string.IsNullOrWhiteSpace(result?.Result))
                errMsg.Append($"题目:{topic.TopicName}必填！");
            else
            switch ((PropertyValidateEnum)topic.CheckType)
            {
                case PropertyValidateEnum.Num:
                    {
                        var errMsg2 = new StringBuilder();
                        // Integer topics accept digits only. Decimal topics also accept one dot
                        // followed by digits, so "12", "3.5" and ".5" pass while "3." fails.
                        if (topic.IsInteger)
                            pattern_verification(errMsg2, @"^\d+$", "请输入正整数数字");
                        else
                            // 包含小数
                            pattern_verification(errMsg2, @"^[0-9]*\.?[0-9]+$", "请输入正确的数字");
                        // The range check parses the result text again, and it tests the maximum
                        // only when no minimum message was added. For example, with a minimum of
                        // 1, the value "0" passes the pattern, fails the minimum and gets the
                        // topic prefix below.
                        if (topic.Minimum.HasValue && decimal.TryParse(result?.Result ?? "", out var minValue) && minValue < topic.Minimum.Value) errMsg2.Append($"必须大于或等于最小值{topic.Minimum:####.####}！ ");
                        else
                        if (topic.Maximum.HasValue && decimal.TryParse(result?.Result ?? "", out var maxValue) && maxValue > topic.Maximum.Value) errMsg2.Append($"必须小于或等于最大值{topic.Maximum:####.####}！ ");
                        // Pattern messages already begin with the topic label, so the prefix is
                        // added only when a range message stands alone.
                        if (errMsg2.Length > 0 && !errMsg2.ToString().StartsWith("题目")) errMsg2.Insert(0,$"题目:{topic.TopicName}的值");
                        errMsg.Append(errMsg2);
                        break;
                    }
                case PropertyValidateEnum.StrAlphabet:
                    pattern_verification(errMsg, @"^[a-zA-Z]+$", "请输入字母");
                    break;

                case PropertyValidateEnum.StrChinese:
                    // Accepts only characters in the range U+4E00 to U+9FA5.
                    pattern_verification(errMsg, @"^[\u4e00-\u9fa5]+$", "请输入中文");
                    break;

                case PropertyValidateEnum.Tel:
                    // Accepts an 11-digit number that starts with 1 and whose second digit is 3,
                    // 4, 5, 7, 8 or 9.
                    pattern_verification(errMsg, @"^1[345789]\d{9}$", "请输入正确的手机号码！");
                    break;

                case PropertyValidateEnum.Email:
                    pattern_verification(errMsg, @"^(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$", "请输入正确的邮箱地址！");
                    break;
            }
        }
    }
}

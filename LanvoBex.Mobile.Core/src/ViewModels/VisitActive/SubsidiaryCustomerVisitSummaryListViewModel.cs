/*
 * Loads a paged list of subsidiary customer visit summaries from ICustomerService, fetches on
 * demand the visit and activity headers belonging to one summary, and posts replies to them.
 * LoadListAsync builds its query through CreateListQueryCondition and converts each returned
 * header with CreateSubsidiaryCustomerHeader. Headers fetched by LoadSummaryVisitActiveHeaderAsync
 * are kept in a per-instance dictionary keyed by VisitActiveId and reused on later calls for the
 * same id, until a LoadListAsync call with resetCache set clears it. Both reply methods fill a
 * ReplyDto, send it through CreateSubsidairyVisitReply, and return the new reply's id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.VisitActive;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive
{
    /// <summary>
    /// 子客户拜访列表模型
    /// </summary>
    public class SubsidiaryCustomerVisitSummaryListViewModel : AbsCustomerVisitActiveListViewModel
    {
        ICustomerService _customerService;
        /// <summary>
        /// One instance reused across list loads; each LoadListAsync call overwrites PageNum and
        /// keeps the PageSize set in the constructor.
        /// </summary>
        QueryPageParams _pageParams;

        /// <summary>
        /// Maps a VisitActiveId to its visit headers (Item1) and activity headers (Item2); cleared
        /// as a whole only by LoadListAsync with resetCache set.
        /// </summary>
        Dictionary<long, Tuple<List<VisitHeader>, List<ActiveHeader>>> _visitOrActiveCaches = new Dictionary<long, Tuple<List<VisitHeader>, List<ActiveHeader>>>();

        /// <param name="callBridge">回调接口</param>
        public SubsidiaryCustomerVisitSummaryListViewModel(ICustomerVisitActiveCallBridge callBridge) : base(callBridge)
        {
            _customerService = GetService<ICustomerService>();
            _pageParams = new QueryPageParams
            {
                PageSize = PageSize,
                PageNum = 1
            };
        }

        protected override async Task<IEnumerable<CustomerHeader>> LoadListAsync(QueryVisitActiveParamArg _queryParam, int _pageIndex, bool resetCache = false)
        {
            // The requested page goes into the shared parameters, so loading page 2 sends PageNum
            // = 2 with the constructor's PageSize.
            _pageParams.PageNum = _pageIndex;
            var queryCondition = CreateListQueryCondition(_queryParam);
            var result = await _customerService.QuerySubsidiaryCustomeVisitSummaryListAsync(queryCondition, _pageParams)
                .ContinueWith(result =>
                {
                    // Accessing Result on a failed query throws an AggregateException, which
                    // reaches the caller through the await.
                    var headerCollections = result.Result;
                    if (headerCollections == null)
                    {
                        // A null response stays null instead of becoming an empty sequence.
                        return null;
                    }
                    // Conversion is deferred by Select until the returned sequence is enumerated.
                    return headerCollections.Select(customerHeader => customerHeader.CreateSubsidiaryCustomerHeader());
                });

            // Clearing happens after the query returns, so a query that throws leaves the existing
            // cache untouched.
            if (resetCache)
            {
                _visitOrActiveCaches.Clear();
            }

            return result;
        }

        protected override async Task LoadSummaryVisitActiveHeaderAsync(SummaryVisitActiveInfo summaryVisitActive, CancellationToken cancellationToken = default)
        {
            // A hit returns the cached lists themselves, shared between cache and summary, without
            // any request.
            if (_visitOrActiveCaches.TryGetValue(summaryVisitActive.VisitActiveId, out var cacheValues))
            {
                summaryVisitActive.VisitHeader = cacheValues.Item1;
                summaryVisitActive.ActiveHeader = cacheValues.Item2;
                return;
            }

            // Restricted to this summary's customer and visit/activity id, with replies included;
            // Int32.MaxValue as page size returns all matches in one page.
            var result = await _customerService.QuerySubsidiryCustomerVisitActiveDetailAsync(new SubsidiaryCustomerVisitActiveQueryCondition
            {
                VisitDate = summaryVisitActive.VisitDate,
                CustIds = new List<long> { summaryVisitActive.CustomerId },
                IsSelectReply = true,
                Ids = new List<long> { summaryVisitActive.VisitActiveId }
            }, new QueryPageParams
            {
                PageSize = Int32.MaxValue,
                PageNum = 1
            }).ContinueWith(result =>
            {
                // Records come from the response's Items; a null Items list means no data and
                // yields null.
                var visitOrActives = result.Result.Items;
                if (visitOrActives == null)
                {
                    return null;
                }
                return visitOrActives.Select(visitOrActive =>
                {
                    // Every record produces a visit header and an activity header; null ones are
                    // dropped in the loop below.
                    var visitHeader = visitOrActive.CreateVisitHeader(default(VisitReplyStatus));
                    var activeHeader = visitOrActive.CreateActiveHeader(default(VisitReplyStatus));
                    return Tuple.Create(visitHeader, activeHeader);
                });
            });

            var visitHeayders = new List<VisitHeader>();
            var activeHeaders = new List<ActiveHeader>();
            // With no records the two lists stay empty and are still cached, so this id is not
            // fetched again before a reset.
            foreach (var visitOrActiveHeader in result ?? Enumerable.Empty<Tuple<VisitHeader, ActiveHeader>>())
            {
                if (visitOrActiveHeader.Item1 != null)
                {
                    visitHeayders.Add(visitOrActiveHeader.Item1);
                }
                if (visitOrActiveHeader.Item2 != null)
                {
                    activeHeaders.Add(visitOrActiveHeader.Item2);
                }
            }
            _visitOrActiveCaches[summaryVisitActive.VisitActiveId] = Tuple.Create(visitHeayders, activeHeaders);
            summaryVisitActive.VisitHeader = visitHeayders;
            summaryVisitActive.ActiveHeader = activeHeaders;

        }

        protected override async Task<long> ReplyToReply(Reply reply, string replyContent)
        {
            // DetailId is the visit or activity the reply sits under, PId the reply being answered
            // and ReplyToUserId its author; a visit header parent gives Common, anything else
            // OnSite.
            var queryCondition = new ReplyDto()
            {
                DetailType = reply.Parent.ItemType == VisitActiveItemType.VisitHeaderItem ? CustomerVisitType.Common : CustomerVisitType.OnSite,
                DetailId = reply.VisitOrActiveId,
                PId = reply.ReplyId,
                ReplyToUserId = reply.ReplyFromUserId,
                Content = replyContent
            };

            var result = await _customerService.CreateSubsidairyVisitReply(queryCondition);

            // The id the service assigns to the new reply.
            return result.Id;
        }
        protected override async Task<long> ReplyToVisitOrActiveHeader(IVisitOrActiveHeader visitOrActiveHeader, string replyContent)
        {
            // Replies directly to the header: PId stays unset and ReplyToUserId is the header's
            // user.
            var queryCondition = new ReplyDto()
            {
                DetailType = visitOrActiveHeader.ItemType == VisitActiveItemType.VisitHeaderItem ? CustomerVisitType.Common : CustomerVisitType.OnSite,
                DetailId = visitOrActiveHeader.Id,
                Content = replyContent,
                ReplyToUserId = visitOrActiveHeader.UserId
            };

            var result = await _customerService.CreateSubsidairyVisitReply(queryCondition);

            return result.Id;
        }

        private SubsidiaryCustomerVisitSummaryQueryCondition CreateListQueryCondition(QueryVisitActiveParamArg queryParam)
        {
            // Read and Unread become the matching VisitReplyStatus; other values, or no argument
            // or filter, become null.
            VisitReplyStatus? visitReplyStatus = queryParam?.FilterParam?.VisitActiveReplyType == VisitActiveReplyType.Read ? VisitReplyStatus.Read
                : queryParam?.FilterParam?.VisitActiveReplyType == VisitActiveReplyType.Unread ? VisitReplyStatus.Unread
                : (VisitReplyStatus?)null;
            // Crux gives true, NonCrux false, otherwise null; a filter with VisitCruxType.Crux
            // therefore sends IsCrux = true.
            bool? isCrux = queryParam?.FilterParam?.VisitCruxType == VisitCruxType.Crux ? true
                            : queryParam?.FilterParam?.VisitCruxType == VisitCruxType.NonCrux ? false : (bool?)null;

            // SearchKeyword is read without a null check on queryParam, so queryParam must be
            // non-null here; IsAutoSignOut is always sent as null.
            var queryCondition = new SubsidiaryCustomerVisitSummaryQueryCondition()
            {
                CustNameOrEmpName = queryParam.SearchKeyword,
                SignInTimeBegin = queryParam.FilterParam?.StartTime,
                SignInTimeTo = queryParam.FilterParam?.EndTime,
                ReplyStatus = visitReplyStatus,
                IsCrux = isCrux,
                IsAutoSignOut = null
            };

            return queryCondition;
        }
    }
}

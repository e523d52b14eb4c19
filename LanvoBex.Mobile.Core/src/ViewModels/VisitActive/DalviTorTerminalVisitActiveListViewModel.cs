/*
 * Loads a paged list of customer visit summaries from ICustomerService, then on demand fetches the
 * visit and activity headers under one summary and posts replies to them. LoadListAsync turns the
 * filter argument into a query condition through CreateListQueryCondition and maps each returned
 * header with CreateClientCustomerHeader. LoadSummaryVisitActiveHeaderAsync keeps the headers it
 * fetches in a per-instance dictionary keyed by VisitActiveId, so a later call for the same id
 * reuses them without a request. A LoadListAsync call with resetCache set empties that dictionary.
 * The two reply methods build a reply record, send it, and return the id the service hands back.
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
    /// 个户拜访列表模型
    /// </summary>
    public class DalviTorTerminalVisitActiveListViewModel : AbsCustomerVisitActiveListViewModel
    {
        ICustomerService _customerService;
        /// <summary>
        /// Shared by every LoadListAsync call: only PageNum changes per call, and PageSize stays as
        /// set in the constructor.
        /// </summary>
        QueryPageParams _pageParams;

        /// <summary>
        /// Visit headers (Item1) and activity headers (Item2) per VisitActiveId; entries stay until
        /// a LoadListAsync call with resetCache set clears the whole dictionary.
        /// </summary>
        Dictionary<long, Tuple<List<VisitHeader>, List<ActiveHeader>>> _visitOrActiveCaches = new Dictionary<long, Tuple<List<VisitHeader>, List<ActiveHeader>>>();

        /// <param name="callBridge">回调接口</param>
        public DalviTorTerminalVisitActiveListViewModel(ICustomerVisitActiveCallBridge callBridge) : base(callBridge)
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
            // Writes the requested page into the shared page parameters, so page 3 sends PageNum =
            // 3 with the constructor's PageSize.
            _pageParams.PageNum = _pageIndex;
            var queryCondition = CreateListQueryCondition(_queryParam);
            var result = await _customerService.QueryDalviTorTerminalVisitActivesAsync(queryCondition, _pageParams)
                .ContinueWith(task =>
                {
                    // Reading task.Result rethrows a failed query wrapped in an
                    // AggregateException, which then surfaces at the await instead of turning into
                    // null.
                    var headerCollections = task.Result;
                    if (headerCollections == null)
                    {
                        // A null response is passed on as null, not as an empty sequence.
                        return null;
                    }
                    // Select is lazy, so each header is converted only when the caller enumerates
                    // the result.
                    return headerCollections.Select(customerHeader => customerHeader.CreateClientCustomerHeader());
                });

            // The cache is cleared only after the query has returned; if the query throws, the
            // await leaves before this point and the cache stays as it was.
            if (resetCache)
            {
                _visitOrActiveCaches.Clear();
            }

            return result;
        }

        protected override async Task LoadSummaryVisitActiveHeaderAsync(SummaryVisitActiveInfo summaryVisitActive, CancellationToken cancellationToken = default)
        {
            // On a hit the cached list instances themselves are handed to the summary, so the
            // summary and the cache share them.
            if (_visitOrActiveCaches.TryGetValue(summaryVisitActive.VisitActiveId, out var cacheValues))
            {
                summaryVisitActive.VisitHeader = cacheValues.Item1;
                summaryVisitActive.ActiveHeader = cacheValues.Item2;
                return;
            }

            // Narrowed to one customer and one visit/activity id, with replies included and
            // Int32.MaxValue as page size so every matching record comes back in a single page.
            var result = await _customerService.QueryDalviTorTerminalVisitOrActionListAsync(new CKAVisitOrActiveQueryCondition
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
                var visitOrActives = result.Result;
                if (visitOrActives == null)
                {
                    return null;
                }
                return visitOrActives.Select(visitOrActive =>
                {
                    // Each record yields both a visit header and an activity header; the loop
                    // below keeps only whichever of the two is not null.
                    var visitHeader = visitOrActive.CreateVisitHeader(default(VisitReplyStatus));
                    var activeHeader = visitOrActive.CreateActiveHeader(default(VisitReplyStatus));
                    return Tuple.Create(visitHeader, activeHeader);
                });
            });

            var visitHeayders = new List<VisitHeader>();
            var activeHeaders = new List<ActiveHeader>();
            // A null response gives two empty lists, which are still cached, so this id is not
            // queried again until the cache is reset.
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
            // PId is the reply being answered and ToUserId its author; the parent item's type
            // picks Common for a visit header and OnSite otherwise.
            var queryCondition = new CKAVisitOrActiveReplyInfo()
            {
                VisitType = reply.Parent.ItemType == VisitActiveItemType.VisitHeaderItem ? CustomerVisitType.Common : CustomerVisitType.OnSite,
                VisitId = reply.VisitOrActiveId,
                PId = reply.ReplyId,
                ToUserId = reply.ReplyFromUserId,
                Content = replyContent
            };

            var result = await _customerService.CreateReplyForCKAVisitOrActive(queryCondition);

            // The id of the newly created reply, as returned by the service.
            return result.Id;
        }


        protected override async Task<long> ReplyToVisitOrActiveHeader(IVisitOrActiveHeader visitOrActiveHeader, string replyContent)
        {
            // A top-level reply on a header: no PId is set, and the reply is addressed to the
            // header's own user.
            var queryCondition = new CKAVisitOrActiveReplyInfo()
            {
                VisitType = visitOrActiveHeader.ItemType == VisitActiveItemType.VisitHeaderItem ? CustomerVisitType.Common : CustomerVisitType.OnSite,
                VisitId = visitOrActiveHeader.Id,
                Content = replyContent,
                ToUserId = visitOrActiveHeader.UserId
            };

            var result = await _customerService.CreateReplyForCKAVisitOrActive(queryCondition);

            return result.Id;
        }

        private ClientCustomerVisitActiveQueryCondition CreateListQueryCondition(QueryVisitActiveParamArg queryParam)
        {
            // Read and Unread map to the matching VisitReplyStatus; any other value, or a missing
            // argument or filter, gives null.
            VisitReplyStatus? visitReplyStatus = queryParam?.FilterParam?.VisitActiveReplyType == VisitActiveReplyType.Read ? VisitReplyStatus.Read
                : queryParam?.FilterParam?.VisitActiveReplyType == VisitActiveReplyType.Unread ? VisitReplyStatus.Unread
                : (VisitReplyStatus?)null;
            // Crux maps to true and NonCrux to false, anything else to null; for example a filter
            // with VisitCruxType.NonCrux sends IsCrux = false.
            bool? isCrux = queryParam?.FilterParam?.VisitCruxType == VisitCruxType.Crux ? true
                            : queryParam?.FilterParam?.VisitCruxType == VisitCruxType.NonCrux ? false : (bool?)null;

            // SearchKeyword is read from queryParam directly, so unlike the filter fields it needs
            // a non-null queryParam; IsAutoSignOut is always left null.
            var queryCondition = new Data.Request.VisitActive.ClientCustomerVisitActiveQueryCondition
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

/*
 * Backs a customer visit and activity list. LoadListAsync pages customer summaries from
 * ICustomerService, using filters built by CreateListQueryCondition.
 * LoadSummaryVisitActiveHeaderAsync fetches the visit and activity headers behind one summary when
 * asked and caches them by VisitActiveId. The cache lasts until a list load is made with
 * resetCache set. The two reply methods post a reply either under an existing reply or directly
 * under a header, and return the id the service assigns.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.VisitActive;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.VisitActive;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive
{
    public class ClientCustomerVisitActiveListViewModel : AbsCustomerVisitActiveListViewModel
    {
        private ICustomerService _customerService;

        private QueryPageParams _pageParams;

        /// <summary>
        /// Keyed by VisitActiveId, each entry holds the visit and activity header lists built for
        /// that summary. Entries are never refreshed one at a time; LoadListAsync drops them all at
        /// once when resetCache is true.
        /// </summary>
        private Dictionary<long, Tuple<List<VisitHeader>, List<ActiveHeader>>> _visitOrActiveCaches = new Dictionary<long, Tuple<List<VisitHeader>, List<ActiveHeader>>>();

        public ClientCustomerVisitActiveListViewModel(ICustomerVisitActiveCallBridge callBridge)
            : base(callBridge)
        {
            _customerService = GetService<ICustomerService>();
            // One page object is reused for every list load. Only PageNum changes per call, and
            // PageSize keeps the base value read here at construction.
            _pageParams = new QueryPageParams
            {
                PageSize = PageSize,
                PageNum = 1
            };
        }

        protected override async Task<IEnumerable<CustomerHeader>> LoadListAsync(QueryVisitActiveParamArg _queryParam, int _pageIndex, bool resetCache = false)
        {
            // The requested index is written into the shared page object before the query, so
            // loading page 3 sends PageNum 3 with the fixed PageSize.
            _pageParams.PageNum = _pageIndex;

            var queryCondition = CreateListQueryCondition(_queryParam);

            var retList = await _customerService.QueryCustomerVisitActivesAsync(queryCondition, _pageParams).ContinueWith(result =>
            {
                // Reading Result rethrows a faulted service call wrapped in an AggregateException.
                // A null response becomes a null list, not an empty one.
                var customerHeaders = result.Result;
                if (customerHeaders == null)
                    return null;

                // Select is deferred, so CreateClientCustomerHeader runs only when the caller
                // enumerates the result.
                return customerHeaders.Select(customerHeader => customerHeader.CreateClientCustomerHeader());

            });

            if (resetCache)
            {
                // The cache is cleared only after the query returns, so headers for the old list
                // are kept until the new page has arrived.
                _visitOrActiveCaches.Clear();
            }

            return retList;
        }


        protected override async Task LoadSummaryVisitActiveHeaderAsync(SummaryVisitActiveInfo summaryVisitActive, CancellationToken cancellationToken = default)
        {
            // A cache hit hands back the same list instances stored earlier, with no service call.
            if(_visitOrActiveCaches.TryGetValue(summaryVisitActive.VisitActiveId, out var retHeader))
            {
                summaryVisitActive.VisitHeader = retHeader.Item1;
                summaryVisitActive.ActiveHeader = retHeader.Item2;
                return;
            }

            // Asks for that single visit or activity id for this customer and date, with replies
            // included. A PageSize of int.MaxValue lets every matching row come back in one page.
            var retList = _customerService.QueryCKAVisitOrActionListAsync(new CKAVisitOrActiveQueryCondition()
            {
                VisitDate = summaryVisitActive.VisitDate,
                CustIds = new List<long>() { summaryVisitActive.CustomerId},
                IsSelectReply = true,
                Ids = new List<long>() { summaryVisitActive.VisitActiveId }
            }, new QueryPageParams()
            {
                PageSize = int.MaxValue,
                PageNum = 1,
            });

            var visitAndActives = retList.ContinueWith(result =>
             {
                 // Each returned item is turned into both a visit header and an activity header
                 // using the default reply status. Either may be null and is filtered out below.
                 return result.Result.Select(visitOrActive => Tuple.Create(visitOrActive.CreateVisitHeader(default(VisitReplyStatus)), visitOrActive.CreateActiveHeader(default(VisitReplyStatus))));
             });

            var visits = new List<VisitHeader>();
            var actives = new List<ActiveHeader>();
            foreach (var visitAndActive in await visitAndActives)
            {
                if (visitAndActive.Item1 != null)
                    visits.Add(visitAndActive.Item1);
                if (visitAndActive.Item2 != null)
                    actives.Add(visitAndActive.Item2);
            }


            // The cached tuple and the summary share the same list objects, so later cache hits
            // return exactly what this call assigned.
            _visitOrActiveCaches[summaryVisitActive.VisitActiveId] = Tuple.Create(visits, actives);
            summaryVisitActive.VisitHeader = visits;
            summaryVisitActive.ActiveHeader = actives;
        }

        protected override async Task<long> ReplyToReply(Reply reply, string replyContent)
        {
            // A VisitHeaderItem parent maps to Visit and any other parent item type maps to
            // Active. PId and ToUserId point at the reply being answered and its author, which
            // makes the new reply a child of it.
            var createRet = await _customerService.CreateReplyForCKAVisitOrActive(new CKAVisitOrActiveReplyInfo
            {
                VisitType = reply.Parent.ItemType == VisitActiveItemType.VisitHeaderItem
                        ? Data.Enums.CustomerVisitType.Visit : Data.Enums.CustomerVisitType.Active,
                VisitId = reply.VisitOrActiveId,
                PId = reply.ReplyId,
                ToUserId = reply.ReplyFromUserId,
                Content = replyContent
            });

            return createRet.Id;
        }

        protected override async Task<long> ReplyToVisitOrActiveHeader(IVisitOrActiveHeader visitOrActiveHeader, string replyContent)
        {
            // Without a PId the reply is attached directly to the header and addressed to the
            // header's user.
            var createRet = await _customerService.CreateReplyForCKAVisitOrActive(new CKAVisitOrActiveReplyInfo
            {
                VisitType = visitOrActiveHeader.ItemType == VisitActiveItemType.VisitHeaderItem
                        ? Data.Enums.CustomerVisitType.Visit : Data.Enums.CustomerVisitType.Active,
                VisitId = visitOrActiveHeader.Id,
                Content = replyContent,
                ToUserId = visitOrActiveHeader.UserId
            });

            return createRet.Id;
        }

        private ClientCustomerVisitActiveQueryCondition CreateListQueryCondition(QueryVisitActiveParamArg queryParam)
        {

            // Maps the filter enums to nullable query values, and any value other than the two
            // handled cases sends null. For example, Replied gives VisitReplyStatus.Replied and
            // VisitCruxType.No gives false. queryParam itself must not be null, because
            // SearchKeyword below is read without a null check.
            VisitReplyStatus? replyStatus = queryParam?.FilterParam?.VisitActiveReplyType == VisitActiveReplyType.Replied ? VisitReplyStatus.Replied
                    : queryParam?.FilterParam?.VisitActiveReplyType == VisitActiveReplyType.NotReply
                    ? VisitReplyStatus.NotReply
                    : null;

            bool? isCrux = queryParam?.FilterParam?.VisitCruxType == Data.Models.VisitActive.VisitCruxType.Yes
                    ? true
                    : queryParam?.FilterParam?.VisitCruxType == Data.Models.VisitActive.VisitCruxType.No
                    ? false
                    : null;
            return new ClientCustomerVisitActiveQueryCondition
            {
                CustNameOrEmpName = queryParam.SearchKeyword,
                SignInTimeBegin = queryParam.FilterParam?.StartTime,
                SignInTimeTo = queryParam.FilterParam?.EndTime,
                ReplyStatus = replyStatus,
                IsCrux = isCrux,
                IsAutoSignOut = null
            };
        }


    }
}

/*
 * Backs the customer-pool visit and activity list. LoadListAsync pages customer summaries through
 * QueryCustPoolVisitActivesAsync, using filters from CreateListQueryCondition.
 * LoadSummaryVisitActiveHeaderAsync fetches one summary's visit and activity headers from
 * GetPagedCustPoolVisitAsync and caches them by VisitActiveId until a list load with resetCache
 * set. Replies are posted through CreateReplyForCKAVisitOrActive, either under a reply or directly
 * under a header, and each returns the new reply id.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.VisitActive;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive
{
    public class CustPoolVisitActiveListViewModel : AbsCustomerVisitActiveListViewModel
    {
        private readonly ICustomerService _customerService;

        private readonly QueryPageParams _pageParams;

        /// <summary>
        /// A per-summary header cache keyed by VisitActiveId. Being readonly fixes only the
        /// dictionary reference; entries are still added and cleared.
        /// </summary>
        private readonly Dictionary<long, Tuple<List<VisitHeader>, List<ActiveHeader>>> _visitOrActiveCaches = new Dictionary<long, Tuple<List<VisitHeader>, List<ActiveHeader>>>();

        public CustPoolVisitActiveListViewModel(ICustomerVisitActiveCallBridge callBridge)
           : base(callBridge)
        {
            _customerService = GetService<ICustomerService>();
            // A shared page object: PageSize is taken once from the base value, and PageNum is
            // overwritten on each list load.
            _pageParams = new QueryPageParams
            {
                PageSize = PageSize,
                PageNum = 1
            };
        }

        protected override async Task<IEnumerable<CustomerHeader>> LoadListAsync(QueryVisitActiveParamArg _queryParam, int _pageIndex, bool resetCache = false)
        {
            _pageParams.PageNum = _pageIndex;

            var queryCondition = CreateListQueryCondition(_queryParam);

            // The call is awaited directly, so a failing service call surfaces as its own
            // exception. A null response yields a null result through the ?. below.
            var  retList = await _customerService.QueryCustPoolVisitActivesAsync(queryCondition, _pageParams);
            // Select is deferred, so CreateHeader runs only when the caller enumerates the result.
            var retVal = retList?.Select(customerHeader => customerHeader.CreateHeader());
            if (resetCache)
            {
                // The cache is cleared only after the new page has arrived, so a failed query
                // leaves cached headers in place.
                _visitOrActiveCaches.Clear();
            }

            return retVal;

        }

        protected override async Task LoadSummaryVisitActiveHeaderAsync(SummaryVisitActiveInfo summaryVisitActive, CancellationToken cancellationToken = default)
        {
            // A cache hit returns the stored list instances without calling the service.
            if (_visitOrActiveCaches.TryGetValue(summaryVisitActive.VisitActiveId, out var retHeader))
            {
                summaryVisitActive.VisitHeader = retHeader.Item1;
                summaryVisitActive.ActiveHeader = retHeader.Item2;
                return;
            }


            // Requests just this visit or activity id for this customer and date, with replies
            // included. A PageSize of int.MaxValue returns all matches in one page.
            var retList = await _customerService.GetPagedCustPoolVisitAsync(new MobileVisitSignInQueryCondition
            {
                VisitDate = summaryVisitActive.VisitDate,
                CustIds = new List<long>() { summaryVisitActive.CustomerId },
                IsSelectReply = true,
                Ids = new List<long>() { summaryVisitActive.VisitActiveId }
            }, new QueryPageParams()
            {
                PageSize = int.MaxValue,
                PageNum = 1,
            });

            // Expects retList and its Items to be non-null. Each item yields a visit header and an
            // activity header with the default reply status, and the loop below drops the nulls.
            var visitAndActives = retList.Items.Select(visitOrActive => Tuple.Create(visitOrActive.CreateVisitHeader(default(VisitReplyStatus)), visitOrActive.CreateActiveHeader(default(VisitReplyStatus))));

            var visits = new List<VisitHeader>();
            var actives = new List<ActiveHeader>();
            foreach (var visitAndActive in visitAndActives)
            {
                if (visitAndActive.Item1 != null)
                    visits.Add(visitAndActive.Item1);
                if (visitAndActive.Item2 != null)
                    actives.Add(visitAndActive.Item2);
            }


            // The cache and the summary share the same list objects, so later hits return what
            // this call assigned.
            _visitOrActiveCaches[summaryVisitActive.VisitActiveId] = Tuple.Create(visits, actives);
            summaryVisitActive.VisitHeader = visits;
            summaryVisitActive.ActiveHeader = actives;
        }

        protected override async Task<long> ReplyToReply(Reply reply, string replyContent)
        {
            // A VisitHeaderItem parent maps to Visit, and anything else maps to Active. PId and
            // ToUserId target the reply being answered and its author.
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
            // No PId is set, so the reply sits directly under the header and is addressed to its
            // user.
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

        private MobileVisitSignInQueryCondition CreateListQueryCondition(QueryVisitActiveParamArg queryParam)
        {

            // Replied and NotReply map to their VisitReplyStatus values and crux Yes or No to true
            // or false. Any other value leaves the field null. queryParam must be non-null because
            // SearchKeyword is read without a guard.
            VisitReplyStatus? replyStatus = queryParam?.FilterParam?.VisitActiveReplyType == VisitActiveReplyType.Replied ? VisitReplyStatus.Replied
                    : queryParam?.FilterParam?.VisitActiveReplyType == VisitActiveReplyType.NotReply
                    ? VisitReplyStatus.NotReply
                    : null;

            bool? isCrux = queryParam?.FilterParam?.VisitCruxType == Data.Models.VisitActive.VisitCruxType.Yes
                    ? true
                    : queryParam?.FilterParam?.VisitCruxType == Data.Models.VisitActive.VisitCruxType.No
                    ? false
                    : null;
            return new MobileVisitSignInQueryCondition
            {
                CustNameOrEmpName = queryParam.SearchKeyword,
                SignInTimeBegin = queryParam.FilterParam?.StartTime,
                SignInTimeTo = queryParam.FilterParam?.EndTime,
                ReplyStatus = replyStatus.HasValue ? (int)replyStatus.Value : 0,
                IsCrux = isCrux,
                IsAutoSignOut = null
            };
        }
    }
}

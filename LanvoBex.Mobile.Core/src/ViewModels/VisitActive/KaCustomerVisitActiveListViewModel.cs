/*
 * Supplies the key-account variant of the customer visit and activity list, turning base-class
 * requests into calls on IKaService. Pages of customer headers are queried with filters built from
 * the search keyword and filter settings, and the visit and activity headers of one summary are
 * fetched on demand and kept in a cache keyed by the summary's VisitActiveId. A list load with
 * resetCache set empties that cache, so the next expanded summaries are fetched again. Replies to
 * a header or to another reply are posted as ReplyDto and return the id the service assigns.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.VisitActive;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.VisitActive;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive
{
    public class KaCustomerVisitActiveListViewModel : AbsCustomerVisitActiveListViewModel
    {
        private IKaService _kaService;
        /// <summary>
        /// A single page params object reused by every list load; only PageNum changes between
        /// calls.
        /// </summary>
        QueryPageParams _pageParams;
        /// <summary>
        /// Maps a VisitActiveId to its visit headers (Item1) and activity headers (Item2).
        /// </summary>
        Dictionary<long, Tuple<List<VisitHeader>, List<ActiveHeader>>> _visitActivesCache = new Dictionary<long, Tuple<List<VisitHeader>, List<ActiveHeader>>>();
        public KaCustomerVisitActiveListViewModel(ICustomerVisitActiveCallBridge callBridge) : base(callBridge)
        {
            _kaService = this.GetService<IKaService>();
            _pageParams = new QueryPageParams() { PageNum = 1, PageSize = this.PageSize };
        }

        protected override async Task<IEnumerable<CustomerHeader>> LoadListAsync(QueryVisitActiveParamArg _queryParam, int _pageIndex, bool resetCache = false)
        {
            // Writes the requested page into the shared params before the query reads them.
            this._pageParams.PageNum = _pageIndex;
            var condition = CreateListQueryCondition(_queryParam);
            // A null Items in the response gives a null result instead of an empty sequence.
            var customerHeaders = await _kaService.QueryCustomerVisitActivesAsync(condition, _pageParams).ContinueWith(result =>
               {
                   return result.Result.Items?.Select(original => original.CreateKaCustomerHeader());
               });
            // The cache is cleared after the new page arrives, so a refresh drops detail fetched
            // for earlier pages.
            if (resetCache)
            {
                _visitActivesCache.Clear();
            }
            return customerHeaders;
        }
        protected override async Task LoadSummaryVisitActiveHeaderAsync(SummaryVisitActiveInfo summaryVisitActive, System.Threading.CancellationToken cancellationToken = default)
        {
            // On a cache hit no request is made and the stored lists are assigned as they are.
            if (_visitActivesCache.TryGetValue(summaryVisitActive.VisitActiveId,out Tuple<List<VisitHeader>, List<ActiveHeader>> visitActivesCache))
            {
                summaryVisitActive.VisitHeader = visitActivesCache.Item1;
                summaryVisitActive.ActiveHeader = visitActivesCache.Item2;
            }
            else
            {
                // Asks for all records of this one summary id on that customer and date, with
                // replies included, in a single page of unlimited size.
                var visitActives = await _kaService.QueryVisitActiveListAsync(new VisitOrActionQueryDto() { CustomerId=summaryVisitActive.CustomerId, CreateDate= summaryVisitActive.VisitDate,IsSelectReply=true,Ids = new List<long> { summaryVisitActive.VisitActiveId } }
                    ,new QueryPageParams() { PageNum=1, PageSize=int.MaxValue }).ContinueWith(result =>
                {
                    var vvitOrActiveHeaders = result.Result.ToArray();
                    var visitHeaders = new List<VisitHeader>();
                    var activeHeaders = new List<ActiveHeader>();
                    // A record can add a visit header, an activity header, both or neither; null
                    // results from the Create methods are skipped.
                    foreach (var vvitOrActiveHeader in vvitOrActiveHeaders)
                    {
                        var visitHeader=vvitOrActiveHeader.CreateVisitHeader();
                        var activeHeader = vvitOrActiveHeader.CreateActiveHeader();
                        if (visitHeader != null)
                        {
                            visitHeaders.Add(visitHeader);
                        }
                        if (activeHeader != null)
                        {
                            activeHeaders.Add(activeHeader);
                        }
                    }
                    return Tuple.Create(visitHeaders, activeHeaders);
                });
                summaryVisitActive.VisitHeader = visitActives.Item1;
                summaryVisitActive.ActiveHeader = visitActives.Item2;
                // Stored only after a successful fetch, so a failed request leaves no entry and is
                // tried again next time.
                _visitActivesCache[summaryVisitActive.VisitActiveId] = visitActives;
            }
        }

        /// <summary>
        /// Detail type follows the parent header of the reply being answered, and PId links the new
        /// reply under that reply.
        /// </summary>
        protected override async Task<long> ReplyToReply(Models.VisitActive.Reply reply, string replyContent)
        {
            return (await _kaService.AddReplyAsync(new ReplyDto()
            {
                Content = replyContent,
                DetailType = reply.Parent.ItemType == VisitActiveItemType.VisitHeaderItem ? CustomerVisitType.Visit : CustomerVisitType.Active,
                DetailId = reply.VisitOrActiveId,
                ReplyToUserId = reply.ReplyFromUserId,
                PId = reply.ReplyId
            })).Id;
        }

        /// <summary>
        /// A top-level reply: it targets the header's own id and author, and sets no PId.
        /// </summary>
        protected override async Task<long> ReplyToVisitOrActiveHeader(IVisitOrActiveHeader visitOrActiveHeader, string replyContent)
        {
            return (await _kaService.AddReplyAsync(new ReplyDto()
            {
                Content = replyContent,
                DetailType = visitOrActiveHeader.ItemType == VisitActiveItemType.VisitHeaderItem ? CustomerVisitType.Visit : CustomerVisitType.Active,
                DetailId = visitOrActiveHeader.Id,
                ReplyToUserId = visitOrActiveHeader.UserId
            })).Id;
        }

        /// <summary>
        /// Null filter fields fall through to null conditions. Reply type maps HasReplied to
        /// Replied and HasNotReplied to NotReplied, any other value to null; crux type maps Hard to
        /// true and Soft to false, any other value to null.
        /// </summary>
        KaCustomerVisitActiveQueryCondition CreateListQueryCondition(QueryVisitActiveParamArg queryParam)
        {
            return new KaCustomerVisitActiveQueryCondition()
            {
                CustNameOrEmpName = queryParam.SearchKeyword,
                VisitTimeBegin = queryParam.FilterParam?.StartTime,
                VisitTimeEnd = queryParam.FilterParam?.EndTime,
                ReplyStatus = queryParam.FilterParam?.VisitActiveReplyType == VisitActiveReplyType.HasReplied ? VisitReplyStatus.Replied : queryParam.FilterParam?.VisitActiveReplyType == VisitActiveReplyType.HasNotReplied ? VisitReplyStatus.NotReplied : (VisitReplyStatus?)null,
                IsCrux = queryParam.FilterParam?.VisitCruxType == VisitCruxType.Hard? true : queryParam.FilterParam?.VisitCruxType == VisitCruxType.Soft ? (bool?)false : null,
            };
        }
    }
}

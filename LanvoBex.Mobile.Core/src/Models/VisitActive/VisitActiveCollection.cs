using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Models.VisitActive
{
    /// <summary>
    /// 拜访或活动汇总项目集合
    /// </summary>
    public class VisitActiveCollection : ObservableRangeCollection<IVisitActiveItem>
    {
        /// <summary>
        /// 展开 <paramref name="visitActiveInfo"/> 下的全部内容
        /// </summary>
        /// <param name="visitActiveInfo">拜访或活动汇总信息项</param>
        public void ExpandWithSummaryItem(SummaryVisitActiveInfo visitActiveInfo)
        {
            // Collects the expanded rows; if the summary is already expanded this stays empty and
            // the insert below adds nothing, so a second call never duplicates rows.
            List<IVisitActiveItem> items = new List<IVisitActiveItem>();

            if (visitActiveInfo != null)
            {
                int summaryItemIndex = IndexOf(visitActiveInfo);

                // A summary not yet in the list is appended first, so its children have an anchor
                // position.
                if (summaryItemIndex < 0)
                {
                    Add(visitActiveInfo);
                    summaryItemIndex = Count - 1;
                }

                if (!visitActiveInfo.IsExpanded)
                {
                    // ExpandItems returns the rows in display order, and the insert below places
                    // them directly after the summary row.
                    items.AddRange(ExpandItems(visitActiveInfo));
                    visitActiveInfo.IsExpanded = true;
                }

                // Inserting at summaryItemIndex + 1 puts the children after the summary row.
                this.InsertRange(summaryItemIndex + 1, items, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            }
        }

        /// <summary>
        /// 关闭 <paramref name="visitActiveInfo"/> 下的全部内容
        /// </summary>
        /// <param name="visitActiveInfo">拜访或活动汇总信息项</param>
        public void CloseExpandedWithSummaryItem(SummaryVisitActiveInfo visitActiveInfo)
        {
            if (visitActiveInfo == null)
                return;

            // Only an expanded summary has child rows in the list; a collapsed one is left
            // untouched.
            if (visitActiveInfo.IsExpanded)
            {
                // Rebuilt in the same order as ExpandItems but not reversed; the removal only
                // needs the same set of rows, not their order.
                var expandedItems = new List<IVisitActiveItem>();

                if (visitActiveInfo.VisitHeader != null)
                {
                    foreach (var visitHeader in visitActiveInfo.VisitHeader)
                    {
                        expandedItems.Add(visitHeader);

                        if (visitHeader.Replies != null && visitHeader.Replies.Any())
                            expandedItems.AddRange(visitHeader.Replies);
                    }
                }

                if (visitActiveInfo.ActiveHeader != null)
                {
                    foreach (var activeHeader in visitActiveInfo.ActiveHeader)
                    {
                        expandedItems.Add(activeHeader);

                        if (activeHeader.Replies != null && activeHeader.Replies.Any())
                            expandedItems.AddRange(activeHeader.Replies);
                    }
                }

                // Removal raises Reset rather than Remove, so bound views reload the whole list.
                RemoveRange(expandedItems, System.Collections.Specialized.NotifyCollectionChangedAction.Reset);
                visitActiveInfo.IsExpanded = false;
            }
        }

        /// <summary>
        /// 增加持久类集合项
        /// </summary>
        /// <param name="customers">持久拜访或活深完成情况</param>
        /// <param name="reset">是否重置原本呈现的内容</param>
        public async void AddHeaderItems(IEnumerable<CustomerHeader> customers, bool reset)
        {
            if (reset)
                Clear();

            var items = new List<IVisitActiveItem>();

            if (customers != null)
            {
                // The item list is built off the UI thread; AddRange after the await runs back on
                // the calling context.
                await Task.Run(() =>
                {
                    foreach (var visitActiveInfo in customers)
                    {
                        items.Add(visitActiveInfo);

                        if (visitActiveInfo.SummaryVisitActiveInfo != null)
                        {
                            items.Add(visitActiveInfo.SummaryVisitActiveInfo);

                            if (visitActiveInfo.SummaryVisitActiveInfo.IsExpanded)
                            {
                                items.AddRange(ExpandItems(visitActiveInfo.SummaryVisitActiveInfo));
                            }

                            // A divider follows each customer only when it has a summary; headers
                            // without one are not separated.
                            items.Add(new DividerItem());
                        }
                    }
                });

                AddRange(items, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            }
        }

        /// <summary>
        /// 取出展开项的拜访或活动标头项目
        /// </summary>
        /// <param name="visitActiveInfo">拜访或活动汇总信息项</param>
        /// <returns>拜访或活动项</returns>
        private IEnumerable<IVisitActiveItem> ExpandItems(SummaryVisitActiveInfo visitActiveInfo)
        {
            List<IVisitActiveItem> items = new List<IVisitActiveItem>();

            if (visitActiveInfo != null)
            {
                if (visitActiveInfo.VisitHeader != null)
                {
                    foreach (var visitHeader in visitActiveInfo.VisitHeader)
                    {
                        items.Add(visitHeader);

                        if (visitHeader.Replies != null && visitHeader.Replies.Any())
                            items.AddRange(visitHeader.Replies);
                    }
                }

                if (visitActiveInfo.ActiveHeader != null)
                {
                    foreach (var activeHeader in visitActiveInfo.ActiveHeader)
                    {
                        items.Add(activeHeader);

                        if (activeHeader.Replies != null && activeHeader.Replies.Any())
                            items.AddRange(activeHeader.Replies);
                    }
                }
            }

            // Rows are returned in display order, from the first visit header to the last
            // activity reply.
            return items;
        }

        /// <summary>
        /// 新增回拜访或活动内容
        /// </summary>
        /// <param name="visitOrActiveHeader">更新标头</param>
        /// <param name="reply">回复信息</param>
        public void InsertReply(IVisitOrActiveHeader visitOrActiveHeader, Reply reply)
        {
            // Replies is created on first use so the count below starts at zero.
            visitOrActiveHeader.Replies = visitOrActiveHeader.Replies ?? new List<Reply>();
            // The new reply goes after the header and its existing replies: header at 4 with 2
            // replies gives index 7. This assumes those replies already sit directly after the
            // header in the list. A header not in the list only gets the reply in Replies.
            int headerIndex = IndexOf(visitOrActiveHeader);
            int index = headerIndex + visitOrActiveHeader.Replies.Count + 1;
            visitOrActiveHeader.Replies.Add(reply);

            if (headerIndex >= 0)
                Insert(index, reply);
        }
    }
}

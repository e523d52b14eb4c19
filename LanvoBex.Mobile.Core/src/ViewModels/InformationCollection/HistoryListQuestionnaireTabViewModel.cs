/*
 * Loads the questionnaire history one page at a time for the paging base class and turns each
 * returned record into a tappable row. LoadDataAsync builds the query and adds a customer filter
 * only when transport arguments were given. Each row gets a tap handler that opens the
 * questionnaire detail page for that record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.InformationCollection;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Request.SaleStandards;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection
{
    /// <summary>
    /// 问卷调查的历史记录
    /// </summary>
    public class HistoryListQuestionnaireTabViewModel : BaseListPagingViewModel<QuestionnaireItemViewModel>
    {
        /// <summary>
        /// The getter creates a new SfaService on every access, so nothing is kept between loads.
        /// </summary>
        private ISfaService _sfaService => new SfaService();

        public InformationCollectionTransportArgs Argument { get; set; }

        public HistoryListQuestionnaireTabViewModel(InformationCollectionTransportArgs args = null)
        {
            Argument = args;
            RefreshAsync();
        }

        protected override async Task<List<QuestionnaireItemViewModel>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            var condition = new QueryHistoryQuestionnaireCondition()
            {
                PageNum = pageNumber,
                PageSize = 20
            };
            // Without arguments CustIds stays unset, so the query carries no customer filter; with
            // them, both the standard and the terminal customer id go into the list.
            if (Argument != null)
            {
                condition.CustIds = new List<long>() { Argument.StandardCustomerId,Argument.TerminalCustomerId };
            }
            // task.Result rethrows a failed request as an AggregateException inside the
            // continuation; the last argument is the continuation's cancellation token.
            return await _sfaService.GetQuestionnaireHistroyList(condition).ContinueWith(task =>
                task.Result.Items.Select(item => new QuestionnaireItemViewModel(item)
                {
                    TappedAction = async (id, name) =>
                    {
                        // Argument is read when the row is tapped, not when the page loaded, so a
                        // later change to it changes where the tap goes; without it the page gets
                        // zero for both customer ids.
                        if (Argument == null)
                        {
                            await NavigationHelper.PushPageAsync(() =>
                                new QuestionnaireDetailPage(item.Id, 1, 0, 0, name, recordId: item.RecordId));
                        }
                        else
                        {
                            // The detail page takes the terminal customer id before the standard
                            // one, the reverse of the order in the query filter.
                            await NavigationHelper.PushPageAsync(() =>
                                new QuestionnaireDetailPage(item.Id, 1, Argument.TerminalCustomerId, Argument.StandardCustomerId, name, recordId: item.RecordId));
                        }
                    }

                }).ToList(),
             cancellationToken);
        }
    }
}

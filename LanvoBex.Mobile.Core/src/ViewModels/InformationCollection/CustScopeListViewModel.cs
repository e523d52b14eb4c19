/*
 * Loads a customer's questionnaires and sale-standard entries at the same time and exposes them as
 * bindable lists whose tapped items open detail pages. Each loader clears its collection, awaits
 * its service, maps the results to item view models, flags the final one with IsLast and adds the
 * batch on the main thread. The loaders, the tap actions and the history command all read
 * Argument, so it must be assigned before Initialize runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.InformationCollection;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Request.Sfa;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using Command = Xamarin.Forms.Command;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection
{
    public class CustScopeListViewModel : ViewModelBase
    {
        #region Private Fields

        private readonly ISfaService _service = DependencyService.Resolve<ISfaService>();
        private readonly ISaleStandardService _saleStandardService = DependencyService.Resolve<ISaleStandardService>();
        private string _customerName;
        private string _customerCode;
        private bool _hasSaleStandard;

        #endregion

        #region Public Properties

        internal long CustomerId { get; set; }
        internal InformationCollectionTransportArgs Argument { get; set; }
        
        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }
        
        public string CustomerCode
        {
            get => _customerCode;
            set => SetProperty(ref _customerCode, value);
        }
        
        /// <summary>
        /// Passed to the history page by GoHistoryCommand.
        /// </summary>
        public bool HasSaleStandard
        {
            get => _hasSaleStandard;
            set => SetProperty(ref _hasSaleStandard, value);
        }
        
        public ObservableRangeCollection<QuestionnaireItemViewModel> QuestionnaireItems { get; } =
            new ObservableRangeCollection<QuestionnaireItemViewModel>();

        public ObservableRangeCollection<SaleStandardItemViewModel> SaleStandardItems { get; } =
            new ObservableRangeCollection<SaleStandardItemViewModel>();

        #endregion

        #region Public Methods

        public override async Task Initialize()
        {
            // Both loaders run concurrently, and Initialize finishes only after both have
            // completed.
            await Task.WhenAll(new System.Collections.Generic.List<Task>()
            {
                GetQuestionnairesAsync(),
                GetSaleStandardListAsync()
            });
        }

        #endregion


        #region Command

        private async Task GetQuestionnairesAsync()
        {
            await Proxy.GuardAsync(async () =>
            {
                // Clearing first keeps repeated Initialize calls from stacking duplicates, but the
                // clear runs on the calling thread while the refill is marshalled to the main
                // thread.
                QuestionnaireItems.Clear();
                await _service.GetCustScopeQuestionnairesAsync(new QuestionnaireCustScopeQueryCondition()
                {
                    CustId = Argument.TerminalCustomerId,
                    StandardCustId = Argument.StandardCustomerId
                }).ContinueWith(task =>
                {
                    // If the service task failed, task.Result throws an AggregateException here,
                    // and the awaited continuation passes it out to GuardAsync.
                    var items = task.Result
                        .Select(item => new QuestionnaireItemViewModel(item)
                        {
                            TappedAction = async (id, name) =>
                            {
                                // The lambda reads Argument when tapped rather than when built, so
                                // later changes to Argument affect the page that opens.
                                await NavigationHelper.PushPageAsync(() => new QuestionnaireDetailPage(id,
                                    2, Argument.TerminalCustomerId,
                                    Argument.StandardCustomerId, name, Argument.Address));
                            }
                        }).ToList();
                    // On an empty result nothing is added, and the collection stays cleared.
                    if (items.Count > 0)
                    {
                        // Only the final item is flagged; for three items that is items[2].
                        items[items.Count - 1].IsLast = true;
                        // The continuation may run off the UI thread, so the bound collection is
                        // updated on the main thread. BeginInvoke does not wait, so the outer
                        // await can finish before the items appear.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            QuestionnaireItems.AddRange(items);
                        });
                    }
                });
            });
        }
        
        private async Task GetSaleStandardListAsync()
        {
            await Proxy.GuardAsync(async () =>
            {
                SaleStandardItems.Clear();
                await _saleStandardService.GetSaleStandardListAsync(Argument.StandardCustomerId)
                    .ContinueWith(task =>
                    {
                        var items = task.Result
                            .Select(item => new SaleStandardItemViewModel(item)
                            {
                                TappedAction = async (id, _) =>
                                {
                                    // This mutates the shared Argument, so IsLocal stays true for
                                    // later taps and for the history page.
                                    Argument.IsLocal = true;
                                    await NavigationHelper.PushPageAsync(() => new FillSalesStandardMainPage(id, Argument));
                                }
                            }).ToList();
                        if (items.Count > 0)
                        {
                            items[items.Count - 1].IsLast = true;
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                SaleStandardItems.AddRange(items);
                            });
                        }
                    });
            });
        }

        /// <summary>
        /// A new Command is created each time the property is read.
        /// </summary>
        public ICommand GoHistoryCommand => new Command(async () =>
            await NavigationHelper.PushPageAsync(new HistoryListPage(Argument, HasSaleStandard)));

        #endregion
    }
}

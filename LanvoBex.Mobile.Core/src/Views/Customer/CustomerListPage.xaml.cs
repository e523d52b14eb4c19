/*
 * Code-behind for a customer list page that shows a drop-down filter panel for whichever tab is
 * current when the bound view model reports that the filter has opened. Setting the binding
 * context hooks two callbacks into the view model. The filter callback picks or builds the tab's
 * filter page, wires its submit and cancel actions to view-model commands, and shows it over the
 * app's main page, anchored at the top of CotainerLayout. Filter pages for the client, DalviTor
 * terminal and Kv tabs are cached and reused; the other tabs get a new page on every opening.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Fb = LanvoBex.Mobile.Core.ViewModels.Customer.Fb;
using PotentialViewModel = LanvoBex.Mobile.Core.ViewModels.Customer.Potential;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Views.Customer.Subsidiary;
using LanvoBex.Mobile.Core.Views.Potential;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerListPage
    {
        /// <summary>
        /// Built on the first Kv opening and reused afterwards, so it keeps the callbacks and
        /// filter parameter it was constructed with.
        /// </summary>
        private CustomerKvFilterPage _customerKvFilterPage;

        private CustomerClientFilterPage _customerClientFilterPage;

        /// <summary>
        /// Same page type as the client filter but built with true, held as a separate instance so
        /// each tab keeps its own filter state.
        /// </summary>
        private CustomerClientFilterPage _customerDalviTorFilterPage;

        private CustomerListViewModel _viewModel;

        public CustomerListPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A null context leaves _viewModel null and skips the wiring; a context of another
            // type makes the cast throw.
            _viewModel = (CustomerListViewModel)BindingContext;
            if (_viewModel != null)
            {
                // Plain assignment, so each view model holds only this page's handlers, and the
                // handlers come from whichever view model was bound last.
                _viewModel.FilterOpenStateChanged = OnFilterOpenStateChanged;
                _viewModel.TabFromTabItemChanged = OnTabItemChanged;
            }
        }

        private void OnTabItemChanged(int index)
        {
        }

        /// <summary>
        /// An async void handler, so the view model that raises it cannot await the panel being
        /// shown.
        /// </summary>
        private async void OnFilterOpenStateChanged(FilterOpenStateArgs e)
        {
            // Only an opening signal shows a panel; a closing signal is ignored here.
            if (!e.FilterOpen)
            {
                return;
            }

            var page = Application.Current.MainPage;
            switch (e.CurrentTab)
            {
                case ViewModels.Customer.Fb.CustomerListTab.CustomerClient:
                    if (_customerClientFilterPage == null)
                    {
                        _customerClientFilterPage = new CustomerClientFilterPage(false)
                        {
                            SubmitCommand = _viewModel.QueryCustomerClientFilterCommand,
                            CancelCommand = _viewModel.CancelFilterCommand
                        };
                        // Load gets true on the first build and false when the cached page is
                        // reopened, which tells the filter view model which case it is in.
                        _customerClientFilterPage.ViewModel.Load(true);
                    }
                    else
                    {
                        _customerClientFilterPage.ViewModel.Load(false);
                    }

                    await page.ShowAsDownAsync(shadowDivider, _customerClientFilterPage, true,
                        CotainerLayout.Bounds.Top, _viewModel);

                    break;

                case ViewModels.Customer.Fb.CustomerListTab.DalviTorTerminal:

                    if (_customerDalviTorFilterPage == null)
                    {
                        _customerDalviTorFilterPage = new CustomerClientFilterPage(true)
                        {
                            SubmitCommand = _viewModel.QueryDalviTorTerminalFilterCommand,
                            CancelCommand = _viewModel.CancelFilterCommand
                        };
                    }

                    await page.ShowAsDownAsync(shadowDivider, _customerDalviTorFilterPage, true,
                        CotainerLayout.Bounds.Top, _viewModel);

                    break;

                case ViewModels.Customer.Fb.CustomerListTab.CustomerKv:
                    if (_customerKvFilterPage == null)
                    {
                        // The CustomerKvFilterParam value read at first opening is the one the
                        // cached page keeps, even if the view model later assigns a new object to
                        // that property.
                        _customerKvFilterPage =
                            new CustomerKvFilterPage(result => { _viewModel.QueryCustomerKvFilterCommand?.Execute(result); },
                                () => { _viewModel.CancelFilterCommand?.Execute(null); }, _viewModel.CustomerKvFilterParam);
                    }

                    await page.ShowAsDownAsync(shadowDivider, _customerKvFilterPage, true,
                        CotainerLayout.Bounds.Top, _viewModel);
                    break;

                case ViewModels.Customer.Fb.CustomerListTab.HighSeasCustomer:
                    // Built fresh each time from the current HighSeasFilterParam. Its submit
                    // callback calls Execute without a null check, so
                    // QueryHighSeasCustomerFilterCommand must be set.
                    var page1 = new HighSeasCustomerListFilterPage(_viewModel.HighSeasFilterParam,
                        param => { _viewModel.QueryHighSeasCustomerFilterCommand.Execute(param); },
                        () => { _viewModel.CancelFilterCommand?.Execute(null); });
                    await page.ShowAsDownAsync(shadowDivider, page1, true,
                        CotainerLayout.Bounds.Top, _viewModel);
                    break;
                case ViewModels.Customer.Fb.CustomerListTab.CustomerPotinal:
                    // A new page on every opening, so it always receives the current
                    // PotentialCustomerFilterParam.
                    var page2 = new PotentialCustomerFilterPage(
                        result => { _viewModel.QueryPotentialCustomerFilterCommand?.Execute(result); },
                        () => { _viewModel.CancelFilterCommand?.Execute(null); },
                        _viewModel.PotentialCustomerFilterParam);
                    await page.ShowAsDownAsync(shadowDivider, page2, true,
                        CotainerLayout.Bounds.Top, _viewModel);
                    break;
                case ViewModels.Customer.Fb.CustomerListTab.SubsidiaryCustomer:
                    // A new page on every opening, with no parameter passed in; it is connected to
                    // the view model only through its two commands.
                    var page3 = new SubsidiaryCustomerListFilterPage()
                    {
                        SubmitCommand = _viewModel.QuerySubsidiaryCustomerFilterCommand,
                        CancelCommand = _viewModel.CancelFilterCommand
                    };
                    await page.ShowAsDownAsync(shadowDivider, page3, true,
                        CotainerLayout.Bounds.Top, _viewModel);
                    break;
                // No filter panel exists for None, so nothing is shown.
                case ViewModels.Customer.Fb.CustomerListTab.None:
                    break;
            }
        }
    }
}

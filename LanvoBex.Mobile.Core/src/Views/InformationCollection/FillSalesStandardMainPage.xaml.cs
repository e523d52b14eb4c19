/*
 * Hosts a multi-section sales-standard form whose per-tab data lives in one view model and its
 * child view models. The constructor attaches a Changing callback so the view model can detach all
 * six section views and show a spinner while its data changes, then rebind them when it is done.
 * The view model is initialized only on the page's first appearance, and a draft is saved every
 * time the page disappears. Before committing, CheckEmptyAndScroll checks every tab and section in
 * a fixed order, switches to the first tab that has an invalid item, shows that item's message and
 * scrolls to it.
 */
using System;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.ViewModels.InformationCollection;
using LanvoBex.Mobile.Data.Models.Sfa;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using System.Linq;

namespace LanvoBex.Mobile.Core.Views.InformationCollection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FillSalesStandardMainPage : ContentPage
    {
        /// <summary>
        /// Serves as the page's BindingContext and supplies each section view's own BindingContext.
        /// </summary>
        private readonly FillSalesStandardMainViewModel _viewModel;
        /// <summary>
        /// Becomes true after the first OnAppearing, so that coming back to this page does not call
        /// Initialize again.
        /// </summary>
        private bool _initialized = false;
        public FillSalesStandardMainPage(long saleStandardId, InformationCollectionTransportArgs args)
        {
            // The view model is created before InitializeComponent, but the section views it feeds
            // exist only after that call, which is why the Changing callback is attached
            // afterward.
            this.BindingContext = _viewModel = new FillSalesStandardMainViewModel(saleStandardId, args);
            InitializeComponent();
            _viewModel.Changing = changing =>
            {
                // True means the view model is about to change its data: every section view is
                // detached from its child view model and the spinner runs while the change is in
                // progress.
                if (changing)
                {
                    SaleskuView.BindingContext = null;
                    DetailSkuView.BindingContext = null;
                    ShelfView.BindingContext = null;
                    ExhibitionView.BindingContext = null;
                    MerchandisingView.BindingContext = null;
                    GoldView.BindingContext = null;
                    LoadingView.IsRunning = true;
                }
                else
                {
                    // False means the change is finished: each view is rebound by reading the view
                    // model's child properties again, so any instance replaced during the change
                    // is picked up, and the spinner stops.
                    SaleskuView.BindingContext = _viewModel.SKUTargetViewModel;
                    DetailSkuView.BindingContext = _viewModel.SKUDetailViewModel;
                    ShelfView.BindingContext = _viewModel.ShelfViewModel;
                    ExhibitionView.BindingContext = _viewModel.ExhibitionViewModel;
                    MerchandisingView.BindingContext = _viewModel.MerchandisingViewModel;
                    GoldView.BindingContext = _viewModel.GoldShopViewModel;
                    LoadingView.IsRunning = false;
                }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (!_initialized)
            {
                _viewModel.Initialize();
            }
            _initialized = true;

        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // This runs on every disappearance, including when another page is pushed over this
            // one, so the draft holds the latest input even if the user never commits.
            _viewModel.SaveDraftCommand.Execute(null);
        }

        /// <summary>
        /// Returns true only when every item of every tab is valid. For each tab index i it checks
        /// SKU targets, SKU details, shelves, exhibitions and merchandising, in that order, and
        /// then gold data for gold shops on oil-rice tabs. The first failure ends the whole scan.
        /// Each section's collection is indexed by the same i as TabModels, so each one must hold
        /// at least TabModels.Count lists.
        /// </summary>
        async Task<bool> CheckEmptyAndScroll()
        {
            // Holds the validation text of the failing item and is read only when result is false.
            var message = default(string);
            var result = true;
            // After a failure, this is the failing item's position within its section and picks
            // the child to scroll to.
            var checkIndex = -1;
            Layout<View> anchorLayout = null;
            // The vertical offsets of these views are added up to reach the failing section inside
            // the scroll view.
            View[] yViews = null;

            for (var i = 0; i < _viewModel.TabModels.Count; i++)
            {
                var skuTargets = _viewModel.SKUTargetViewModel.SKUTargets[i];
                checkIndex = 0;
                while (checkIndex < skuTargets.Count)
                {
                    if (!skuTargets[checkIndex].CheckValid(out message))
                    {
                        // The tab is switched to i before scrolling so that the failing item is
                        // the one shown on screen.
                        await _viewModel.ChangeTabDataAsync(i);
                        yViews = new[] { SaleskuView };
                        anchorLayout = SaleskuView.ContainerLayout;
                        result = false;
                        break;
                    }
                    checkIndex++;
                }
                if (!result)
                {
                    break;
                }

                var skuDetails = _viewModel.SKUDetailViewModel.SkuDetails[i];
                checkIndex = 0;
                while (checkIndex < skuDetails.Count)
                {
                    if (!skuDetails[checkIndex].CheckValid(out message))
                    {
                        await _viewModel.ChangeTabDataAsync(i);
                        yViews = new[] { DetailSkuView };
                        anchorLayout = DetailSkuView.ContainerLayout;
                        result = false;
                        break;
                    }
                    checkIndex++;
                }
                if (!result)
                {
                    break;
                }

                var shelfItems = _viewModel.ShelfViewModel.Shelfs[i];
                checkIndex = 0;
                while (checkIndex< shelfItems.Count)
                {
                    if (!shelfItems[checkIndex].CheckValid(out message))
                    {
                        await _viewModel.ChangeTabDataAsync(i);
                        yViews = new[] { ShelfView };
                        anchorLayout = ShelfView.ContainerLayout;
                        result = false;
                        break;
                    }
                    checkIndex++;
                }
                if(!result)
                {
                    break;
                }

                var exhibitions = _viewModel.ExhibitionViewModel.All[i];
                checkIndex = 0;
                while (checkIndex < exhibitions.Count)
                {
                    if (!exhibitions[checkIndex].CheckValid(out message))
                    {
                        await _viewModel.ChangeTabDataAsync(i);
                        yViews = new View[] { ExhibitionView };
                        anchorLayout = ExhibitionView.ContainerLayout;
                        result = false;
                        break;
                    }
                    checkIndex++;
                }
                if (!result)
                {
                    break;
                }

                var Merchandisings = _viewModel.MerchandisingViewModel.All[i];
                checkIndex = 0;
                while(checkIndex < Merchandisings.Count)
                {
                    if (!Merchandisings[checkIndex].CheckValid(out message))
                    {
                        await _viewModel.ChangeTabDataAsync(i);
                        yViews = new View[] { MerchandisingView };
                        anchorLayout = MerchandisingView.ContainerLayout;
                        result = false;
                        break;
                    }
                    checkIndex++;
                }
                if (!result)
                {
                    break;
                }

                if (_viewModel.IsGold)
                {
                    if (_viewModel.TabModels[i].IsOilRiceProdLine)
                    {
                        // The gold check reports its own failing index through checkIndex, and its
                        // break leaves the tab loop directly.
                        if (!_viewModel.GoldShopViewModel.CheckValid(out message, out checkIndex))
                        {
                            await _viewModel.ChangeTabDataAsync(i);
                            // Both offsets are added because the code treats the choice layout as
                            // sitting inside ChoiceContainerFrame, which in turn sits inside
                            // GoldView.
                            yViews = new View[] { GoldView, GoldView.ChoiceContainerFrame };
                            anchorLayout = GoldView.ChoiceContainerLayout;
                            result = false;
                            break;
                        }
                    }
                }

                if (!result)
                {
                    break;
                }
            }

            if (!result)
            {
                // The toast shows the message of the first failing item only.
                UserDialogs.Instance.Toast(message);
                if (yViews!=null)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (Device.RuntimePlatform == Device.iOS)
                        {
                            // 在IOS设备上，当弹出提示后，滑动会更新View的Y属性，导致滑动不生效，需要强制等待
                            await Task.Delay(100);
                        }
                        // Bounds.Y is relative to each view's parent, so offsets are added down
                        // the chain. For example, SaleskuView at 200, its ContainerLayout at 40
                        // and failing child 3 at 300 give a scroll target of 540.
                        var y = yViews?.Sum(v => v.Bounds.Y) ?? 0;
                        // Only the gold check can leave a negative checkIndex; in that case the
                        // scroll goes to the section's top instead of indexing Children.
                        if (anchorLayout!=null && checkIndex>=0)
                        {
                            y += anchorLayout.Bounds.Y + anchorLayout.Children[checkIndex].Bounds.Y;
                        }
                        await ScrollView.ScrollToAsync(0, y, false);
                    });
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is async void because it is an event handler. The commit runs only after validation
        /// passes, and a null CommitCommand makes the click do nothing.
        /// </summary>
        async void CommitButtonClicked(object sender, EventArgs e)
        {
            if (!await CheckEmptyAndScroll())
            {
                return;
            }

            _viewModel.CommitCommand?.Execute(null);
        }
    }
}

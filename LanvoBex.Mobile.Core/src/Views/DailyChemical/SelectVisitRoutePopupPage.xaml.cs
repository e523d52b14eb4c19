/*
 * Shows a popup for picking a visit route and returns the choice to the caller through Dismiss, or
 * null when cancelled or the background is tapped. Saving needs a selection; the route is stored
 * through the view model and turned into a SelectedVisitRoute. Creating a route pushes a web page
 * over the popup and hides the popup until that page is destroyed. Then the list is reloaded and
 * the popup is shown again.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.DaliyChemical;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.DaliyChemical;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.DailyChemical
{
    //选择拜访路线
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectVisitRoutePopupPage : ResultPopup<SelectedVisitRoute>
    {
        /// <summary>
        /// True only while the create-route web page is open. It is set in CreateRouteClicked, read
        /// by OnBackButtonPressed and cleared in CreateRoutePageDestroyed.
        /// </summary>
        private bool _openRoute;
        public SelectVisitRoutePopupPage(long selectedId)
        {
            InitializeComponent();
            ViewModel.Init(selectedId);
        }

        private void CancelClicked(object sender, EventArgs e) => Dismiss(null);

        private void SaveClicked(object sender, EventArgs e)
        {
            var select = ViewModel.Selected;
            if (select == null)
            {
                DependencyService.Get<IToastService>().ShowToastAsync("请选择访问路线", 2500);
                return;
            }
            ViewModel.SaveRoute(select);
            var selectedVisitRoute = new SelectedVisitRoute
            {
                Id = select.Id,
                Name = select.Name,
                StdCustIds = select.Details?.Select(s => s.StandardShopID).ToList() ?? new List<long>()
            };
            Dismiss(selectedVisitRoute);
        }

        private void OnBackgroundClick(object sender, EventArgs e) => Dismiss(null);

        private async void CreateRouteClicked(object sender, EventArgs e)
        {
            var page = new WebContentPage(ApiConstants.CreateVisitRoute, null, null, null, null, true,
                new Config { ShowToolbar = false, ShowStatusBar = false });
            page.PageDestroyed += CreateRoutePageDestroyed;
            // The popup is hidden and made click-through rather than dismissed, so it can be
            // restored when the web page closes.
            Opacity = 0;
            _openRoute = true;
            InputTransparent = true;
            NavigationHelper.PushPageAsync(page, true, false, null, false, null);
        }

        protected override bool OnBackButtonPressed()
        {
            var navigation = NavigationHelper.GetNavigation(false);
            // A null navigation makes this comparison false, so the method returns false and the
            // default back handling runs.
            if (navigation?.NavigationStack.Count > 1)
            {
                // With the route page open, the back press pops that page and is consumed, so the
                // popup stays.
                if (_openRoute)
                {
                    NavigationHelper.PopPageAsync(true, null, false, false, null);
                    return true;
                }
            }
            return false;
        }


        private void CreateRoutePageDestroyed(object sender, EventArgs e)
        {
            // Detaching the handler means it runs once for each route page that is opened.
            if (sender is BasePage page)
                page.PageDestroyed -= CreateRoutePageDestroyed;
            // Reloads the routes so that one just created can be selected.
            ViewModel.RefreshAsync();
            Opacity = 1;
            InputTransparent = false;
            _openRoute = false;
        }
    }
}

/*
 * Lists customers to relate to a source customer whose id is handed to the view model. A wrapped
 * success callback runs the caller's action and then closes this page. It is attached to the view
 * model only while the page is visible.
 */
using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms.Xaml;


namespace LanvoBex.Mobile.Core.Views.Customer.Review
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RelateCustomerListPage : BasePage
    {
        private readonly Action _relateSucceed;

        public RelateCustomerListPage(long srcCustomerId,Action relateSucceed)
        {
            InitializeComponent();
            ViewModel.SourceCustId = srcCustomerId;
            // A null relateSucceed still pops the page; otherwise the caller's action runs first.
            _relateSucceed = () =>
            {
                relateSucceed?.Invoke();
                NavigationHelper.PopPageAsync();
            };
        }

        protected override void OnCreate()
        {
            // The refresh is not awaited, so base OnCreate runs while loading continues.
            ViewModel.RefreshAsync();
            base.OnCreate();
        }

        protected override void OnAppearing()
        {
            ViewModel.RelateSucceed = _relateSucceed;
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Clearing here, with reattachment in OnAppearing, keeps the callback set only while
            // the page is shown.
            ViewModel.RelateSucceed = null;
            base.OnDisappearing();
        }
    }
}

/*
 * Turns a month-year picker selection into a year-offset, two-digit-month string and stores it on
 * the page's customer detail view model.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.UI.Views.Options;
using LanvoBex.Mobile.Core.Views.Base;
using SkiaSharp;
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.UI.Views;

namespace LanvoBex.Mobile.Core.Views
{
    [EventTrack("FbCustomerDetailPage")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerDetailPage : BasePage
    {
        public CustomerDetailPage()
        {
            InitializeComponent();

            (BindingContext as CustomerDetailViewModel).PopAction = OnBackButtonPressed;
        }

        /// <summary>
        /// Casts the binding context directly, so it throws if that context is not a
        /// CustomerDetailViewModel.
        /// </summary>
        void OnMonthYearChanged(object sender, MonthYearEventArgs e)
        {
            int year = e.SelectedMonthYear.Year;
            int month = e.SelectedMonthYear.Month;
            // Subtracts 1911 from the year and pads the month, so March 2023 becomes "11203".
            string dateformat = $"{year - 1911}{(month < 10 ? "0" + month : month.ToString())}";
            var vw = (CustomerDetailViewModel)BindingContext;
            vw.SelectedYYYMM = dateformat;
        }
    }
}

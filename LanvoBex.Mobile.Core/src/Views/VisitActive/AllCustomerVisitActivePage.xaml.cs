using System;
using System.ComponentModel;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    /// <summary>
    /// Visits and activities of all the rep's customers, one tab per customer kind the rep may see,
    /// with search, a filter popup and a reply box.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllCustomerVisitActivePage : BasePage
    {
        /// <summary>
        /// backCallback runs when the view model reports that its detail page was left.
        /// </summary>
        public AllCustomerVisitActivePage(Action backCallback = null)
        {
            InitializeComponent();
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
            if (backCallback != null)
            {
                viewModel.DetailPagePoped += (sender, arg) => backCallback.Invoke();
            }
        }

        /// <summary>
        /// Opening the filter shows the filter popup; it closes itself and reports back through the
        /// view model's filter commands.
        /// </summary>
        private async void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(viewModel.FilterOpen) && viewModel.FilterOpen)
            {
                await NavigationHelper.PushPopupAsync(new VisitActiveListFilterPage(
                    filterParam => viewModel.FilterCommand.Execute(filterParam),
                    () => viewModel.CancelFilterCommand.Execute(null)));
            }
        }
    }
}

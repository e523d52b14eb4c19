/*
 * Shows a customer's visit or action list page, taking its view model from the XAML binding
 * context. The constructor stores the customer id and type as the page-creation parameter, then
 * subscribes to the view model's property changes. When IsOpenFilter becomes true, a filter popup
 * opens below the toolbar. The popup's commit and cancel callbacks run the view model's matching
 * commands.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CKAVisitOrActionListPage : Base.BasePage
    {
        private CKAVisitOrActionListViewModel _viewModel;

        public CKAVisitOrActionListPage(long customerId, BusinessCustomerType customerType = BusinessCustomerType.ClientOrNPSM)
        {
            // Id and type travel together as one tuple; when no type is given it is ClientOrNPSM.
            OnPageCreateCommandParameter = new Tuple<long, BusinessCustomerType>(customerId, customerType);

            InitializeComponent();

            // The cast throws InvalidCastException if the XAML binding context is a different
            // type.
            _viewModel = (CKAVisitOrActionListViewModel)BindingContext;

            _viewModel.PropertyChanged += ViewModelPropertyChanged;
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Only a change to true opens the filter; a change back to false falls through to
                // default and does nothing.
                case nameof(_viewModel.IsOpenFilter) when _viewModel.IsOpenFilter:
                    OpenFilterPage();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only forwards to the base implementation, keeping caller-name resolution.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }

        private async void OpenFilterPage()
        {
            //　フィルター画面の表示とイベントを追加
            var filterPage = new ClientCustomerVisitActiveFilterPage((filterParam) =>
            {
                // Whatever parameter the popup reports is passed unchanged to the commit command.
                _viewModel.CommitFilterCommand.Execute(filterParam);
            },
            () =>
            {
                _viewModel.CancelFilterCommand.Execute(null);
            });

            // ポップアップを表示
            await this.ShowAsDownAsync(toolBar, filterPage, true, 8d, null);
        }
    }
}

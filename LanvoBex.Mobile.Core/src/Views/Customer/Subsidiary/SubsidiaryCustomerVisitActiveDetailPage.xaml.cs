/*
 * Hosts a page built for one customer id and opens a filter popup whenever its view model asks for
 * one. The constructor stores the id as the page-create parameter, loads the XAML, then keeps the
 * base page's view model and listens to its property changes. When IsOpenFilter turns true, a
 * popup is shown against the toolbar, and its two callbacks send the user's choice back into the
 * view model's commit or cancel command.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;
using LanvoBex.Mobile.Core.Views.Base;
using Microsoft.AppCenter.Analytics;
using MvvmCross;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.ViewModels;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Refit;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubsidiaryCustomerVisitActiveDetailPage : BasePage
    {

        private SubsidiaryCustomerVisitActiveDetailViewModel _viewModel;

        public SubsidiaryCustomerVisitActiveDetailPage(long customerId) : base()
        {
            // Set first, ahead of XAML loading and the view model lookup.
            this.OnPageCreateCommandParameter = customerId;
            InitializeComponent();

            this._viewModel = this.viewModel;
            this._viewModel.PropertyChanged += ViewModelPropertyChanged;
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes are ignored, and a change to false does nothing, so a popup
            // opens only when IsOpenFilter becomes true.
            if (string.Equals(e.PropertyName, nameof(this._viewModel.IsOpenFilter)))
            {
                if (this._viewModel.IsOpenFilter)
                {
                    OpenFilterPage();
                }
            }
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }

        private async void OpenFilterPage()
        {
            // The first callback passes the popup's filter value unchanged to CommitFilterCommand,
            // and the second runs CancelFilterCommand with no parameter.
            var popup = new ClientCustomerVisitActiveFilterPage(
                (filterParam) => {
                    this._viewModel.CommitFilterCommand.Execute(filterParam);
                }, () => {
                    this._viewModel.CancelFilterCommand.Execute(null);
                }
            );

            // The popup is shown through the ShowAsDownAsync extension, with toolBar passed as the
            // anchor.
            await this.ShowAsDownAsync(this.toolBar, popup);
        }
    }
}

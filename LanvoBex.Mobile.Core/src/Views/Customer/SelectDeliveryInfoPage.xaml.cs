/*
 * Popup page that shows a customer's contacts as delivery choices, handing the given list to the
 * view model from its markup and forwarding a selection callback to it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Data.Shared.Customer;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectDeliveryInfoPage : PopupPage
    {
        SelectDeliveryInfoViewModel _viewModel;

        public SelectDeliveryInfoPage(List<Custcontact> custcontacts)
        {
            InitializeComponent();
            // Read only after InitializeComponent, since the markup loaded there is what can
            // supply this binding context.
            _viewModel = BindingContext as SelectDeliveryInfoViewModel;
            // A null list is skipped, leaving the choices empty.
            if (custcontacts != null)
            {
                _viewModel.DeliveryInfos.AddRange(custcontacts, NotifyCollectionChangedAction.Add);
            }
        }

        /// <summary>
        /// Write-only; the value is stored on the view model rather than on the page.
        /// </summary>
        public Action<Custcontact> Callback { set => _viewModel.Callback = value; }
    }
}

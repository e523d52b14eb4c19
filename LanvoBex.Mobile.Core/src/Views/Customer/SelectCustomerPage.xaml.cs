using System;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// Page picking one customer (from the local store when isLocal) for another screen; the
    /// picked customer goes to Callback and the page closes.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectCustomerPage : BasePage
    {
        private bool _initialized;

        public SelectCustomerPage(bool isLocal)
        {
            InitializeComponent();
            viewModel.IsLocal = isLocal;
        }

        public Action<CustomerQueryRetDto> Callback
        {
            get => viewModel.Callback;
            set => viewModel.Callback = value;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (_initialized)
            {
                return;
            }
            _initialized = true;
            viewModel.BeginRequest();
        }
    }
}

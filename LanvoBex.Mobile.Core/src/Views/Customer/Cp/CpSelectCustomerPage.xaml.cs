using System;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    /// <summary>
    /// Page picking one consumer-goods customer (from the local store when isLocal) for another
    /// screen; the picked customer goes to SelectedCallBack and the page closes.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CpSelectCustomerPage : BasePage
    {
        private bool _initialized;

        public CpSelectCustomerPage(bool isLocal)
        {
            InitializeComponent();
            viewModel.IsLocal = isLocal;
        }

        public Action<CustomerQueryRetDto> SelectedCallBack
        {
            get => viewModel.CpCallback;
            set => viewModel.CpCallback = value;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (_initialized)
            {
                return;
            }
            _initialized = true;
            viewModel.RefreshAsync();
        }
    }
}

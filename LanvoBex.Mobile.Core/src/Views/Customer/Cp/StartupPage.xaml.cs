using System;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    /// <summary>
    /// First step of adding a consumer-goods customer: pick the branch (户头) and the customer
    /// channel; OK raises Completed with what was picked, Cancel raises Cancelled. arg may limit
    /// the channels offered.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartupPage : PopupPage
    {
        private bool _initialized;

        public StartupPage(StartupArg arg = null)
        {
            InitializeComponent();
            viewModel.Arg = arg;
            viewModel.OkCallback = args => Completed?.Invoke(this, args);
            viewModel.CancelCallback = () => Cancelled?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<StartupCallbackArgs> Completed;

        public event EventHandler Cancelled;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (_initialized)
            {
                return;
            }
            _initialized = true;
            viewModel.Initialize();
        }
    }
}

/*
 * A popup page for filtering customers, built around a CustomerSearchViewModel declared in its
 * XAML. When the view model submits a filter model, SendSubmitRequest runs SubmitCommand with it
 * and then removes this popup. Background taps and the back button run CancelCommand instead. Only
 * BoxBackgroundClicked also closes the popup itself.
 */
using System;
using System.Windows.Input;

using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.ViewModels;

using Rg.Plugins.Popup.Services;

using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public partial class CustomerClientFilterPage : LayoutPopupPage
    {
        /// <summary>
        /// No default value is given, so SubmitCommand stays null until a caller binds it, and the
        /// null-conditional Execute then does nothing.
        /// </summary>
        public static readonly BindableProperty SubmitCommandProperty = BindableProperty.Create(nameof(SubmitCommand), typeof(ICommand), typeof(CustomerClientFilterPage));
        private bool Initialized { get; set; }

        public CustomerClientFilterPage(bool isDalviTor)
        {
            InitializeComponent();

            this.Animation = new FilterPopupAnimation(this);

            viewModel.IsDalviTor = isDalviTor;

            // The lambda sends every submit from the view model through this page, so the command
            // runs and the popup closes together.
            viewModel.SubmitAction = (filterModel) =>
            {
                SendSubmitRequest(filterModel);
            };

        }

        public CustomerSearchViewModel ViewModel { get { return viewModel; } } //額外加入, 為了DI Service使用

        protected override void OnAppearing()
        {
            if (this.Initialized)
                return;
            this.Initialized = true;

        }

        private void CustomerClientFilterPage_BackgroundClicked(object sender, EventArgs e)
        {
            if (this.OnBackgroundClicked())
            {
                this.CancelCommand?.Execute(null);
            }
        }

        /// <summary>
        /// Unlike CustomerClientFilterPage_BackgroundClicked, this handler removes the page itself
        /// once cancel has run.
        /// </summary>
        private async void BoxBackgroundClicked(object sender, EventArgs e)
        {
            if (this.OnBackgroundClicked())
            {
                this.CancelCommand?.Execute(null);

                await PopupNavigation.Instance.RemovePageAsync(this);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            this.CancelCommand?.Execute(null);

            // Returning false leaves the back press unhandled, so the default back handling still
            // runs after the cancel.
            return false;
        }

        private async void SendSubmitRequest(CustomerFilterModel filterModel)
        {
            // The command runs before removal, so its handler gets filterModel while this popup is
            // still on the popup stack.
            this.SubmitCommand?.Execute(filterModel);
            await PopupNavigation.Instance.RemovePageAsync(this);
        }

        public ICommand SubmitCommand
        {
            get => (ICommand)GetValue(SubmitCommandProperty);
            set => SetValue(SubmitCommandProperty, value);
        }

        public ICommand CancelCommand
        {
            get => (ICommand)GetValue(CancelCommandProperty);
            set => SetValue(CancelCommandProperty, value);
        }


        internal View BgView => this.bgView;

        internal View Layer => this.layout;
    }
}

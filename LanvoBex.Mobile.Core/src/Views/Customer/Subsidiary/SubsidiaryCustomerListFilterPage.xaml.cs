/*
 * Shows a filter popup for a subsidiary customer list. The view model's submit action is wired to
 * SendSubmitRequest, which hands the CustomerFilterModel to the bound SubmitCommand and then
 * removes the popup. Background taps and the back button raise CancelCommand instead.
 * SubsidiaryFilterPopupAnimation keeps the page and, on show and hide, fades the page's background
 * view over 250 ms while moving its layout to or from the top edge.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Services;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Animations.PopView;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    public partial class SubsidiaryCustomerListFilterPage : LayoutPopupPage
    {
        #region Constructor

        public SubsidiaryCustomerListFilterPage()
        {
            // The animation only stores the page reference and reads BgView and Layer when
            // Appearing or Disappearing runs.
            Animation = new SubsidiaryFilterPopupAnimation(this);

            InitializeComponent();

            // Every submit from the view model passes through SendSubmitRequest, which both
            // executes SubmitCommand and closes the popup.
            viewModel.SubmitAction = SendSubmitRequest;
        }

        #endregion
        
        #region On Events
        
        private void CustomerClientFilterPage_BackgroundClicked(object sender, EventArgs e)
        {
            // Unlike BoxBackgroundClicked, this handler only executes CancelCommand and does not
            // remove the page itself.
            if (OnBackgroundClicked()) CancelCommand?.Execute(null);
        }

        private async void BoxBackgroundClicked(object sender, EventArgs e)
        {
            if (OnBackgroundClicked())
            {
                CancelCommand?.Execute(null);
                // Cancel is executed before RemovePageAsync is called, so the command runs while
                // this page is still shown.
                await PopupNavigation.Instance.RemovePageAsync(this);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // CancelCommand is executed on every back press, without checking OnBackgroundClicked.
            CancelCommand?.Execute(null);

            // You could block the action
            return false;
        }

        private async void SendSubmitRequest(CustomerFilterModel filterModel)
        {
            // A null SubmitCommand skips execution, but the popup is still removed.
            SubmitCommand?.Execute(filterModel);

            // Close
            await PopupNavigation.Instance.RemovePageAsync(this);

        }
        #endregion
        
        #region Bind able property

        internal View BgView => bgView;

        internal View Layer => layout;

        public static readonly BindableProperty SubmitCommandProperty =
            BindableProperty.Create(nameof(SubmitCommand), typeof(ICommand), typeof(CustomerClientFilterPage));
        public ICommand SubmitCommand
        {
            set => SetValue(SubmitCommandProperty, value);
            get => (ICommand)GetValue(SubmitCommandProperty);
        }

        public static readonly BindableProperty CancelCommandProperty =
            BindableProperty.Create(nameof(CancelCommand), typeof(ICommand), typeof(CustomerClientFilterPage));
        public ICommand CancelCommand
        {
            set => SetValue(CancelCommandProperty, value);
            get => (ICommand)GetValue(CancelCommandProperty);
        }

        #endregion
    }
    /// <summary>
    /// Implements the popup's show and hide animations by combining a background fade with a layout
    /// slide, each awaited together.
    /// </summary>
    internal class SubsidiaryFilterPopupAnimation : IPopupAnimation
    {
        private SubsidiaryCustomerListFilterPage _filterPopup;
        MoveAnimation moveAnimation = new MoveAnimation()
        {
            In = Direction.Top,
            Out = Direction.Top
        };
        internal SubsidiaryFilterPopupAnimation(SubsidiaryCustomerListFilterPage filterPopup)
        {
            _filterPopup = filterPopup;
        }

        public Task Appearing(View content, PopupPage page)
        {
            List<Task> lst = new List<Task>();
            // Resetting opacity first makes each showing fade from fully transparent, even if an
            // earlier fade stopped partway.
            _filterPopup.BgView.Opacity = 0;
            lst.Add(_filterPopup.BgView.FadeTo(1, 250));
            // With a null Layer, only the fade runs.
            if (_filterPopup.Layer != null) lst.Add(moveAnimation.OnShow(_filterPopup.Layer));
            // Completes once both the fade and the slide have finished.
            return Task.WhenAll(lst);
        }

        public Task Disappearing(View content, PopupPage page)
        {
            List<Task> lst = new List<Task>();
            // The fade starts from the current opacity, which is normally 1 after Appearing.
            lst.Add(_filterPopup.BgView.FadeTo(0, 250));
            if (_filterPopup.Layer != null) lst.Add(moveAnimation.OnHidden(_filterPopup.Layer));

            return Task.WhenAll(lst);
        }

        public void Disposing(View content, PopupPage page)
        {
        }

        public void Preparing(View content, PopupPage page)
        {
        }
    }
}

/*
 * Shows a filter popup bound to a filter view model; a hardware back press and a tap on the
 * background both run the view model's cancel command. A custom animation is attached that fades a
 * background view and slides the layout from and to the top, running both together and completing
 * when both finish.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Bills.Sedo.SubViewModels;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Sedo.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SedoFilterPage : LayoutPopupPage
    {
        private SedoFilterViewModel _viewModel;

        public SedoFilterPage(SedoFilterViewModel binding)
        {
            BindingContext = binding;
            this._viewModel = binding;
            // The animation only stores the page here; BgView and Layer are read when the
            // animation runs, after InitializeComponent has created them.
            Animation = new FilterPopupAnimation(this);
            InitializeComponent();
        }

        internal View BgView => bgView;

        internal View Layer => layout;

        protected override bool OnBackButtonPressed()
        {
            _viewModel.CancelCommand.Execute(null);
            // Returning true marks the back press as handled, so the base popup does not act on it
            // itself.
            return true;
        }

        private void LayoutPopupPage_BackgroundClicked(object sender, EventArgs e)
        {
            _viewModel.CancelCommand.Execute(null);
        }
    }

    class FilterPopupAnimation : IPopupAnimation
    {
        private SedoFilterPage _filterPopup;

        private Animations.PopView.MoveAnimation moveAnimation = new Animations.PopView.MoveAnimation()
        {
            In = Animations.PopView.Direction.Top,
            Out = Animations.PopView.Direction.Top
        };

        internal FilterPopupAnimation(SedoFilterPage filterPopup)
        {
            _filterPopup = filterPopup;
        }

        public Task Appearing(View content, PopupPage page)
        {
            var tasks = new List<Task>();

            // Resetting opacity makes the fade always start from transparent, whatever value the
            // XAML gives.
            _filterPopup.BgView.Opacity = 0;

            tasks.Add(_filterPopup.BgView.FadeTo(1, 250));
            // With no layout, only the background fades.
            if (_filterPopup.Layer != null)
                tasks.Add(moveAnimation.OnShow(_filterPopup.Layer));

            return Task.WhenAll(tasks);
        }

        public Task Disappearing(View content, PopupPage page)
        {
            var tasks = new List<Task>();

            tasks.Add(_filterPopup.BgView.FadeTo(0, 250));
            if (_filterPopup.Layer != null)
                tasks.Add(moveAnimation.OnHidden(_filterPopup.Layer));

            return Task.WhenAll(tasks);
        }

        public void Disposing(View content, PopupPage page)
        {

        }

        public void Preparing(View content, PopupPage page)
        {

        }
    }
}

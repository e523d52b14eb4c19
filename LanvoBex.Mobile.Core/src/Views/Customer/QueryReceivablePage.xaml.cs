/*
 * Code-behind for a compiled-XAML page that can relay its view model's DetailPagePoped event to a
 * caller-supplied callback, and reports a white status bar with dark content through
 * IHasStatusBarEffect.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.CommunityToolkit.Effects;
using LanvoBex.Mobile.Core.ViewModels.Customer;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QueryReceivablePage : ToolbarPage, IHasStatusBarEffect
    {
        public QueryReceivablePage(Action backCallback = null)
        {
            InitializeComponent();

            // With no callback, no handler is attached, so this page ignores DetailPagePoped.
            if (backCallback != null)
            {
                viewModel.DetailPagePoped += (object sender, EventArgs arg) =>
                {
                    backCallback.Invoke();
                };
            }
        }

        /// <summary>
        /// White is paired with DarkContent below so status bar icons stay visible on the light
        /// background.
        /// </summary>
        public Color StatusBarColor => Color.White;

        public StatusBarStyle StatusBarStyle => StatusBarStyle.DarkContent;
    }
}

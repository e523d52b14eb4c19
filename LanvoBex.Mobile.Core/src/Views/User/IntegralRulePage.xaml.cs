/*
 * Displays a page built from compiled XAML and exposes a command that pops the current page
 * through NavigationHelper.
 */
using System;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using LanvoBex.Mobile.Core;

namespace LanvoBex.Mobile.Core.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IntegralRulePage : BasePage
    {
        public IntegralRulePage(Action backCallback = null)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each read of this expression-bodied property builds a new Command instance.
        /// </summary>
        public ICommand GoBackCommand => new Command(() =>
        {
            NavigationHelper.PopPageAsync();
        });
    }
}

/*
 * Popup page that shows one rule item through a view model built in the constructor; ShowAsync
 * pushes it via NavigationHelper, and HideAsync, also wired to the close button, removes it again.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Promotion;
using LanvoBex.Mobile.Data.Models.Promotion;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeLimitKillRulesPopPage : PopupPage
    {
        public TimeLimitKillRulesPopPage(TimesAndRulesItemDto ruleDto)
        {
            InitializeComponent();
            var viewModel = new TimeLimitKillRulesViewModel(ruleDto);
            BindingContext = viewModel;
        }

        /// <summary>
        /// 关闭弹窗
        /// </summary>
        void HandleCloseButtonClicked(object sender, EventArgs e) => HideAsync();

        public Task ShowAsync(bool animation = true) => NavigationHelper.PushPopupAsync(this, animation);

        public Task HideAsync()
        {
            // Removes the page with animation only if it is on the popup stack, so hiding twice or
            // before showing just returns a completed task.
            foreach (var item in PopupNavigation.Instance.PopupStack)
                if (item == this)
                    return PopupNavigation.Instance.RemovePageAsync(this, true);
            return Task.CompletedTask;
        }
    }
}

/*
 * Popup page that shows a full-gift promotion rule through a view model built from that rule, and
 * pushes itself onto or removes itself from the popup stack.
 */
using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Promotion;
using LanvoBex.Mobile.Data.Models.Promotion;
using Rg.Plugins.Popup.Pages;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LimitFullGiftInfoPopPage : PopupPage
    {
        public LimitFullGiftInfoPopPage(TimesAndRulesItemDto fullGiftRuleDto)
        {
            InitializeComponent();
            // XAML bindings resolve against this view model, which wraps the rule passed to the
            // constructor.
            var viewModel = new LimitFullGiftInfoViewModel(fullGiftRuleDto);
            BindingContext = viewModel;
        }

        void HandleCloseButtonClicked(object sender, EventArgs e)
        {
            // The returned task is not awaited, so the handler returns before removal finishes.
            HideAsync();
        }

        public Task ShowAsync(bool animation = true)
        {
            return NavigationHelper.PushPopupAsync(this, animation);
        }

        public Task HideAsync()
        {
            var pagesInStack = Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack;
            // Searches the popup stack for this instance. If the page was never shown or is
            // already removed, nothing matches and a completed task is returned, so repeated
            // closes do nothing.
            foreach (var item in pagesInStack)
            {
                if (item == this)
                {
                    return Rg.Plugins.Popup.Services.PopupNavigation.Instance.RemovePageAsync(item);
                }
            }
            return Task.CompletedTask;
        }
    }
}

/*
 * Hooks a popup page's Appearing and Disappearing events. A ViewModelBase binding context gets
 * OnPageCreated and OnPageDestroy, and a disposable one is disposed when the popup disappears.
 */
using System;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Pages;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class PopupPageExtension
    {
        public static void SupportLifeCycle(this PopupPage popupPage)
        {
            // Each call adds new handlers, so calling this twice on one page runs every step
            // twice.
            popupPage.Appearing += (sender, args) =>
            {
                if (popupPage.BindingContext is ViewModelBase viewModel)
                {
                    viewModel.OnPageCreated();
                }
            };
            
            popupPage.Disappearing += (sender, args) =>
            {
                if (popupPage.BindingContext is ViewModelBase viewModel)
                {
                    viewModel.OnPageDestroy();
                }

                if (popupPage.BindingContext is IDisposable page)
                {
                    page.Dispose();
                }
            };
        }
    }
}

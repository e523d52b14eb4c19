/*
 * A popup page that binds a PriceApprovalProcessViewModel built from the sedoId and lets that view
 * model close the popup. ShowAsync pushes the page through NavigationHelper, and HideAsync removes
 * it from the popup stack.
 */
using System.Threading.Tasks;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using Microsoft.AppCenter.Crashes;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Task = System.Threading.Tasks.Task;

namespace LanvoBex.Mobile.Core.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PriceApprovalProcessAlertPage : PopupPage
    {
        
        public PriceApprovalProcessAlertPage(long sedoId)
        {
            InitializeComponent();
            // CloseAction routes to HideAsync, so the view model can dismiss the popup without
            // referencing the page.
            BindingContext = new PriceApprovalProcessViewModel(sedoId)
            {
                CloseAction = () => HideAsync()
            };
        }

        #region - Method -

        public Task ShowAsync(bool animation = true)
        {
            return NavigationHelper.PushPopupAsync(this, animation);
        }

        public Task HideAsync()
        {
            // The page is removed only if it is still on the popup stack; otherwise a completed
            // task is returned, so a repeated close does nothing.
            foreach (var popupPage in PopupNavigation.Instance.PopupStack)
            {
                if (popupPage == this)
                {
                    return PopupNavigation.Instance.RemovePageAsync(popupPage);
                }
            }
            return Task.CompletedTask;
        }
        #endregion
    }
}

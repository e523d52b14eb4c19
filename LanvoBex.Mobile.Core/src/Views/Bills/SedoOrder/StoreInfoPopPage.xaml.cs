/*
 * Shows a popup for one customer's store info: the constructor binds a StoreInfoViewModel built
 * from custId and hands it a close callback that calls HideAsync, which removes this page from the
 * popup stack.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StoreInfoPopPage : PopupPage
    {
        public StoreInfoPopPage(long custId)
        {
            InitializeComponent();
            var vm = new StoreInfoViewModel(custId);
            // The view model closes the popup by invoking this callback.
            vm.CloseActon = () =>
            {
                this.HideAsync();
            };
            BindingContext = vm;

        }

        private void BgView_Tapped(object sender, EventArgs e)
        {
            
        }

        public Task ShowAsync(bool animation = true) => NavigationHelper.PushPopupAsync<StoreInfoPopPage>(this,animation);


        public Task HideAsync()
        {
            // Matches by reference so only this instance is removed, with animation; if it is not
            // on the stack, such as after an earlier close, the completed task below is returned
            // instead.
            foreach (var item in PopupNavigation.Instance.PopupStack)
            {
                if (item == this)
                {
                    return PopupNavigation.Instance.RemovePageAsync(item, true);
                }
            }

            return Task.CompletedTask;
        }
    }
}

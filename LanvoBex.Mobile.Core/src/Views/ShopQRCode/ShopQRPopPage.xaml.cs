/*
 * Popup page that shows shop QR codes. The constructor wraps the given list in a
 * ShopQRCodeViewModel and gives it a close action that calls HideAsync. ShowAsync pushes the page
 * through NavigationHelper. HideAsync searches the shared popup stack and removes this instance
 * only if it is found there.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.ShopQRCode;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.ShopQRCode
{
    public partial class ShopQRPopPage : PopupPage
    {
        public ShopQRPopPage(List<LanvoBex.Mobile.Core.ViewModels.ShopQRCode.QRCodeInfoItemViewModel> qRInfoList)
        {
            InitializeComponent();

            this.BindingContext = new ShopQRCodeViewModel(qRInfoList)
            {
                CloseActon = () =>
                {
                    try
                    {
                        HideAsync();
                    }
                    catch { }
                }
            };
        }

        void BgView_Tapped(object sender, System.EventArgs e)
        {
        }


        public Task ShowAsync(bool animation = true)
        {
            return NavigationHelper.PushPopupAsync(this, animation);
        }

        public Task HideAsync()
        {
            foreach (var item in PopupNavigation.Instance.PopupStack)
            {
                // This compares references. If this page was never pushed or has already been
                // removed, nothing matches and a completed task is returned, so closing more than
                // once does no harm.
                if (item == this)
                {
                    return PopupNavigation.Instance.RemovePageAsync(item);
                }
            }

            return Task.CompletedTask;
        }
    }
}

/*
 * Backs a hotline modal with three bound commands: closing pops the modal, calling opens the
 * platform dialer with the command parameter as the number, and copying puts the parameter on the
 * clipboard and then shows a toast.
 */
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class HotlineViewModel
    {
        public ICommand CloseCommand
        {
            get
            {
                return new Command(async () => { await NavigationHelper.PopModalAsync(); });
            }
        }

        public ICommand CallCommand
        {
            get
            {
                return new Command<string>(args => PhoneDialer.Open(args));
            }
        }

        public ICommand CopyCommand => new AsyncCommand<string>(async (args) =>
        {
            await Clipboard.SetTextAsync(args);
            UserDialogs.Instance.Toast("复制成功", ToastPosition.Bottom);
        });
    }
}

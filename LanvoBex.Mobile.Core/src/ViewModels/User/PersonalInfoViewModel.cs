/*
 * Shows the signed-in user's profile and offers navigation to the password change and account
 * deletion pages. All values are read once in the constructor into get-only properties, so they do
 * not follow later preference changes.
 */
namespace LanvoBex.Mobile.Core.ViewModels.User
{
    using System.Windows.Input;

    using Xamarin.CommunityToolkit.ObjectModel;
    using Xamarin.Forms;
    using Helpers;
    using Services;

    public class PersonalInfoViewModel : ViewModelBase
    {
        public string Avatar { get; }

        public string Name { get; }

        public string Phone { get; }

        public string UserName { get; }

        public bool IsHiddenPassWordSetUI { get; }

        public PersonalInfoViewModel()
        {
            Avatar = ApiConstants.DefaultAvatar;
            Name = CurrentName;
            Phone = PreferenceService.PhoneNumber;
            UserName = CurrentUsername;
            // Hides the password settings only when the user is a group user and domain login is
            // enabled; if either is false, they stay visible.
            IsHiddenPassWordSetUI = PreferenceService.IsGroupUser && PreferenceService.IsEnableDomainLogin;
        }

        public ICommand ChangeAvatarCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Avatar changes are not done here; the command only shows a toast.
                    DialogService.Toast("~");
                });
            }
        }

        public ICommand ChangePasswordCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigationHelper.PushPageAsync(() => new Views.User.ChangePasswordPage());
                });
            }
        }

        public ICommand DeleteUserCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    await NavigationHelper.PushPageAsync(() => new Views.User.DeletionPage());
                });
            }
        }
    }
}

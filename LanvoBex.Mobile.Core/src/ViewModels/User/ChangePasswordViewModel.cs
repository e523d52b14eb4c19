/*
 * Runs the change-password screen. Each of the three bound password fields marks itself for
 * validation when first set, so its Invalid flag stays false until the user edits that field or
 * presses change. ChangeCommand turns validation on for every empty field. It stops on a blank
 * current or new password and shows a toast when the confirmation differs. Otherwise it encrypts
 * both passwords with PasswordHelper, sends them through the account service and logs the user
 * out. A failure hides the loading overlay and shows a toast with the message from
 * GetMessageForHttpException.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Windows.Input;
using Xamarin.Forms;

//修改密码
namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class ChangePasswordViewModel : ViewModelBase
    {
        private readonly IAccountService accountService;
        private string currentPassword;
        private string newPassword;
        private string confirmNewPassword;
        /// <summary>
        /// These flags start false so an untouched field is not shown as invalid. A setter or
        /// ChangeCommand turns each one on, and nothing in this class turns it back off.
        /// </summary>
        private bool validateCurrentPassword;
        private bool validateNewPassword;
        private bool validateConfirmNewPassword;

        public string Username { get; }

        public string CurrentPassword
        {
            get => currentPassword;
            set
            {
                validateCurrentPassword = true;
                SetProperty(ref currentPassword, value);
                // CurrentPasswordInvalid is computed and has no backing field, so it needs its own
                // change notice for the view to redraw the error state.
                RaisePropertyChanged(nameof(CurrentPasswordInvalid));
            }
        }

        public bool CurrentPasswordInvalid => validateCurrentPassword && string.IsNullOrEmpty(CurrentPassword);

        public string NewPassword
        {
            get => newPassword;
            set
            {
                validateNewPassword = true;
                SetProperty(ref newPassword, value);
                RaisePropertyChanged(nameof(NewPasswordInvalid));
            }
        }

        public bool NewPasswordInvalid => validateNewPassword && string.IsNullOrEmpty(NewPassword);

        public string ConfirmNewPassword
        {
            get => confirmNewPassword;
            set
            {
                validateConfirmNewPassword = true;
                SetProperty(ref confirmNewPassword, value);
                RaisePropertyChanged(nameof(ConfirmNewPasswordInvalid));
            }
        }

        /// <summary>
        /// Invalid when the confirmation differs from NewPassword or is empty. For example,
        /// NewPassword "abc" with confirmation "ab" gives true once the field has been touched.
        /// </summary>
        public bool ConfirmNewPasswordInvalid => validateConfirmNewPassword && (NewPassword != ConfirmNewPassword || string.IsNullOrEmpty(ConfirmNewPassword));

        /// <summary>
        /// The getter builds a new Command on every read, so the view keeps whichever instance it
        /// bound to.
        /// </summary>
        public ICommand ChangeCommand => new Command(async () =>
        {
            //输入为空时更新val状态
            if (string.IsNullOrEmpty(CurrentPassword))
            {
                validateCurrentPassword = true;
                RaisePropertyChanged(nameof(CurrentPasswordInvalid));
            }

            if (string.IsNullOrEmpty(NewPassword))
            {
                validateNewPassword = true;
                RaisePropertyChanged(nameof(NewPasswordInvalid));
            }

            if (string.IsNullOrEmpty(ConfirmNewPassword))
            {
                validateConfirmNewPassword = true;
                RaisePropertyChanged(nameof(ConfirmNewPasswordInvalid));
            }

            //有一项为空直接结束
            if (CurrentPasswordInvalid || NewPasswordInvalid)
            {
                return;
            }

            //两次密码输入不一致
            if (ConfirmNewPasswordInvalid)
            {
                DialogService.Toast("新密码和确认新密码不一致");
                return;
            }

            try
            {
                // Both values are encrypted before the loading overlay appears, so an encryption
                // failure goes straight to the catch block.
                var currentPassword = PasswordHelper.EncryptUserPassword(CurrentPassword);
                var password = PasswordHelper.EncryptUserPassword(NewPassword);
                DialogService.ShowLoading();
                await accountService.ChangePasswordAsync(currentPassword, password);
                DialogService.HideLoading();
                AuthorizationServices.Logout(true, true, true, true);
                await DialogService.AlertAsync("修改成功");
            }
            catch (Exception e)
            {
                // HideLoading also runs when the failure came before ShowLoading, which the catch
                // block cannot tell apart.
                DialogService.HideLoading();
                DialogService.Toast($"修改密码失败：{GetMessageForHttpException(e)}");
            }
        });

        public ICommand ShowHotlineCommand => new Command(async () =>
            await NavigationHelper.PushModalAsync(new HotlinePage()));

        public ChangePasswordViewModel()
        {
            // Username is read once at construction and is not refreshed afterwards.
            Username = CurrentUsername;
            accountService = GetService<IAccountService>();
        }
    }
}

/*
 * Shows a popup whose view model, when it invokes its CommitSucceed handler, runs the caller's
 * async callback and then closes the popup; cancelling closes it without running the callback.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Salary;
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Salary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VerifySalaryPasswordPage : PopupPage
    {
        public ICommand CancelCommand
            => new AsyncCommand(() => NavigationHelper.PopPopupAsync());

        public VerifySalaryPasswordPage(Func<Task> commitSucceed)
        {
            InitializeComponent();

            //设置viewModel的CommitSucceed为验证成功后提交的处理方法
            viewModel.CommitSucceed = async () =>
            {
                // A null callback, or one returning a null task, is skipped, and the popup still
                // closes.
                var commitTask = commitSucceed?.Invoke();
                if (commitTask != null)
                    await commitTask;
                // Closes only after the callback finishes; if the callback throws, the popup stays
                // open.
                await NavigationHelper.PopPopupAsync();

            };
        }
    }
}

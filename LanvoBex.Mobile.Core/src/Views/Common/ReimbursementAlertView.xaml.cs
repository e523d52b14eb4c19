/*
 * Shows a popup listing reimbursement records, letting the user go handle them or dismiss it. The
 * constructor builds a view model from the list and binds it. ShowAsync pushes the page through
 * NavigationHelper, and both button handlers close it via HideAsync, which removes the page only
 * if it is on the popup stack.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    /// <summary>
    /// 报销提示
    /// </summary>
    public partial class ReimbursementAlertView : PopupPage
    {
        public ReimbursementAlertViewModel _viewModel;
        public ReimbursementAlertView(List<ReimbursementDto> list)
        {
            InitializeComponent();
            // The view model is stored in _viewModel so the click handler can run its command, and
            // it is also the BindingContext for the XAML bindings.
            BindingContext = _viewModel = new ReimbursementAlertViewModel(list);
        }
        /// <summary>
        /// 去处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GoHandleClick(object sender, EventArgs e)
        {
            _viewModel.GoHandleClick.Execute(null);
            // The command runs before the popup closes, and the hide task is not awaited.
            this.HideAsync();
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GobackCommand(object sender, EventArgs e)
        {
            this.HideAsync();
        }
        public Task ShowAsync(bool animation = true)
        {
            return NavigationHelper.PushPopupAsync(this, animation);
        }

        /// <summary>
        /// 关闭对话框
        /// </summary>
        /// <returns></returns>
        public Task HideAsync()
        {
            // 检查弹出栈中是否已存在相同的对话框
            foreach (var dialog in PopupNavigation.Instance.PopupStack)
            {
                // Reference comparison, so only this instance is removed and other open popups
                // stay.
                if (dialog == this)
                {
                    return PopupNavigation.Instance.RemovePageAsync(dialog);
                }
            }
            // Not on the stack, for example already closed, so there is nothing to remove.
            return Task.CompletedTask;
        }
    }
}

/*
 * Shows a blocking download-progress dialog that is driven by the bound view model. When the
 * binding context changes, the view first removes its two callbacks from the previous view model.
 * It then runs the new view model's refresh command and attaches a handler that shows or hides the
 * dialog, plus a callback that writes a percentage into the dialog title. Progress updates are
 * throttled by time and are dropped while no dialog is open.
 */
using System;
using System.Runtime.CompilerServices;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// 客户端视图
    /// </summary>
    public partial class CustomerClientView : ContentView
    {
        private CustomerClientViewModel _viewModel;
        private IProgressDialog _progressDialog;

        private DateTime _progressTime = DateTime.Now;


        /// <summary>
        /// 构造方法
        /// </summary>
        public CustomerClientView()
        {
            this.InitializeComponent();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Clearing the callbacks on the old view model stops it from driving this view's
            // dialog after a rebind.
            if (_viewModel != null)
            {
                _viewModel.DownloadingDataHandler = null;
                _viewModel.ProgressChanged = null;
            }

            _viewModel = BindingContext as CustomerClientViewModel;

            if (_viewModel != null)
            {
                _viewModel.RefreshCommand?.Execute(null);

                _viewModel.DownloadingDataHandler = (show) =>
                {
                    if (show)
                    {
                        ShowProgress();
                    }
                    else
                    {
                        HideProgress();
                    }
                };

                _viewModel.ProgressChanged = Progress;
            }
        }

        private void ShowProgress()
        {
            // Any dialog that is already open is hidden first, so replacing the reference does not
            // leave an orphaned dialog on screen.
            _progressDialog?.Hide();

            _progressDialog = UserDialogs.Instance.Progress(new ProgressDialogConfig() { Title = "正在下载", MaskType = MaskType.Black, CancelText = null });
        }

        private void HideProgress()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                _progressDialog?.Hide();
                _progressDialog = null;
            });
        }

        /// <summary>
        /// 进度显示
        /// </summary>
        /// <param name="progress"></param>
        private void Progress(float progress)
        {
            // Calls within 500 ms of the last applied update are skipped. Because the stamp starts
            // at construction, calls in the view's first 500 ms are skipped too.
            if ((DateTime.Now - _progressTime).TotalMilliseconds < 500)
            {
                return;
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                if (_progressDialog == null)
                {
                    return;
                }

                // Progress is treated as a fraction and truncated. For example, 0.256 becomes 25,
                // so the title shows 25%.
                int int_progress = (int)(progress * 100);
                _progressDialog.Title = string.Format("正在下载：{0}%", int_progress);
                _progressDialog.Show();

                // The stamp is set only after an update is applied on the main thread, so calls
                // made before this runs can still pass the 500 ms check.
                _progressTime = DateTime.Now;
            });
        }
    }
}

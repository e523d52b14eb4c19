/*
 * Shows a privacy agreement PDF in a popup, with a progress bar during loading, and passes the
 * agreement list to an optional callback once reading counts as complete. Outside signing mode,
 * the first successful load starts a one-second timer that counts the view model's countdown down
 * to zero. Both exit paths, the bound back command and the hardware back button, invoke the
 * callback only after the PDF has loaded and the countdown has reached zero.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls.Pdf;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models.Privacy;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Timer = System.Timers.Timer;

namespace LanvoBex.Mobile.Core.Views.Privacy
{
    /// <summary>
    ///     隐私协议详情
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BrowsePrivacyAgreementPage : PopupPage
    {
        private readonly Action<List<PrivacyAgreementInfoDto>> _readCompleted;

        /// <summary>
        /// Set only on the first successful load outside signing mode. In signing mode it stays
        /// false, so neither exit path invokes the callback.
        /// </summary>
        private bool isAgreementLoaded;

        private bool _isSign;

        public BrowsePrivacyAgreementPage(string userName, string privacyType, bool isSign
            , string title = null, Action<List<PrivacyAgreementInfoDto>> readCompleted = null)
        {
            InitializeComponent();

            _readCompleted = readCompleted;
            _isSign = isSign;

            ProgressBar.IsVisible = true;

            ViewModel.Init(userName, title, privacyType);
            ViewModel.IsShowDownSeconds = !_isSign;
        }

        /// <summary>
        /// A new Command is built on each read of this property, and each one runs
        /// OnBackButtonClick.
        /// </summary>
        public ICommand BackCommand => new Command(() => { OnBackButtonClick(); });

        public async void OnBackButtonClick()
        {
            // The 600 ms delay postpones the close until after the warning toast is shown.
            if (ViewModel.CountDownSeconds > 0 && !_isSign && isAgreementLoaded)
            {
                UserDialogs.Instance.Toast("请查看协议满5秒，才能继续签订协议");
                await Task.Delay(600);
            }

            // While the countdown is still positive, the popup closes without invoking the
            // callback.
            if (isAgreementLoaded && ViewModel.CountDownSeconds <= 0)
            {
                _readCompleted?.Invoke(ViewModel.AgreementInfos);
            }

            await NavigationHelper.PopPopupAsync(true);
        }

        protected override bool OnBackButtonPressed()
        {
            var result = base.OnBackButtonPressed();

            if (ViewModel.CountDownSeconds > 0 && !_isSign && isAgreementLoaded)
            {
                UserDialogs.Instance.Toast("请查看协议满5秒，才能继续签订协议");
            }

            // The callback fires only when the base handler returned false.
            if (isAgreementLoaded && !result && ViewModel.CountDownSeconds <= 0)
            {
                _readCompleted?.Invoke(ViewModel.AgreementInfos);
            }

            return result;
        }

        private void PDFViewer_LoadProgressChanged(object sender, int e)
        {
            // The viewer reports a percentage from 0 to 100, but ProgressBar expects a value from
            // 0.0 to 1.0, so 45 becomes 0.45.
            ProgressBar.Progress = e / 100.0;
        }

        private void PDFViewer_PdfLoaded(object sender, LoadResultArgs e)
        {
            ProgressBar.IsVisible = false;
            if (e.Status == LoadResultStatus.Error)
            {
                UserDialogs.Instance.Toast("加载PDF失败!", ToastPosition.Bottom);
                return;
            }

            // 首次加载完成，开始计时
            if (e.Status == LoadResultStatus.Success)
            {
                // Because of the loaded flag, a later successful load cannot start a second timer.
                if (!_isSign && !isAgreementLoaded)
                {
                    //循环定时器，每隔1秒调用一次，直到返回false
                    isAgreementLoaded = true;
                    Xamarin.Forms.Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                    {
                        //在主线程刷新UI
                        Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                        {
                            ViewModel.CountDownSeconds--;
                            if (ViewModel.CountDownSeconds <= 0)
                            {
                                // Clamping keeps the countdown from going negative: a countdown of
                                // 1 drops to 0 and hides the countdown display.
                                ViewModel.CountDownSeconds = 0;
                                ViewModel.IsShowDownSeconds = false;
                            }
                        });
                        return ViewModel.CountDownSeconds > 0; //如果为True，定时器继续，返回False，定时器停止
                    });
                }
            }
        }
    }
}

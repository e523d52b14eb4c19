/*
 * Shows an update prompt for a given version and, when the user accepts, either downloads and
 * installs an APK on Android or opens an App Store link on iOS. The constructor fills in the
 * version details and picks the forced or optional button group. Update starts the platform path:
 * on Android a background task reuses a completed download or streams a new one to disk with
 * progress shown, then hands the file to the install service. Close, Cancel and the back button
 * share one CancellationTokenSource with the download loop, so cancelling stops the download,
 * deletes the partial file and restores the info view.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Seedwork;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models.User;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using LanvoBex.Mobile.Service.Interfaces;
namespace LanvoBex.Mobile.Core.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdatePopup : PopupPage
    {
        private readonly VersionInfoDto version;
        /// <summary>
        /// Used as the total size for progress when the response has no Content-Length header
        /// (52428800 = 50 × 1024 × 1024).
        /// </summary>
        const float defaultContentLength = 52428800f;

        /// <summary>
        /// Created on each Android update tap; it stays null until then, which is why Close and
        /// Cancel check for null.
        /// </summary>
        CancellationTokenSource cancellationSource;

        IUpdateService updateService;
        IVersionService versionService;
        public UpdatePopup(VersionInfoDto version)
        {
            this.version = version;
            InitializeComponent();
            updateService = DependencyService.Get<IUpdateService>();
            versionService = DependencyService.Get<IVersionService>();

            lblVersion.Text = $"V{version.VersionCode}";
            lblDesc.Text = version.Description;
            // A forced update removes every way to dismiss the popup: the background tap, the
            // close button and the global back-press flag.
            if (version.ForceUpdate)
            {
                this.CloseWhenBackgroundIsClicked = false;
                btnClose.IsVisible = false;
                GlobalSettings.CanBackPressed = false;
                ForceUpdateButtonGroup.IsVisible = true;
            }
            else
            {
                OptionalUpdateButtonGroup.IsVisible = true;
            }
        }

        async void Update(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                cancellationSource = new CancellationTokenSource();
                // The work runs on a thread-pool thread, so every UI change inside the download is
                // sent back with BeginInvokeOnMainThread.
                await Task.Run(() => AndroidUpdate(version.Version, version.DownloadUrl, cancellationSource.Token), cancellationSource.Token);
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                UserDialogs.Instance.ShowLoading();
                try
                {
                    // The install link comes from the version service; if GoToAppStore returns
                    // false or either call throws, the same alert tells the user how to update by
                    // hand.
                    var redeem = await versionService.GetIosInstallRedeemCode();
                    var result = updateService.GoToAppStore(redeem.DownloadUrl);
                    UserDialogs.Instance.HideLoading();
                    if (!result)
                    {
                        UserDialogs.Instance.Alert("请打开在AppStore “账户” -> “已购项目” 中更新。若未无法更新，请删除原有益分销4.0，再下载");
                    }
                }
                catch (Exception)
                {
                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.Alert("请打开在AppStore “账户” -> “已购项目” 中更新。若未无法更新，请删除原有益分销4.0，再下载");
                }
            }
        }
        /// <summary>
        /// Returning true stops the default back handling, so the hardware back button acts like
        /// the close button.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Close(this, null);
            return true;
        }
        async void Close(object sender, EventArgs e)
        {
            // Signals the download loop before the popup is removed; the loop sees it at its next
            // chunk.
            if (cancellationSource != null && cancellationSource.Token.CanBeCanceled)
            {
                cancellationSource.Cancel();
            }
            await NavigationHelper.PopPopupAsync(true);
        }

        void Cancel(object sender, EventArgs e)
        {
            if (cancellationSource != null && cancellationSource.Token.CanBeCanceled)
            {
                cancellationSource.Cancel();
            }
        }
        /// <summary>
        /// Reuses an existing file only when the completed flag is set, because DownloadAndInstall
        /// clears that flag before writing and sets it only after the last chunk.
        /// </summary>
        async Task AndroidUpdate(int version, string downloadUrl, CancellationToken cancellationToken)
        {
            try
            {
                var downloadDir = updateService.DowloadDir;
                var localFile = Path.Combine(downloadDir, $"update{version}.apk");

                if (File.Exists(localFile) && PreferenceService.IsDownloadCompleted)
                {
                    updateService.InstallAPK(localFile);
                    return;
                }

                // Clears every earlier update APK, including a partial file for this version, so a
                // stale update41.apk does not remain once version 42 is downloaded.
                var files = Directory.GetFiles(downloadDir, "update*.apk");
                foreach (var file in files)
                {
                    File.Delete(file);
                }

                await DownloadAndInstall(localFile, downloadUrl, cancellationToken);
            }
            catch (Exception ex)
            {
                ex.Track();
            }
        }

        async Task DownloadAndInstall(string localFile, string downloadUrl, CancellationToken cancellationToken)
        {

            Device.BeginInvokeOnMainThread(() =>
            {
                infoUI.IsVisible = false;
                downloadUI.IsVisible = true;
            });

            var handler = new HttpClientHandler();

            var httpClient = new HttpClient(handler);
            try
            {
                // ResponseHeadersRead returns once headers arrive, so the body is streamed in
                // chunks instead of being buffered in memory first.
                var response = await httpClient.GetAsync(downloadUrl, HttpCompletionOption.ResponseHeadersRead);
                response.EnsureSuccessStatusCode();
                // ContentLength is a nullable long; the null-coalescing with the float constant
                // makes fileLength a float, so the later division is not an integer division.
                var fileLength = response.Content.Headers.ContentLength ?? defaultContentLength;

                using var stream = await response.Content.ReadAsStreamAsync();
                using var fs = new FileStream(localFile, FileMode.Create, FileAccess.Write);
                
                // Cleared before any bytes are written, so an interrupted download is never taken
                // as complete.
                PreferenceService.SetDownloadCompletedFlag(false);
                
                byte[] buffer = new byte[1024 * 8];
                int readLength = 0;
                while (true)
                {
                    var length = await stream.ReadAsync(buffer, 0, buffer.Length);
                    if (length == 0)
                        break;

                    readLength += length;
                    // Example: 26214400 bytes read of 52428800 gives 0.5; the rate is capped at 1
                    // when more bytes arrive than the fallback length expects.
                    float rate = readLength > fileLength ? 1f : readLength / fileLength;
                    fs.Write(buffer, 0, length);
                    // Cancellation is checked after each chunk is written; the exception it throws
                    // is caught below, and the partial file is deleted there.
                    cancellationToken.ThrowIfCancellationRequested();

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        progressBar.Progress = rate;
                        labProgress.Text = $"正在下载:{rate.ToString("#0%")}";
                    });
                }

                // Set only after the stream ends normally, which lets AndroidUpdate install this
                // file next time without downloading it again.
                PreferenceService.SetDownloadCompletedFlag(true);
                updateService.InstallAPK(localFile);
            }
            catch (Exception ex)
            {
                ex.Track();
                if (File.Exists(localFile))
                {
                    File.Delete(localFile);
                }
            }
            finally
            {
                // Runs after success, failure or cancellation, so the popup always returns to the
                // info view with the progress reset.
                Device.BeginInvokeOnMainThread(() =>
                {
                    progressBar.Progress = 0;
                    labProgress.Text = $"正在下载:0%";
                    downloadUI.IsVisible = false;
                    infoUI.IsVisible = true;
                });
                httpClient.Dispose();
            }
        }

        /// <summary>
        /// Reads the body synchronously, asking for at most the remaining length each pass.
        /// Example: with 25000 bytes and 10240-byte pages, it requests 10240, 10240 and then 4520.
        /// </summary>
        void AndroidUpdateOld(string downloadUrl, CancellationToken cancellationToken)
        {
            try
            {
                var fileName = "update.apk";
                var localFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), fileName);

                WebRequest wRequest = WebRequest.Create(downloadUrl);
                var wResp = wRequest.GetResponse();

                var length = wResp.ContentLength;
                long leftLength = length;
                int pageLength = 1024 * 10;

                long readLength = 0;
                using (Stream srm = wResp.GetResponseStream())//创建远程文件流
                {
                    using (FileStream fsm = new FileStream(localFile, FileMode.Create, FileAccess.Write))
                    {
                        while (leftLength > 0)
                        {
                            pageLength = pageLength > leftLength ? (int)leftLength : pageLength;
                            byte[] b = new byte[pageLength];
                            //读取多少byte
                            int readSize = srm.Read(b, 0, pageLength);
                            fsm.Write(b, 0, readSize);
                            //当已经没有可以读取的时候跳出循环  ,当下载完时
                            if (readSize <= 0)
                                break;
                            //剩余的长度
                            leftLength -= readSize;

                            //已下载好的长度
                            readLength += readSize;

                            // The cast to double avoids integer division; the progress label shows
                            // two decimals, for example 40.96% after the first 10240 of 25000
                            // bytes.
                            var rate = (double)readLength / length;
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                progressBar.Progress = rate;
                                labProgress.Text = $"正在下载:{rate.ToString("#0.00%")}";
                            });
                            // Checked after progress is posted, so cancellation is noticed only
                            // between chunks and skips the install call below.
                            cancellationToken.ThrowIfCancellationRequested();
                        }
                    }
                    updateService.InstallAPK(localFile);
                }
            }
            catch (Exception ex)
            {
                ex.Track();
            }

        }

    }
}

/*
 * Backs the version and about screen. It shows the build string and the build time, opens the
 * introduction and terms pages, turns on debug mode and checks for updates. CheckVersionAsync asks
 * IVersionService for the latest version code for the current platform and stores it in
 * Constants.NewVersionCode. It then raises HasNewVersion and, when asked, shows an update popup or
 * a toast. Proxy.GuardAsync wraps the check, and its completedAction hides the loading dialog.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Seedwork;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.User;
using LanvoBex.Mobile.Data.Models.Privacy;
using LanvoBex.Mobile.Data.Request.Version;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class VersionViewModel : ViewModelBase
    {
        readonly IVersionService _versionService;

        public VersionViewModel()
        {
            _versionService = GetService<IVersionService>();
        }

        /// <summary>
        /// 内部版本号
        /// </summary>
        public string Build => AppInfo.BuildString;


        public ICommand GoToIntroCommand => new AsyncCommand(async () =>
        {
            await NavigationHelper.PushPageAsync(() => new IntroductionPage());
        });

        public ICommand CheckVersionCommand => new AsyncCommand(async () =>
        {
            await CheckVersionAsync(true, true);
        });

        public ICommand OpenDebugModeCommand => new Command(() =>
        {
            // Only ever sets true here. IsDebug is not notified, so a bound view updates only when
            // it reads the value again.
            GlobalSettings.DebugMode = true;
            DialogService.Toast("DEBUG MODE");
        });

        public bool IsDebug => GlobalSettings.DebugMode;

        public string BuildTime
        {
            get
            {
                try
                {
                    // Uses the last-write time of the assembly file that contains App. Any
                    // failure, such as a missing location, yields "--".
                    DateTime s = System.IO.File.GetLastWriteTime(System.Reflection.Assembly.GetAssembly(typeof(App)).Location);
                    return s.ToString("yyyy-MM-dd HH:mm:ss");
                }
                catch
                {
                    return "--";
                }
            }
        }


        /// <summary>
        /// For example, NewVersionCode 12 against VersionCode 11 gives true. Equal codes give
        /// false.
        /// </summary>
        public bool HasNewVersion => Constants.NewVersionCode > Constants.VersionCode;

        #region Check version
        internal async Task CheckVersionAsync(bool showLoading, bool showMessage)
        {
            await Proxy.GuardAsync(async () =>
            {
                if (showLoading)
                    DialogService.ShowLoading("检查中...");

                // Any platform other than "Android" is treated as iOS.
                var platform = Device.RuntimePlatform == "Android" ? PlatformType.Android : PlatformType.iOS;
                var model = await _versionService.CheckUpdateAsync(platform, Constants.VersionCode);
                // The stored value persists in Constants, so HasNewVersion reflects the latest
                // check wherever it is read.
                Constants.NewVersionCode = model.Version;
                RaisePropertyChanged(nameof(HasNewVersion));

                if (showMessage)
                {
                    if (HasNewVersion)
                    {
                        await NavigationHelper.PushPopupAsync(new UpdatePopup(model));
                    }
                    else
                    {
                        DialogService.Toast("已经是最新版本了");
                    }
                }
            }, completedAction: async () =>
            {
                DialogService.HideLoading();
                await Task.CompletedTask;
            });
        }
        #endregion

        #region Goto Terms Page

        public ICommand GotoTermsPageCommand => new AsyncCommand<string>(GotoTermsPageAsync);

        private async Task GotoTermsPageAsync(string type)
        {
            // The name is parsed case-insensitively into AgreementType. Enum.Parse throws for a
            // name that matches no member.
            await NavigationHelper.PushPageAsync(() => new TermPage(Enum.Parse<AgreementType>(type, true)));
        }
        #endregion
    }
}

/*
 * Pages through published versions for the running platform, ten at a time, and marks list
 * positions on the results. The first page flags the newest item as current and the next one as
 * previous. Every page flags its last item as initial and clears that flag from the item that held
 * it before, so only the final loaded item keeps it.
 */
using LanvoBex.Mobile.Data.Request.Version;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class IntroductionViewModel : ViewModelBase
    {
        private bool loadComplete;
        private IVersionService versionService;
        private int pageNum = 1;

        public ObservableRangeCollection<VersionDetailViewModel> Versions { get; } = new ObservableRangeCollection<VersionDetailViewModel>();

        public IntroductionViewModel() : base()
        {
            versionService = GetService<IVersionService>();
            // The first page is fetched on a thread pool thread, and list updates are sent back to
            // the main thread inside GetVersionsAsync.
            Task.Run(GetVersionsAsync).ConfigureAwait(false);
        }

        public ICommand LoadMoreCommand => new Command(async args =>
        {
            if (loadComplete || IsBusy)
            {
                return;
            }

            pageNum += 1;
            await GetVersionsAsync();
        });

        private async Task GetVersionsAsync()
        {
            IsBusy = true;
            await TryRequest(async () =>
            {
                var condition = new VersionListCondition
                {
                    IsPublish = true,
                    PlatformTypes = new List<int>()
                    {
                        Device.RuntimePlatform == "Android" ? PlatformType.Android.GetHashCode() : PlatformType.iOS.GetHashCode(),
                    },
                };
                var result = await versionService.GetHistoryVersionsAsync(condition, 10, pageNum);

                var vmList = result.Select(r => new VersionDetailViewModel(r)).ToArray();

                if (vmList.Any())
                {
                    vmList[vmList.Length - 1].IsInitial = true;
                    // Current and previous are set only when nothing has been loaded yet, that is,
                    // on the first page.
                    if (!Versions.Any())
                    {
                        vmList[0].IsCurrent = true;
                        if (vmList.Length > 1)
                        {
                            vmList[1].IsPrevious = true;
                        }
                    }
                }

                // The collection is changed on the main thread because this method can run on a
                // background thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (Versions.Any())
                    {
                        Versions[Versions.Count - 1].IsInitial = false;
                    }

                    Versions.AddRange(vmList);
                });

                // A result with fewer than ten items means there are no more pages, so
                // LoadMoreCommand stops fetching.
                loadComplete = result.Count < 10;
            });

        }
    }

    /// <summary>
    /// Holds one version's details copied from the DTO, plus three position flags that
    /// IntroductionViewModel sets.
    /// </summary>
    public class VersionDetailViewModel : ViewModelBase
    {
        private bool _isCurrent;
        public bool IsCurrent
        {
            get => _isCurrent;
            set => SetProperty(ref _isCurrent, value);
        }

        private bool _isPrevious;
        public bool IsPrevious
        {
            get => _isPrevious;
            set => SetProperty(ref _isPrevious, value);
        }

        private bool _isInitial;
        public bool IsInitial
        {
            get => _isInitial;
            set => SetProperty(ref _isInitial, value);
        }

        public int Version { get; set; }

        public string VersionCode { get; set; }

        public string Description { get; set; }

        public string DownloadUrl { get; set; }

        public bool ForceUpdate { get; set; }

        public VersionDetailViewModel(Data.Models.User.VersionInfoDto versionInfo)
        {
            Description = versionInfo.Description;
            DownloadUrl = versionInfo.DownloadUrl;
            ForceUpdate = versionInfo.ForceUpdate;
            Version = versionInfo.Version;
            VersionCode = versionInfo.VersionCode;
        }
    }
}

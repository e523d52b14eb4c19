/*
 * Lists image files cached on the device, newest first and ten at a time, with optional keyword
 * filtering. Each item can be shared, saved to the gallery or uploaded to Amazon storage.
 * InitializeAsync collects file paths from several directories into _images and runs a search.
 * SearchCommand clears the shown items and loads the first batch, and LoadCommand appends the next
 * batch. Each item's actions are wired to this class's static share and save methods and to its
 * upload method.
 */
using LanvoBex.Mobile.Core.Services;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using Acr.UserDialogs;
    using NativeMedia;

    public class LocalImageViewModel: ViewModelBase
    {
        private readonly AmazonStorageService _amazonStorageService = DependencyService.Resolve<AmazonStorageService>();

        public ObservableRangeCollection<LocalImageItemModel> Items { get; } = new ObservableRangeCollection<LocalImageItemModel>();

        private readonly List<string> _images = new List<string>();
        /// <summary>
        /// Gate flag for LoadAsync, swapped atomically: 1 while a load runs and 0 otherwise.
        /// </summary>
        private int _lockSeed;

        private string _keyword;
        public string Keyword
        {
            get => _keyword;
            set => SetProperty(ref _keyword, value);
        }

        public ICommand LoadCommand => new AsyncCommand(async () =>
        {
            await this.LoadAsync();
        });

        public ICommand SearchCommand => new AsyncCommand(async () =>
        {
            Items.Clear();
            await this.LoadAsync();
        });

        public override async Task InitializeAsync(Action completedAction = null)
        {
            await base.InitializeAsync(completedAction);

            // Nothing is gathered when the main local image directory is missing, even though
            // GetCachedImages also scans other directories.
            if (!Directory.Exists(Constants.LocalImagesPath))
            {
                return;
            }

            var localFiles = GetCachedImages();
            if (!localFiles.Any())
            {
                return;
            }
            _images.AddRange(localFiles);
            SearchCommand.Execute(null);
        }

        private async Task UploadAsync(LocalImageItemModel model)
        {
            if (!File.Exists(model.File))
            {
                await UserDialogs.Instance.AlertAsync("文件不存在");
                return;
            }

            await Proxy.GuardAsync(async () =>
            {
                // A file already stored under the same name is not uploaded again.
                if (await _amazonStorageService.CheckExistsAsync(model.Name))
                {
                    return;
                }

                using var stream = File.OpenRead(model.File);
                await _amazonStorageService.UploadFileAsync(model.Name, stream, null, progressAction: (total, transferred) =>
                {
                    // Progress is cleared at the start and on completion; otherwise it is shown as
                    // a percentage, so 500 of 2000 transferred gives 25 and shows "25%".
                    if (transferred == 0 || transferred >= total)
                    {
                        model.UploadProgress = string.Empty;
                        return;
                    }

                    var p = transferred * 100 / total;
                    model.UploadProgress = $"{Math.Round((double)p, 4)}%";
                });
            }, _ =>
            {
                return UserDialogs.Instance.AlertAsync("上传失败");
            });
        }

        private async Task LoadAsync()
        {
            // Only one load runs at a time, and a call made while the flag is set returns at once
            // instead of waiting.
            if (Interlocked.Exchange(ref _lockSeed, 1) > 0)
            {
                return;
            }

            await Proxy.GuardAsync(async () =>
            {
                // Stops once as many items are shown as paths were collected.
                if (Items.Count >= _images.Count)
                {
                    return;
                }

                Func<string, bool> predicate;
                if (string.IsNullOrWhiteSpace(Keyword))
                {
                    predicate = File.Exists;
                }
                else
                {
                    // With a keyword, the match is case-insensitive against the whole path, not
                    // just the file name, and the file must still exist.
                    predicate = t => File.Exists(t) && t.Contains(Keyword, StringComparison.OrdinalIgnoreCase);
                }

                // Items.Count is the skip offset, so with 25 matching files and 20 shown, this
                // takes the remaining 5.
                var data = _images.OrderByDescending(File.GetCreationTime)
                    .Where(predicate)
                    .Skip(Items.Count)
                    .Take(10)
                    .Select(t => new LocalImageItemModel(t))
                    .ToList();

                foreach (var localImage in data)
                {
                    localImage.ExportAction = ShareFileAsync;
                    localImage.UploadAction = UploadAsync;
                    localImage.SaveAction = SaveToGalleryAsync;
                }

                Items.AddRange(data);
                await Task.CompletedTask;
            }, null, async () =>
            {
                // Clears the gate in the last delegate given to GuardAsync so later loads can run.
                Interlocked.Exchange(ref _lockSeed, 0);
                await Task.CompletedTask;
            });
        }

        private static async Task SaveToGalleryAsync(LocalImageItemModel model)
        {
            await Proxy.GuardAsync(async () =>
            {
                await MediaGallery.SaveAsync(MediaFileType.Image, model.File);
                UserDialogs.Instance.Toast("保存成功", ToastPosition.Bottom);
            }, async exception =>
            {
                await UserDialogs.Instance.AlertAsync($"保存失败{exception.GetPromptMessage()}");
            });
        }

        private static async Task ShareFileAsync(LocalImageItemModel model)
        {
            try
            {
                await Share.RequestAsync(new ShareFileRequest(model.Name, new ShareFile(model.File)));
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Returns every file found, with no filtering by type; a directory that is missing or
        /// throws is skipped without stopping the rest.
        /// </summary>
        private static IEnumerable<string> GetCachedImages()
        {
            var files = new List<string>();

            var dirs = new List<string>
            {
                Constants.LocalImagesPath,
                Constants.FixImagePath,
                Constants.OldImagePath
            };
            if (Device.RuntimePlatform == Device.Android)
            {
                // On Android, the app's external camera folder, built from the package name, is
                // scanned too.
                dirs.Add($"/storage/emulated/0/Android/data/{AppInfo.PackageName}/files/camera");
            }

            foreach (var dir in dirs)
            {
                try
                {
                    if (Directory.Exists(dir))
                    {
                        files.AddRange(Directory.GetFiles(dir));
                    }
                }
                catch (Exception)
                {
                }
            }

            return files;
        }
    }
}

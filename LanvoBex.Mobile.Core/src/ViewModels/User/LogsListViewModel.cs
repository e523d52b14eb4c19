/*
 * Builds the list of available log files for the current Source. That list comes either from the
 * logs folder in the app data directory or from remote storage objects under the current user's
 * prefix. Each load clears Items, then fills it with LogsFileItemModel entries sorted by name in
 * descending order. SwitchCommand changes Source and reloads. Tapping an entry opens a modal
 * detail page with its name, path and source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Amazon.S3.Transfer;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.User;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class LogsListViewModel : ViewModelBase
    {
        private readonly AmazonStorageService _amazonStorageService = DependencyService.Resolve<AmazonStorageService>();

        private string _source = "local";
        public string Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }

        /// <summary>
        /// Emptied at the start of every load and filled with one AddRange call per load.
        /// </summary>
        public ObservableRangeCollection<LogsFileItemModel> Items { get; } = new ObservableRangeCollection<LogsFileItemModel>();

        public ICommand SwitchCommand => new AsyncCommand<string>(async (args) =>
        {
            Source = args;

            await LoadAsync();
        });

        public ICommand LoadCommand => new AsyncCommand(async () =>
        {
            await LoadAsync();
        });

        public ICommand ItemTappedCommand => new AsyncCommand<ItemTappedEventArgs>(async (args) =>
        {
            object o = args.Item;
            if (o is LogsFileItemModel model)
            {
                // Only LogsFileItemModel items open the modal detail page; any other tapped item
                // is ignored.
                await NavigationHelper.PushModalAsync(() => new LogsDetailPage(model.Name, model.Path, model.Source));
            }
        });

        public override async Task InitializeAsync(Action completedAction = null)
        {
            // Execute starts the load without awaiting it, so completedAction runs before the
            // items are in place.
            LoadCommand.Execute(null);
            completedAction?.Invoke();
            await Task.CompletedTask;
        }

        private async Task LoadAsync()
        {
            // Cleared outside the guarded block, so the list stays empty when the folder is
            // missing, the folder has no files, or Source matches neither "local" nor "remote".
            Items.Clear();

            await Proxy.GuardAsync(async () =>
            {
                IsBusy = true;

                if (string.Equals(Source, "local"))
                {
                    var directory = Path.Combine(FileSystem.AppDataDirectory, "logs");
                    // A missing folder or an empty one returns early from the guarded block and
                    // leaves Items empty.
                    if (!Directory.Exists(directory))
                    {
                        return;
                    }

                    var files = Directory.GetFiles(directory);
                    if (!files.Any())
                    {
                        return;
                    }

                    var source = from file in files
                                 select new LogsFileItemModel
                                 {
                                     Source = "local",
                                     Name = System.IO.Path.GetFileName(file),
                                     Path = file,
                                     LastModify = File.GetLastWriteTime(file)
                                 };

                    var results = from t in source
                                  orderby t.Name descending
                                  select t;
                    Items.AddRange(results);
                }
                else if (string.Equals(Source, "remote"))
                {
                    // Keys look like logs/{user}.{file}. The prefix is stripped for display, so
                    // for user 42 the key logs/42.app.log shows as app.log while Path keeps the
                    // full key.
                    string prefix = $"logs/{CurrentUserId}.";
                    var objects = await _amazonStorageService.ListObjectsAsync(prefix);
                    // An object without a LastModified value gets the default DateTime instead of
                    // failing.
                    var source = from file in objects
                                 select new LogsFileItemModel
                                 {
                                     Source = "remote",
                                     Name = file.Key.Replace(prefix, ""),
                                     Path = file.Key,
                                     LastModify = file.LastModified.GetValueOrDefault()
                                 };

                    var results = from t in source
                                  orderby t.Name descending
                                  select t;
                    Items.AddRange(results);
                }
            }, completedAction: async () =>
            {
                IsBusy = false;
                await Task.CompletedTask;
            });
        }
    }
}

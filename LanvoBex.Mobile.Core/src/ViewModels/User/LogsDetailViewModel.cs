/*
 * Loads one log file for display and shows it as text. InitializeAsync picks a loader by Source,
 * reads Path from the local file system or through the storage service, and decodes the bytes as
 * UTF-8 into the bound Content property. Source and Path must be set before InitializeAsync runs.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Amazon.S3.Transfer;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.User;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class LogsDetailViewModel : ViewModelBase
    {
        private readonly AmazonStorageService _amazonStorageService = DependencyService.Resolve<AmazonStorageService>();

        public string Source { get; set; }

        public string Path { get; set; }

        private string _content;
        public string Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }

        public override ICommand BackCommand => new AsyncCommand(async () =>
        {
            await NavigationHelper.PopModalAsync();
        });

        public override async Task InitializeAsync(Action completedAction = null)
        {
            await Task.Delay(200);
            await Proxy.GuardAsync(async () =>
            {
                IsBusy = true;

                // Any Source other than "local" or "remote" yields an empty array, so Content ends
                // up as an empty string.
                byte[] content = Source switch
                {
                    "local" => await LoadLocalLogsAsync(),
                    "remote" => await LoadRemoteLogsAsync(),
                    _ => Array.Empty<byte>(),
                };

                // Content is assigned through the main thread dispatcher, which queues the update
                // rather than running it inline.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Content = System.Text.Encoding.UTF8.GetString(content);
                });
            }, completedAction: async () =>
            {
                IsBusy = false;
                await Task.CompletedTask;
            });
        }

        /// <summary>
        /// Sizes the buffer to the file length at open time and fills it with a single read call.
        /// </summary>
        private async Task<byte[]> LoadLocalLogsAsync()
        {
            using var stream = File.OpenRead(Path);
            byte[] bytes = new byte[stream.Length];
            await stream.ReadAsync(bytes, 0, (int)stream.Length);
            return bytes;
        }

        private async Task<byte[]> LoadRemoteLogsAsync()
        {
            using var response = await _amazonStorageService.GetObjectAsync(Path);
            using var stream = response.ResponseStream;

            // If the stream ends before ContentLength bytes arrive, the loop stops and the rest of
            // the buffer stays zero. For example, a length of 1000 with only 600 bytes read leaves
            // bytes 600 to 999 as zero.
            byte[] bytes = new byte[response.ContentLength];
            int offset = 0;
            while (offset < bytes.Length)
            {
                int read = await stream.ReadAsync(bytes, offset, bytes.Length - offset);
                if (read == 0)
                {
                    break;
                }
                offset += read;
            }
            return bytes;
        }
    }
}

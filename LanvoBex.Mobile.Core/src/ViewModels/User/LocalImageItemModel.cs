/*
 * Wraps one local image file path as a list item and reads its name and creation time from the
 * file system on each access. Export, upload and save are delegated to functions that the owning
 * view model assigns. Each command does nothing while its function is unset.
 */
namespace LanvoBex.Mobile.Core.ViewModels.User
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.CommunityToolkit.ObjectModel;
    using Xamarin.Forms;

    public class LocalImageItemModel : NotificationObject
    {
        public LocalImageItemModel(string file)
        {
            File = file;
        }

        public string Name => System.IO.Path.GetFileName(File);

        public string File { get; }

        public DateTime CreateTime => System.IO.File.GetCreationTime(File);

        /// <summary>
        /// Upload is enabled only for file names longer than 24 characters, and a null name gives
        /// false.
        /// </summary>
        public bool EnableUpload => Name?.Length > 24;

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        private string _uploadProgress;
        public string UploadProgress
        {
            get => _uploadProgress;
            set => SetProperty(ref _uploadProgress, value);
        }

        public Func<LocalImageItemModel, Task> ExportAction { get; set; }

        public ICommand ExportCommand => new AsyncCommand(async () =>
        {
            if (ExportAction != null)
            {
                await this.ExportAction(this);
            }
        });

        public ICommand SelectCommand => new Command(() => IsSelected = !IsSelected);

        public Func<LocalImageItemModel, Task> UploadAction { get; set; }

        /// <summary>
        /// Also requires EnableUpload, so short-named files are never passed to UploadAction.
        /// </summary>
        public ICommand UploadCommand => new AsyncCommand(async () =>
        {
            if (UploadAction != null && EnableUpload)
            {
                await this.UploadAction(this);
            }
        });

        public Func<LocalImageItemModel, Task> SaveAction { get; set; }

        public ICommand SaveCommand => new AsyncCommand(async () =>
        {
            if (SaveAction != null)
            {
                await this.SaveAction(this);
            }
        });
    }
}

/*
 * Keeps a list of resources that still need uploading in step with a shared upload queue. On
 * Initialize, the list view model loads stored entities that are neither uploaded nor deleted.
 * After that it reacts to the queue's events: Enqueued adds a row, Uploading marks a row as state
 * 2, and Uploaded either removes the row or marks it failed with an error. Each change to Items is
 * posted to the main thread, and rows are matched by name ignoring case, the same rule Equals
 * uses. The constructor subscribes to the queue, and the queue's events keep reaching this
 * instance until Unsubscribe is called.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Services;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using System.Collections.ObjectModel;
using LanvoBex.Mobile.Stores.Entity;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Core.Event;
using LanvoBex.Mobile.Stores;
using System.IO;
using Xamarin.Forms;
using Xamarin.Essentials;
using LanvoBex.Mobile.Core.Helpers;
using System;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Offline
{
    public class ResourceUploadListViewModel : ViewModelBase
    {
        /// <summary>
        /// Resolved once, when the instance is created, from the shared StoreRoom.
        /// </summary>
        private readonly ResourceService _service = StoreRoom.Default.GetService<ResourceService>();

        public ObservableCollection<ResourceUploadItemViewModel> Items { get; } = new ObservableCollection<ResourceUploadItemViewModel>();

        public ResourceUploadListViewModel()
        {
            ResourceUploadQueue.Instance.Uploading += HandleResourceUploading;
            ResourceUploadQueue.Instance.Uploaded += HandleResourceUploaded;
            ResourceUploadQueue.Instance.Enqueued += HandleResourceEnqueued;
        }

        /// <summary>
        /// Removes exactly the three handlers the constructor added, so the owner must call it when
        /// the list is discarded.
        /// </summary>
        internal void Unsubscribe()
        {
            ResourceUploadQueue.Instance.Uploading -= HandleResourceUploading;
            ResourceUploadQueue.Instance.Uploaded -= HandleResourceUploaded;
            ResourceUploadQueue.Instance.Enqueued -= HandleResourceEnqueued;
        }

        /// <summary>
        /// Items is changed only inside main-thread callbacks, whichever thread raised the event.
        /// </summary>
        private void HandleResourceUploaded(object sender, ResourceUploadCompletedEventArgs args)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                var item = Items.FirstOrDefault(t => string.Equals(t.Name, args.Name, StringComparison.OrdinalIgnoreCase));
                if (item == null)
                {
                    return;
                }

                // A completion counts as done if it is flagged successful or carries no error
                // text. For example, IsSuccess false with Error "" still removes the row, and only
                // a non-blank error keeps it as state 3.
                if (args.IsSuccess || string.IsNullOrWhiteSpace(args.Error))
                {
                    Items.Remove(item);
                }
                else
                {
                    item.State = 3;
                    item.Error = args.Error;
                }
            });
        }

        /// <summary>
        /// Names that are not in the list are ignored.
        /// </summary>
        private void HandleResourceUploading(object sender, string args)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                var item = Items.FirstOrDefault(t => string.Equals(t.Name, args, StringComparison.OrdinalIgnoreCase));
                if (item != null)
                {
                    item.State = 2;
                }
            });
        }

        private void HandleResourceEnqueued(object sender, string args)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // Skips names already listed, so re-enqueueing a failed row reuses that row
                // instead of adding a second one.
                if (Items.Any(t => string.Equals(t.Name, args, StringComparison.OrdinalIgnoreCase)))
                {
                    return;
                }

                // The one-argument constructor gives the row a path under LocalImagesPath and an
                // empty module.
                var item = new ResourceUploadItemViewModel(args);
                Items.Add(item);
            });
        }

        public override ICommand GobackCommand
        {
            // Each read of the property builds a new command.
            get => new AsyncCommand(() => NavigationHelper.PopPopupAsync(true));
        }

        /// <summary>
        /// Re-enqueues every row in state 3 with its own path. Such rows stay at 3 until the
        /// queue's Uploading event sets them to 2.
        /// </summary>
        public ICommand RequeueCommand
        {
            get => new Command(() =>
            {
                foreach (var item in Items)
                {
                    if (item.State == 3)
                    {
                        ResourceUploadQueue.Instance.Enqueue(item.Name, item.Path, true);
                    }
                }
            });
        }

        public override async Task Initialize()
        {
            // Rows are ordered by UploadState and then by CreateTime, so rows with the same state
            // appear together, oldest first.
            var objectlist = await _service.GetEntitiesAsync(query => query.Where(t => t.UploadState != UploadedState.Uploaded && t.State != EntityState.Deleted).OrderBy(t => t.UploadState).ThenBy(x => x.CreateTime));
            Device.BeginInvokeOnMainThread(() =>
            {
                foreach (var item in objectlist)
                {
                    // State is the enum's numeric value, so StateText depends on UploadedState's
                    // numbering. The entity's Type fills both Module and Type.
                    var viewmodel = new ResourceUploadItemViewModel(item.Name, item.Path, item.Type)
                    {
                        State = (int)item.UploadState,
                        Type = item.Type,
                        Error = item.ErrorMsg
                    };
                    Items.Add(viewmodel);
                }
            });
        }
    }

    /// <summary>
    /// One row of the upload list; it holds the upload state and the last error message.
    /// </summary>
    public class ResourceUploadItemViewModel : NotificationObject
    {
        /// <summary>
        /// The default path joins LocalImagesPath and the name, e.g. "a.jpg" becomes
        /// LocalImagesPath/a.jpg.
        /// </summary>
        public ResourceUploadItemViewModel(string name) :
           this(name, System.IO.Path.Combine(Constants.LocalImagesPath, name), string.Empty)
        {
        }

        public ResourceUploadItemViewModel(string name, string path, string module)
        {
            Name = name;
            Path = path;
            Module = module;
        }

        public string Name { get; }

        public string Type { get; set; }

        public string Path { get; set; }

        public string Module { get; set; }

        private string _error;
        public string Error
        {
            get => _error;
            set
            {
                SetProperty(ref _error, value);
            }
        }

        private int _state;
        public int State
        {
            get => _state;
            set
            {
                // Raises change notifications even when the value is unchanged, and also raises
                // them for StateText, which is derived from State.
                _state = value;
                RaisePropertyChanged(nameof(State), nameof(StateText));
            }
        }

        public string StateText
        {
            get
            {
                // States 0 to 3 map to fixed labels, and any other value gets a fallback label.
                switch (State)
                {
                    case 0: return "未开始";
                    case 1: return "成功";
                    case 2: return "上传中";
                    case 3: return "失败";
                    default: return "未知";
                }
            }
        }

        public ICommand ExportCommand
        {
            get => new AsyncCommand(async () =>
            {
                // Opens the platform share sheet for the file at Path.
                await Share.RequestAsync(new ShareFileRequest(new ShareFile(Path)));
            });
        }

        public ICommand RequeueCommand
        {
            get => new Command(() =>
            {
                ResourceUploadQueue.Instance.Enqueue(Name, Path, true);
            });
        }

        /// <summary>
        /// Equality uses the name ignoring case, and GetHashCode uses the same comparer, so "A.jpg"
        /// and "a.JPG" are equal and hash alike.
        /// </summary>
        public override bool Equals(object obj) =>
            obj is ResourceUploadItemViewModel item && string.Equals(Name, item.Name, StringComparison.OrdinalIgnoreCase);

        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Name);
    }
}

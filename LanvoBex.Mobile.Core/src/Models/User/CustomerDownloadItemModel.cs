/*
 * Bindable download status for one item: progress as a fraction and as a whole percent, the state,
 * and the downloaded and total counts. ApplyRecord fills these from a record, OnReset clears them,
 * and the commands and event handler are no-ops that subclasses override.
 */
using System.Windows.Input;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.User;

public class CustomerDownloadItemModel : ViewModelBase
{
    public string Name { get; set; }

    private double _progress;

    /// <summary>
    /// The setter also derives ProgressInt by truncation; 0.456 becomes 45.
    /// </summary>
    public double Progress
    {
        get
        {
            return _progress;
        }
        set
        {
            SetProperty(ref _progress, value, "Progress");
            ProgressInt = (int)(_progress * 100.0);
        }
    }

    private int _progressInt;

    public int ProgressInt
    {
        get
        {
            return _progressInt;
        }
        private set
        {
            SetProperty(ref _progressInt, value, "ProgressInt");
        }
    }

    private bool _isLoading;

    private DownloadState _downloadState;

    private long _downloadCount;

    private long _totalCount;

    /// <summary>
    /// Shared downloader singleton that subclasses use to search, cancel and queue records.
    /// </summary>
    protected CustomerDownloader _customerDownloader = CustomerDownloader.Instance;

    /// <summary>
    /// The setter also drives IsLoading, which is true only while downloading.
    /// </summary>
    public DownloadState DownloadState
    {
        get
        {
            return _downloadState;
        }
        set
        {
            SetProperty(ref _downloadState, value, "DownloadState");
            IsLoading = DownloadState == DownloadState.downloading;
        }
    }

    public long DownloadCount
    {
        get
        {
            return _downloadCount;
        }
        set
        {
            SetProperty(ref _downloadCount, value, "DownloadCount");
        }
    }

    public long TotalCount
    {
        get
        {
            return _totalCount;
        }
        set
        {
            SetProperty(ref _totalCount, value, "TotalCount");
        }
    }

    public bool IsLoading
    {
        get
        {
            return _isLoading;
        }
        set
        {
            SetProperty(ref _isLoading, value, "IsLoading");
        }
    }

    /// <summary>
    /// A null record leaves the current values unchanged.
    /// </summary>
    public void ApplyRecord(CustomerDownloadRecordDto recordDto)
    {
        if (recordDto != null)
        {
            DownloadCount = recordDto.DownloadCount;
            DownloadState = recordDto.DState;
            TotalCount = recordDto.TotalCount;
            Progress = recordDto.CurrentProgress;
        }
    }

    /// <summary>
    /// Each get returns a new command that does nothing unless overridden.
    /// </summary>
    public virtual ICommand OptCommand => new Command(delegate
    {
    });

    public virtual ICommand CancelWaitingCommand => new Command(delegate
    {
    });

    public virtual void OnReset()
    {
        DownloadState = DownloadState.unstart;
        DownloadCount = 0L;
        TotalCount = 0L;
        Progress = 0.0;
    }

    /// <summary>
    /// No-op by default; subclasses apply sync events here.
    /// </summary>
    public virtual void OnEvent(SyncCustomerStateEvent @event)
    {
    }
}

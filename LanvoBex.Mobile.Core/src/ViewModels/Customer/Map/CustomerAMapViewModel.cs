/*
 * Shows customer markers on a map and refills them whenever the camera moves. CameraChangedCommand
 * records the new centre and calls FillMarkersAsync, which clears the markers, cancels any fetch
 * still running and asks the subclass's FetchMarkersAsync for up to 50 markers around that centre.
 * MarkerClickCommand passes the tapped marker's title to MarkerClickAsync. Socket, HTTP and
 * cancellation errors are dropped quietly, and any other error becomes a toast.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;
using System.Threading.Tasks;
using static LanvoBex.Mobile.Core.Controls.AMapView;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Models.Map;
using System.Net.Http;
using System.Net.Sockets;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Map
{
    public abstract class CustomerAMapViewModel : ViewModelBase
    {
        public ObservableRangeCollection<MarkerInfo> Markers { get; set; } = new();

        public CustomerAMapViewModel() { }

        /// <summary>
        /// Placeholder for the search box, which subclasses may override.
        /// </summary>
        public virtual string HintPlaceHolder => "搜索客户名称/代码/地址";

        public System.Windows.Input.ICommand CameraChangedCommand => new Xamarin.Forms.Command<object>(async param =>
        {
            if (param is CameraChangeArgs args)
            {
                _currentCoord = args.Target;
                await FillMarkersAsync();
            }
        });

        public System.Windows.Input.ICommand MarkerClickCommand => new Xamarin.Forms.Command<object>(async param =>
        {
            if (param is MarkerClickArgs args)
            {
                await MarkerClickAsync(args.MarkerTitle);
            }
        });

        public abstract Task<List<MarkerInfo>> FetchMarkersAsync(int size, Latlng coord, CancellationToken cancellationToken = default);

        public abstract Task MarkerClickAsync(string markerTitle);

        #region AMap相关属性
        /// <summary>
        /// Belongs to the latest fetch and is replaced on each fill, so the fetch before it can be
        /// cancelled.
        /// </summary>
        private CancellationTokenSource _fetchTokenSource;

        private bool _isLoading;

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        /// <summary>
        /// Only a camera change sets this, so a fill that runs earlier fetches around the field's
        /// default value.
        /// </summary>
        private Latlng _currentCoord;

        private string _clickedMarkerIcon;

        public string ClickedMarkerIcon
        {
            get => _clickedMarkerIcon;
            set => SetProperty(ref _clickedMarkerIcon, value);
        }

        #endregion

        /// <summary>
        /// For callers that cannot await. FillMarkersAsync catches its own errors, so none escape
        /// this async void.
        /// </summary>
        public async void FillMarkersNotWaitAsync()
        {
            await FillMarkersAsync();
        }

        private async Task FillMarkersAsync()
        {
            try
            {
                Markers.Clear();
                // Signals the fetch still running to stop before a new one starts.
                if (_fetchTokenSource != null && !_fetchTokenSource.IsCancellationRequested)
                {
                    _fetchTokenSource.Cancel();
                }

                _fetchTokenSource = new CancellationTokenSource();

                var result = await FetchMarkersAsync(50, _currentCoord, _fetchTokenSource.Token);
                if (result != null)
                {
                    Markers.AddRange(result, NotifyCollectionChangedAction.Add);
                }
            }
            catch (SocketException)
            {
                // ignore socket exception
            }
            catch (HttpRequestException)
            {
                // ignore http request exception
            }
            catch (Exception ex)
            {
                // The exception that FindException returns is the one checked, so a cancelled
                // earlier fetch that ends in TaskCanceledException shows no toast.
                var finnalEx = FindException(ex);
                if (finnalEx is TaskCanceledException || finnalEx is SocketException || finnalEx is HttpRequestException)
                {
                    return;
                }

                DialogService.Toast(GetMessageForHttpException(ex));
            }
        }
    }
}

/*
 * Contract for a location source that gives one-shot asynchronous fixes, a continuous observable
 * or event stream, start and stop control, and a settable option object.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Services;

namespace LanvoBex.Mobile.Core.ALocation
{
    public interface ILocationClient : IDisposable
    {
        event EventHandler<AMapLocationInfo> LocationChanged;

        Task<AMapLocationInfo> StartLocationAsync(CancellationToken cancellationToken = default(CancellationToken));

        IObservable<AMapLocationInfo> ToObservable();

        void StartLocation();

        void Stop();

        LocationOption Option { get; set; }
    }
}

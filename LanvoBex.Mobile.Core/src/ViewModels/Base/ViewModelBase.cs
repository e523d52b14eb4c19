using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls.Land;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core
{
    /// <summary>
    /// Base of the view models: property change, busy state, dialogs, services, the signed-in
    /// user, the page's life cycle and the back/commit commands.
    /// </summary>
    public class ViewModelBase : NotificationObject, IDisposable, ILandDetailPageControl
    {
        internal readonly Subject<Rx.ViewModelLife> _lifeSubject = new Subject<Rx.ViewModelLife>();
        private int _locked;
        private bool _disposed;
        private bool _isBusy;

        /// <summary>Raised when a detail page opened from this view model is left.</summary>
        public event EventHandler<EventArgs> DetailPagePoped;

        public IUserDialogs DialogService => UserDialogs.Instance;

        /// <summary>Cancelled by CancelActivities, so requests started with its token stop with the page.</summary>
        public CancellationTokenSource RequestCancellationTokenSource { get; private set; } = new CancellationTokenSource();

        /// <summary>Emits once when the view model is disposed; streams bound to it end then.</summary>
        public IObservable<Unit> LifeObservable => System.Reactive.Linq.Observable.Select(System.Reactive.Linq.Observable.Where(_lifeSubject, life => life == Rx.ViewModelLife.Dispose), _ => Unit.Default);

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public long CurrentUserId => PreferenceService.UserId;

        public string CurrentUsername => PreferenceService.UserName;

        public string CurrentName => PreferenceService.Name;

        public long CurrentUserCompanyId => PreferenceService.CompanyId;

        public long EmployeeId => PreferenceService.EmployeeId;

        public bool IsGroupUser => PreferenceService.IsGroupUser;

        public bool IsDistributorUser => PreferenceService.IsBussinessDistributor;

        public virtual ICommand GobackCommand => new Command(async () => await NavigationHelper.PopPageAsync());

        public virtual ICommand BackCommand => new Command(OnBackClick);

        public virtual ICommand CommitCommand => new Command(OnCommitClick);

        public TService GetService<TService>() where TService : class
        {
            return DependencyService.Get<IServiceFactory>().GetService<TService>();
        }

        public string GetMessageForHttpException(Exception exception)
        {
            return HttpHelper.ConvertMessageForHttpException(exception);
        }

        /// <summary>Unwraps aggregate and wrapped exceptions down to the one that caused them.</summary>
        protected Exception FindException(Exception exception)
        {
            while (exception is AggregateException aggregate && aggregate.InnerExceptions.Count > 0)
            {
                exception = aggregate.InnerExceptions[0];
            }
            return exception?.InnerException != null ? FindException(exception.InnerException) : exception;
        }

        protected bool SetPropertyIfDifferent<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            return SetProperty(ref storage, value, propertyName);
        }

        /// <summary>Reads a web call's argument; a missing or unreadable value gives default.</summary>
        protected T GetArgument<T>(IDictionary<string, string> args, string name)
        {
            if (args == null || !args.TryGetValue(name, out var text) || string.IsNullOrEmpty(text))
            {
                return default(T);
            }
            try
            {
                var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>Runs the request while busy; a failure is shown as a toast.</summary>
        protected async Task TryRequest(Func<Task> request)
        {
            IsBusy = true;
            try
            {
                await request();
            }
            catch (Exception exception)
            {
                exception.Track();
                DialogService.Toast(GetMessageForHttpException(exception));
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Runs the request as TryRequest does, with the loading dialog (showing loadingMessage)
        /// while it runs; disableUI masks the page so it takes no input meanwhile.
        /// </summary>
        protected async Task TryRequest(Func<Task> request, bool showLoading = true, bool disableUI = false, string loadingMessage = null)
        {
            if (showLoading)
            {
                DialogService.ShowLoading(loadingMessage, disableUI ? MaskType.Black : MaskType.None);
            }
            try
            {
                await TryRequest(request);
            }
            finally
            {
                if (showLoading)
                {
                    DialogService.HideLoading();
                }
            }
        }

        /// <summary>Takes the view model's lock; false while another flow holds it.</summary>
        protected bool Lock()
        {
            return Interlocked.CompareExchange(ref _locked, 1, 0) == 0;
        }

        protected void Unlock()
        {
            Interlocked.Exchange(ref _locked, 0);
        }

        /// <summary>Raises DetailPagePoped; true when someone handled it.</summary>
        public bool SendDetailPagePoped()
        {
            var handler = DetailPagePoped;
            if (handler == null) return false;
            handler(this, EventArgs.Empty);
            return true;
        }

        protected virtual void OnDetailItemBack()
        {
        }

        protected virtual void OnCommitClick()
        {
        }

        protected virtual async void OnBackClick()
        {
            await NavigationHelper.PopPageAsync();
        }

        public virtual Task Initialize()
        {
            return Task.CompletedTask;
        }

        public virtual Task InitializeAsync(Action completedAction = null)
        {
            completedAction?.Invoke();
            return Task.CompletedTask;
        }

        public virtual void OnPageCreated()
        {
        }

        public virtual void OnPageDestroy()
        {
        }

        /// <summary>Cancels the requests started with RequestCancellationTokenSource and gives a new one.</summary>
        public virtual void CancelActivities()
        {
            var source = RequestCancellationTokenSource;
            RequestCancellationTokenSource = new CancellationTokenSource();
            if (!source.IsCancellationRequested)
            {
                source.Cancel();
            }
        }

        protected virtual void ReleaseManagedResources()
        {
        }

        protected virtual void ReleaseUnmanagedResources()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;
            _disposed = true;
            if (disposing)
            {
                CancelActivities();
                _lifeSubject.OnNext(Rx.ViewModelLife.Dispose);
                _lifeSubject.OnCompleted();
                ReleaseManagedResources();
            }
            ReleaseUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

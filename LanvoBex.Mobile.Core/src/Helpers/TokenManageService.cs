/*
 * Keeps the access token fresh through a single shared instance. BeginRefreshTokenAsync refreshes
 * at once, as a forced refresh, when AuthorizationServices reports that a refresh is needed, then
 * starts one repeating 15-minute Device timer. RefreshTokenAsync cancels any refresh still in
 * flight, saves the new token and announces it on EventBus; failures log the user out. A forced
 * refresh is guarded by an interlocked flag and reported through ForceRefreshTokenStateChanged
 * (true, then false), while NotWaitForceRefreshToken lets SSO requests proceed during it. Reset
 * stops the timer, cancels pending work and drops subscribers.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// 令牌(Token)的管理者，定时自动更新令牌，检查令牌等
    /// </summary>
    public class TokenManageService
    {
        public static TokenManageService Instance => _lazyInstance.Value;
        private const int TRUE = 1;
        private const int FALSE = 0;

        private static readonly TimeSpan DefalutRefreshTaskInterval = TimeSpan.FromMinutes(15);

        private volatile bool _timeTaskRunning;
        /// <summary>
        /// An int rather than a bool, so Interlocked can test and set it atomically using the TRUE
        /// and FALSE constants.
        /// </summary>
        private volatile int _isForceRefreshToken;
        private CancellationTokenSource _uniqueRefreshTaskSource;
        private readonly IAccountService _accountService = DependencyService.Get<IAccountService>();
        private static Lazy<TokenManageService> _lazyInstance = new Lazy<TokenManageService>(() => new TokenManageService(), true);
        public bool IsForceRefreshToken => _isForceRefreshToken == TRUE;
        public async Task BeginRefreshTokenAsync(bool timeTask = true)
        {
            if (!AuthorizationServices.HadToken)
            {
                return;
            }
            if (AuthorizationServices.NeedRefresh)
                await RefreshTokenAsync(true);
            // HadToken is checked again because the forced refresh above may have logged the user
            // out.
            if (!timeTask || _timeTaskRunning || !AuthorizationServices.HadToken)
            {
                return;
            }
            // A double check under the lock ensures only one timer starts, even when two callers
            // pass the volatile check together.
            lock (Instance)
            {
                if (_timeTaskRunning)
                {
                    return;
                }
                _timeTaskRunning = true;
            }
            Device.StartTimer(DefalutRefreshTaskInterval, RefreshTokenTimeTask);
        }

        public event ForceRefreshTokenHandler ForceRefreshTokenStateChanged;

        /// <summary>
        /// 从服务器获取一个新的访问令牌，并且刷新本地保存的令牌
        /// </summary>
        internal async Task RefreshTokenAsync(bool force)
        {
            if (force)
            {
                // Only the first concurrent forced refresh proceeds; the others return at once
                // without waiting for it to finish.
                if (Interlocked.CompareExchange(ref _isForceRefreshToken, TRUE, FALSE) != FALSE)
                {
                    return;
                }
                //强制刷新Token
                ForceRefreshTokenStateChanged?.Invoke(true);
            }
            CancellationTokenSource source = null;
            try
            {
                //取消未终止的任务
                if (this._uniqueRefreshTaskSource != null && !this._uniqueRefreshTaskSource.IsCancellationRequested)
                {
                    this._uniqueRefreshTaskSource.Cancel();
                }
                source = new CancellationTokenSource();
                this._uniqueRefreshTaskSource = source;

                PreferenceService.SaveToken(
                    await _accountService.RefreshTokenAsync(PreferenceService.RefreshToken,
                        this._uniqueRefreshTaskSource.Token)
                );
                EventBus.Current.SendTokenRefreshed(this);
            }
            catch (CaltaRo1Exception ex)
            {
                // This exception type shows its message to the user before logout; any other
                // failure logs out silently.
                await UserDialogs.Instance.AlertAsync(ex.Message);
                AuthorizationServices.Logout(true);
            }
            catch (OperationCanceledException) when (source != null && source.IsCancellationRequested)
            {
                //任务已被新的刷新任务取代
            }
            catch (Exception)
            {
                AuthorizationServices.Logout(true);
            }

            // Runs after every outcome, clearing the flag and raising false so that callers
            // waiting on a forced refresh can continue.
            if (IsForceRefreshToken)
            {
                Interlocked.Exchange(ref _isForceRefreshToken, FALSE);
                ForceRefreshTokenStateChanged?.Invoke(false);
            }
        }

        /// <summary>
        /// 检查某个请求是否允许在刷新Token时进行
        /// </summary>
        public static bool NotWaitForceRefreshToken(HttpRequestMessage httpRequest)
        {
            var query = httpRequest.RequestUri.PathAndQuery ?? "";
            // A substring test on path and query, so SSO endpoints, such as the refresh call
            // itself, are never held back.
            return query.Contains("/api/sso/");
        }

        private bool RefreshTokenTimeTask()
        {
            // With no internet, or no refresh due, the timer stays alive and does nothing; it
            // stops only once Reset has cleared _timeTaskRunning.
            if (Xamarin.Essentials.Connectivity.NetworkAccess != NetworkAccess.Internet || !AuthorizationServices.NeedRefresh)
            { //当前无网络时暂时停止定时任务执行,等待网络交互恢复时再继续定时任务
                return (true);
            }
            if (!_timeTaskRunning)
            {
                return (false);
            }
            // Fire-and-forget: the timer callback returns without awaiting the refresh.
            _ = this.RefreshTokenAsync(false).ConfigureAwait(false);
            return true;
        }

        public void Reset()
        {
            _timeTaskRunning = false;
            if (_uniqueRefreshTaskSource != null && !_uniqueRefreshTaskSource.IsCancellationRequested)
            {
                _uniqueRefreshTaskSource.Cancel();
                _uniqueRefreshTaskSource = null;
            }

            _ = Interlocked.Exchange(ref _isForceRefreshToken, FALSE);
            // Removes every subscriber, so listeners must subscribe again after Reset.
            ForceRefreshTokenStateChanged = null;
        }
    }
}

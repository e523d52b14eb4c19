using Acr.UserDialogs;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Visit;
using Xamarin.Essentials;
namespace LanvoBex.Mobile.Core.Services.Customer
{
    /// <summary>
    /// Asks the user to sign out of an open customer visit once VisitMonitorService reports they
    /// have left its range, and opens the sign-out page if they agree. Init creates the single
    /// instance. It starts at once if a token exists, and restarts on every successful login. While
    /// running it listens to the monitor, to logout and to sign-in events; Stop removes those
    /// handlers and stops the monitor. Only one prompt shows at a time, and after the user
    /// postpones, no new prompt appears for 30 minutes for that user.
    /// </summary>
    public class AutoSignOutService
    {
        public static AutoSignOutService Instance { get; private set; }
        /// <summary>
        /// Keeps Start from subscribing the handlers twice.
        /// </summary>
        private volatile bool _isRunning;
        private static readonly TimeSpan DuringAlert = TimeSpan.FromMinutes(30);
        /// <summary>
        /// True while a prompt is pending or shown, so NeedAlert suppresses further prompts.
        /// </summary>
        private bool _alert=false;
        private CancellationTokenSource _dialogTokenSource;
        private AutoSignOutService()
        {
            if (AuthorizationServices.HadToken)
            {
                Start();
            }
            EventBus.Current.LoginSucceed += LoginSucceed;
        }
        /// <summary>
        /// Keyed by user id, so one user's postponement does not silence prompts for another user.
        /// </summary>
        private string KeyLastAlertTime => $"{PreferenceService.UserId}_last_sign_out_alert";

        private void ShouldAutoSignOut(object sender, SignInInfoDto signInInfo)
        {
            // Starts the prompt without awaiting it, so the monitor's event returns at once.
            AutoSignOut(signInInfo);
        }

        private async Task AutoSignOut(SignInInfoDto signInInfo)
        {
            if (!NeedAlert()) {
                return;
            }
           
            _alert = true;
           
            // The dialog has to be shown on the main thread; _alert is cleared just before the
            // re-entered call so that its checks run again there.
            if (!MainThread.IsMainThread)
            {
                MainThread.BeginInvokeOnMainThread(() => {
                    _alert = false;
                    AutoSignOut(signInInfo);
                });
                return;
            }
            string signOutAlert = $"已经离开客户\"{signInInfo.CustomerName}\"的签退范围，是否现在进行签退？";
            // Cancels any earlier dialog still open. Stop uses the same source to close a dialog
            // when monitoring ends.
            _dialogTokenSource?.Cancel();
            _dialogTokenSource=new CancellationTokenSource();
            var confirm = await UserDialogs.Instance.ConfirmAsync(signOutAlert, "提示", "是", "稍后提醒我",_dialogTokenSource.Token)
                .IgnoreExceptionAsync(true);

            _alert = false;
            
            // Postponing records the current time for NeedAlert's 30-minute check. DelayPeriod
            // then lengthens the monitor's location interval.
            if (!confirm)
            {
                Preferences.Set(KeyLastAlertTime, DateTime.Now);
                VisitMonitorService.Instance.DelayPeriod();
                return;
            }

            // A non-pharmacy line maps to PharmacyChain when its channel is pharmacy and to
            // CpHospital otherwise. The pharmacy line maps to Pharmacy.
            var type = signInInfo.BusinessLine != Data.Enums.BusinessLineEnum.Pharmacy
                ? signInInfo.CpChannelType == Data.Enums.CpChannelType.Pharmacy
                    ? BusinessCustomerType.PharmacyChain
                    : BusinessCustomerType.CpHospital
                : BusinessCustomerType.Pharmacy;

            await NavigationHelper.PushPageAsync(new SignOutPage(
                    signInInfo, 
                    signInInfo.SignInTime,
                    signInInfo.Id,
                    signInType:type));
        }

        private bool NeedAlert()
        {
            if (_alert)
            {
                return false;
            }
            var mainPage = Xamarin.Forms.Application.Current.MainPage;
            var pageStacks = mainPage?.Navigation.NavigationStack;
            // Prompts only over an ordinary page. It skips when the main page or the top of the
            // stack is the login page, or when the top page is the sign-out or camera page.
            var validPage = !(mainPage is LoginPage)
                            && pageStacks != null
                            && pageStacks.Any()
                            && !(pageStacks[pageStacks.Count - 1] is LoginPage)&&
                            !(pageStacks[pageStacks.Count - 1] is SignOutPage)&&
                            !(pageStacks[pageStacks.Count - 1] is CameraPage);
            if (!validPage)
            {
                return false;
            }

            var last = Preferences.Get(KeyLastAlertTime, DateTime.MinValue);
            // For example, a postponement at 10:00 blocks prompts until after 10:30. With no
            // stored time, a prompt is allowed.
            return last == DateTime.MinValue || (last + DuringAlert) < DateTime.Now;
        }
        
        public static void Init()
        {
            Instance = new AutoSignOutService();
        }

        private void LoginSucceed(object sender, EventArgs e)
        {
            Restart();
            // Removing before adding leaves exactly one subscription, including the one made in
            // the constructor.
            EventBus.Current.LoginSucceed -= LoginSucceed;
            EventBus.Current.LoginSucceed += LoginSucceed;
        }

        private void Restart()
        {
            // Stop comes first because Start returns early while _isRunning is set.
            Stop();
            Start();
        }

        public void Start()
        {
            if (_isRunning)
            {
                return;
            }

            _isRunning = true;
            VisitMonitorService.Instance.MonitorShouldAutoSignOutHandler += ShouldAutoSignOut;
            EventBus.Current.LogStatusOut += AppLogout;
            EventBus.Current.SignSucceed += CustomerSignSucceed;
            VisitMonitorService.Instance.Run();
        }

        private void CustomerSignSucceed(object sender, SignInArg e)
        {
            // A new pharmacy-chain sign-in sets the location interval back to its base.
            if (e.Type== BusinessCustomerType.PharmacyChain&&e.SignType== SignType.In)
            {
                VisitMonitorService.Instance.ResetPeriod();
            }
        }

        private void AppLogout(object sender, EventArgs e)
        {
            Stop();
        }
        
        public void Stop()
        {
           
            _dialogTokenSource?.Cancel();
            _dialogTokenSource = null;

            _isRunning = false;

            VisitMonitorService.Instance.MonitorShouldAutoSignOutHandler -= ShouldAutoSignOut;
            EventBus.Current.LogStatusOut -= AppLogout;
            EventBus.Current.SignSucceed -= CustomerSignSucceed;
            VisitMonitorService.Instance.Stop();

        }
    }
}

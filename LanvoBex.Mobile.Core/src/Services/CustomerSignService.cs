using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// Keeps the customer the rep last signed in at, and signs that visit out by itself once the
    /// login it was signed in with has passed the sign-in window (12 hours from the token's issue,
    /// the same window the sign-in page enforces). The pages follow it through
    /// CustomerAutoSignOutStateChanged.
    /// </summary>
    public class CustomerSignService
    {
        /// <summary>Hours after the token's issue time in which a sign-in is accepted.</summary>
        public const int SignInWindowHours = 12;

        private static readonly TimeSpan CheckInterval = TimeSpan.FromMinutes(1);

        public static CustomerSignService Instance { get; } = new CustomerSignService();

        private bool _timerRunning;
        private long _autoSignOutCustomerId;
        private CustomerAutoSignOutState _autoSignOutState = CustomerAutoSignOutState.IDLE;

        public event CustomerAutoSignOutStateChanged CustomerAutoSignOutStateChanged;

        /// <summary>The result of the last automatic sign-out.</summary>
        public SignOutResultDto CurrentSignOutResult { get; private set; }

        /// <summary>Kept per user, so one rep's open visit is never signed out under another login.</summary>
        private static string KeyLastSignInCustomer => $"{PreferenceService.UserId}_last_sign_in_customer";

        public long LastSignInCustomerId => Preferences.Get(KeyLastSignInCustomer, 0L);

        /// <summary>Records the customer just signed in at; 0 (or no argument) clears it after a sign-out.</summary>
        public void SetLastSignInCustomer(long customerId = 0)
        {
            Preferences.Set(KeyLastSignInCustomer, customerId);
        }

        public bool IsAutoSignOutCustomerExecuting(long customerId)
        {
            return _autoSignOutCustomerId == customerId && _autoSignOutState == CustomerAutoSignOutState.EXECUTING;
        }

        public bool IsAutoSignOutCustomerSuccess(long customerId)
        {
            return _autoSignOutCustomerId == customerId && _autoSignOutState == CustomerAutoSignOutState.SUCCESS;
        }

        /// <summary>
        /// Starts the check that runs every minute while the app is signed in; runNow checks at once too.
        /// </summary>
        public void BeginAutoSignOutTimeTask(bool runNow = false)
        {
            if (runNow)
            {
                CheckAutoSignOutAsync();
            }

            if (_timerRunning)
            {
                return;
            }

            _timerRunning = true;
            Device.StartTimer(CheckInterval, () =>
            {
                // The timer ends with the login; the next login starts it again.
                _timerRunning = AuthorizationServices.HadToken;
                if (_timerRunning)
                {
                    CheckAutoSignOutAsync();
                }
                return _timerRunning;
            });
        }

        /// <summary>True when a visit signed in under a token issued at issueTime is due to be signed out at now.</summary>
        public static bool IsAutoSignOutDue(DateTime? issueTime, DateTime utcNow)
        {
            return !issueTime.HasValue || (utcNow - issueTime.Value).TotalHours > SignInWindowHours;
        }

        private async void CheckAutoSignOutAsync()
        {
            var customerId = LastSignInCustomerId;
            if (customerId <= 0 || _autoSignOutState == CustomerAutoSignOutState.EXECUTING
                || !IsAutoSignOutDue(TokenHelper.GetIssueTime(PreferenceService.Token), DateTime.UtcNow))
            {
                return;
            }

            await AutoSignOutAsync(customerId);
        }

        /// <summary>
        /// Signs out the open visit at the customer through the visit service; a visit that is no
        /// longer open only clears the record.
        /// </summary>
        public async Task AutoSignOutAsync(long customerId)
        {
            var visitService = DependencyService.Get<IVisitService>();
            var visit = await visitService.GetLastVisitInfoAsync(PreferenceService.EmployeeId, customerId);
            if (visit == null || (visit.SignOutTime.HasValue && visit.SignOutTime >= visit.SignInTime))
            {
                SetLastSignInCustomer(0);
                return;
            }

            ChangeState(customerId, CustomerAutoSignOutState.EXECUTING);
            try
            {
                CurrentSignOutResult = await visitService.SignOutAsync(new SignOutDto
                {
                    MobileVisitSignInId = visit.Id,
                    CustId = customerId,
                    EmpId = PreferenceService.EmployeeId,
                    SignOutTime = DateTime.Now,
                    SignOutLatitude = visit.SignInLatitude,
                    SignOutLongitude = visit.SignInLongitude,
                    SignOutLocation = visit.SignInLocation,
                    SignOutAddr = visit.SignInAddr,
                    IsAutoSignOut = true,
                    NextVisitInform = string.Empty,
                    SignOutRemark = string.Empty
                });
                SetLastSignInCustomer(0);
                ChangeState(customerId, CustomerAutoSignOutState.SUCCESS);
            }
            catch (Exception e)
            {
                e.Track();
                ChangeState(customerId, CustomerAutoSignOutState.ERROR);
            }
        }

        private void ChangeState(long customerId, CustomerAutoSignOutState state)
        {
            _autoSignOutCustomerId = customerId;
            _autoSignOutState = state;
            CustomerAutoSignOutStateChanged?.Invoke(customerId, state);
        }
    }
}

/*
 * Shows one customer's visit history as a calendar: days with visits are marked for the month, and
 * picking a day lists that day's sign-in records. Setting Month fetches that month's visit dates
 * and merges them into VisitedDates, skipping months already in cacheMonths; setting SelectedDate
 * reloads Visits. Neither setter awaits its load, so the day query uses a version counter and only
 * the newest request writes Visits and clears IsBusy. High-seas and subsidiary customers have
 * their own service queries and other types use a generic search. Each record is wrapped in the
 * nested Visit class, which formats times, duration and the first photo for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Visit;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.ViewModels.Base;

namespace LanvoBex.Mobile.Core.ViewModels.Visit
{
    public class VisitHistoryViewModel : ViewModelBase
    {
        private readonly long customerId;
        private readonly IVisitService visitService;
        /// <summary>
        /// Holds the first day of each month whose dates were fetched successfully, so going back
        /// to that month makes no new request.
        /// </summary>
        private readonly HashSet<DateTime> cacheMonths = new HashSet<DateTime>();

        private DateTime selectedDate = DateTime.Today;
        private List<DateTime> visitedDates = new List<DateTime>();

        public VisitHistoryViewModel(long customerId,BusinessCustomerType customerType)
        {
            BusinessCustomerType = customerType;
            this.customerId = customerId;
            visitService = GetService<IVisitService>();
            // Setting SelectedDate here already starts the first day query. Year is set before
            // Month because setting Month loads dates using both values.
            SelectedDate = DateTime.Today;
            Year = SelectedDate.Year;
            Month = SelectedDate.Month;
        }
        
        private BusinessCustomerType BusinessCustomerType { get; }


        public int Year
        {
            get => year;
            set => SetProperty(ref year, value);
        }

        /// <summary>
        /// Dates load on every set, even when the value is unchanged; changing only Year triggers
        /// nothing.
        /// </summary>
        public int Month
        {
            get => month;
            set
            {
                SetProperty(ref month, value);
                GetVisitedDatesAsync();
            }
        }

        public DateTime SelectedDate
        {
            get => selectedDate;
            set
            {
                SetProperty(ref selectedDate, value);
                GetVisitsAsync();
            }
        }

        public List<DateTime> VisitedDates
        {
            get => visitedDates;
            set => SetProperty(ref visitedDates, value);
        }

        public List<Visit> Visits
        {
            get => visits;
            set => SetProperty(ref visits, value);
        }
        
        public ICommand GoToSignInDetailCommand => new Command<SignInQueryRetDto>(async signIn =>
        {
            await NavigationHelper.PushPageAsync(new SignInDetailPage(signIn));
        });
        
        public ICommand GoToSignOutDetailCommand => new Command<SignInQueryRetDto>(async signIn =>
        {
            // Only records with a real sign-out time, neither null nor DateTime.MinValue, open the
            // detail page.
            if (signIn.SignOutTime != null && signIn.SignOutTime != DateTime.MinValue)
            {
                await NavigationHelper.PushPageAsync(new SignOutDetailPage(signIn));
            }
        });

        private async Task GetVisitedDatesAsync()
        {
            // For Month 3 the range runs from the 1st at 00:00:00 to the last second of the
            // month's final day.
            var start = new DateTime(Year, Month, 1);

            try
            {
                if (cacheMonths.Contains(start))
                {
                    return;
                }

                var end = start.AddMonths(1).AddSeconds(-1);

                List<DateTime> dates;
                if (BusinessCustomerType == BusinessCustomerType.HighSeasCustomerVisit)
                {
                    // The high-seas query takes an array holding the customer id and a one-element
                    // long array holding 0.
                    dates = await visitService.GetHighSeasVisitDateAsync(new []{customerId}, new long[1], start, end);
                }
                else
                {
                     dates = await visitService.GetVisitDateAsync(customerId, 0, start, end);    
                }
               
                // A month is cached only after a successful fetch, so a month that failed is
                // fetched again next time.
                cacheMonths.Add(start);
                
                if (VisitedDates != null)
                {
                    // Dates accumulate across months, and assigning a new list after the append
                    // gives SetProperty a different reference to report.
                    VisitedDates.AddRange(dates);
                    VisitedDates = new List<DateTime>(VisitedDates);
                }
                else
                {
                    VisitedDates = dates;
                }
            }
            catch (Exception ex)
            {
                ex.Track();
            }
        }

        private async Task GetVisitsAsync()
        {
            IsBusy = true;
            // Each call takes a new version. An earlier, slower call that finishes later drops its
            // result and leaves IsBusy to the newest call.
            var version = ++visitsLoadVersion;
            // Clearing first means an empty day or a failed query leaves Visits null.
            Visits = null;

            try
            {
                List<SignInQueryRetDto> list;
                var empIds = new List<long>(0);
                var startTime = selectedDate.Date;
                var endTime = startTime.AddDays(1).AddSeconds(-1);

                var query = new SignInRecordsQueryCondition()
                {
                    CustIds = new List<long>{customerId},
                    SignInTimeBegin = startTime,
                    SignInTimeTo = endTime,
                    EmpIds = empIds
                };

                if (BusinessCustomerType == BusinessCustomerType.HighSeasCustomerVisit)
                {
                    list = await visitService.QueryHighSeasSignInRecordAsync(query, QueryPageParams.SingleonePage);
                }
                else if(BusinessCustomerType == BusinessCustomerType.Subsidiary)
                {
                    list = await visitService.QuerySubsidiaryCustomerSignInRecordAsync(query, QueryPageParams.SingleonePage);
                }
                else
                {
                     // The generic search gets the selected date itself instead of the query's
                     // start and end times.
                     list = await visitService.SearchSignInAsync(0, customerId, selectedDate, 10, 1, "");
                }
                

                if (version != visitsLoadVersion)
                {
                    return;
                }

                if (list.Count > 0)
                {
                    // Records are ordered by sign-in time, earliest first.
                    Visits = list.OrderBy(i => i.SignInTime).Select(i => new Visit(i)).ToList();
                }
            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.Toast("获取拜访记录失败：" + GetMessageForHttpException(ex));
            }

            if (version == visitsLoadVersion)
            {
                IsBusy = false;
            }
        }

        private int year;
        private int month;
        private List<Visit> visits;
        private int visitsLoadVersion;

        
        
        public class Visit
        {
            public Visit(SignInQueryRetDto signIn)
            {
                SignIn = signIn;
            }

            public SignInQueryRetDto SignIn { get; }

            public string StartTime => SignIn.SignInTime?.ToString("HH:mm");

            /// <summary>
            /// A DateTime.MinValue sign-out counts as not signed out, the same test
            /// GoToSignOutDetailCommand applies.
            /// </summary>
            public string EndTime => (SignIn.SignOutTime == null || SignIn.SignOutTime == DateTime.MinValue)
                ? "未签退"
                : (SignIn.SignOutTime.Value.ToString("HH:mm"));

            public string EmpName => SignIn.EmpName;

            /// <summary>
            /// Empty unless both times exist and the sign-out is later than the sign-in.
            /// </summary>
            public string Duration => SignIn.SignOutTime != null && SignIn.SignInTime != null && SignIn.SignOutTime > SignIn.SignInTime
                ? (SignIn.SignOutTime - SignIn.SignInTime).GetDuration()
                : string.Empty;

            /// <summary>
            /// Only the first photo's path is used; without photos the value is an empty string.
            /// </summary>
            public string SignInImage => SignIn.MoveVisitSignInPhotoes?.Count() > 0
                ? SignIn.MoveVisitSignInPhotoes[0].PhotoPathUrl.GetRemotePath()
                : string.Empty;
        }
    }
}

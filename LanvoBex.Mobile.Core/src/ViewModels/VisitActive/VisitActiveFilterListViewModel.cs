/*
 * Backs a filter popup for visits and activities: a date range plus one crux-type choice and one
 * reply-type choice. Setting either filter date can move the other by one month to keep the range
 * ordered. DateTime.MinValue serves as a no-date value, which the query turns into null. The
 * option commands select a tapped option and deselect its siblings. The query command packs the
 * state into a VisitActiveFilterParam, hands it to CommitCallback and closes the popup, while
 * cancel only invokes CancelCallback.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models.VisitActive;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive
{
    public class VisitActiveFilterListViewModel : ViewModelBase
    {
        #region Public Constructors

        public VisitActiveFilterListViewModel()
        {
            // These set the backing fields directly, so the filter dates are not touched here and
            // stay null.
            _startTime = DateTime.Today;
            _endTime = DateTime.Today;

            CruxTypeOptionItemsSource = new ObservableRangeCollection<CruxTypeSelectOption>
            {
                new AllCruxSelectOption(), new IsCruxSelectOption(), new NoCruxSelectOption()
            };

            ReplyTypeOptionItemsSource = new ObservableRangeCollection<ReplyTypeSelectOption>
            {
                new AllReplyTyepSelectOption(), new HasReplySelectOption(), new NoReplySelectOption()
            };

            // Must run after both collections exist, since it looks up the All options in them.
            RestAllFilters();
        }

        #endregion Public Constructors


        public Action<VisitActiveFilterParam> CommitCallback { get; set; }
        public Action CancelCallback { get; set; }

        #region Private Fields

        private DateTime? _startTime;
        private DateTime? _endTime;
        private DateTime? _filterStartTime;
        private DateTime? _filterEndTime;

        #endregion Private Fields

        #region Public Properties

        public DateTime? StartTime
        {
            get => _startTime;
            set
            {
                SetProperty(ref _startTime, value);
                // Every change of StartTime is copied to FilterStartTime, which may also shift
                // FilterEndTime.
                FilterStartTime = value;
            }
        }

        public DateTime? EndTime
        {
            get => _endTime;
            set
            {
                SetProperty(ref _endTime, value);
                FilterEndTime = value;
            }
        }

        public DateTime? FilterStartTime
        {
            get => _filterStartTime;
            set
            {
                SetProperty(ref _filterStartTime, value);
                if (value.HasValue)
                {
                    // A null end never triggers a shift, because the lifted comparison with null
                    // is false. Example: with the end at 10 March, a new start of 20 March moves
                    // the end to 20 April. The end setter then sees no conflict, so the chain
                    // stops.
                    if (value > FilterEndTime && FilterEndTime != default(DateTime?))
                    {
                        FilterEndTime = value?.AddMonths(1);
                    }
                }
            }
        }

        public DateTime? FilterEndTime
        {
            get => _filterEndTime;
            set
            {
                SetProperty(ref _filterEndTime, value);
                if (value.HasValue)
                {
                    // A MinValue end is left alone. Otherwise a start later than the end, or a
                    // MinValue start, is moved to one month before the end: with the start at 20
                    // March, a new end of 10 March moves the start to 10 February. A null start
                    // stays null.
                    if (value != DateTime.MinValue && (value < FilterStartTime || FilterStartTime == DateTime.MinValue))
                    {
                        FilterStartTime = value?.AddMonths(-1);
                    }
                }
            }
        }

        /// <summary>
        /// The no-date sentinel that both filter date setters and the query test against.
        /// </summary>
        public DateTime MinTime => DateTime.MinValue;

        public ObservableRangeCollection<CruxTypeSelectOption> CruxTypeOptionItemsSource { get; }

        public ObservableRangeCollection<ReplyTypeSelectOption> ReplyTypeOptionItemsSource { get; }

        #endregion Public Properties

        #region Public Commands

        public ICommand CruxTypeSelectCommand
        {
            get
            {
                // A new Command is built on every read. Null or already selected options are
                // ignored; otherwise the option is selected and its siblings are told to deselect.
                return new Command<CruxTypeSelectOption>((selectOption) =>
                {
                    if (selectOption != null && selectOption.IsSelected == false)
                    {
                        selectOption.IsSelected = true;
                        NotifyCruxTypeOptionSelect(selectOption);
                    }
                });
            }
        }

        public ICommand ReplyTypeSelectCommand
        {
            get
            {
                return new Command<ReplyTypeSelectOption>((selectOption) =>
                {
                    if (selectOption != null && selectOption.IsSelected == false)
                    {
                        selectOption.IsSelected = true;
                        NotifyReplyTypeOptionSelect(selectOption);
                    }
                });
            }
        }

        public ICommand RestCommand
        {
            get
            {
                return new Command(() =>
                {
                    RestAllFilters();
                });
            }
        }

        public ICommand QueryCommand
        {
            get
            {
                return new Command(async () =>
                {
                    var result = new VisitActiveFilterParam
                    {
                        StartTime = FilterStartTime == DateTime.MinValue ? default(DateTime?) : FilterStartTime,
                        EndTime = FilterEndTime == DateTime.MinValue ? default(DateTime?) : FilterEndTime,
                        VisitCruxType = CruxTypeOptionItemsSource.Where(option => option.IsSelected).FirstOrDefault()?.Type,
                        VisitActiveReplyType = ReplyTypeOptionItemsSource.Where(option => option.IsSelected).FirstOrDefault()?.Type,
                    };

                    CommitCallback?.Invoke(result);

                    // The callback runs before the popup is closed.
                    await PopMeAsync();
                });
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Unlike the query, cancel does not close the popup itself.
                    CancelCallback?.Invoke();
                });
            }
        }

        #endregion Public Commands

        #region Private Methods

        private async Task PopMeAsync()
        {
            await NavigationHelper.PopPopupAsync(true);
        }

        private void RestAllFilters()
        {
            // Clearing through the setters triggers no shift, since both rules require a value.
            FilterStartTime = default(DateTime?);
            FilterEndTime = default(DateTime?);
            var allCruxSelectOption = CruxTypeOptionItemsSource
                .Where(option => option is AllCruxSelectOption)
                .Cast<AllCruxSelectOption>()
                .FirstOrDefault();

            var allReplySelectOption = ReplyTypeOptionItemsSource
                .Where(option => option is AllReplyTyepSelectOption)
                .Cast<AllReplyTyepSelectOption>()
                .FirstOrDefault();

            // The constructor adds both All options, so these lookups are not null here.
            allCruxSelectOption.IsSelected = true;
            allReplySelectOption.IsSelected = true;

            NotifyCruxTypeOptionSelect(allCruxSelectOption);
            NotifyReplyTypeOptionSelect(allReplySelectOption);
        }

        private void NotifyCruxTypeOptionSelect(CruxTypeSelectOption option)
        {
            foreach (var item in CruxTypeOptionItemsSource)
            {
                // The chosen option is skipped, and OnOptionClick on each other item clears its
                // selection.
                if (item != option)
                {
                    item.OnOptionClick(option);
                }
            }
        }

        private void NotifyReplyTypeOptionSelect(ReplyTypeSelectOption option)
        {
            foreach (var item in ReplyTypeOptionItemsSource)
            {
                if (item != option)
                {
                    item.OnOptionClick(option);
                }
            }
        }

        #endregion Private Methods
    }
}

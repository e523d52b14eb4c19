/*
 * Backs a popup that filters customer visit records by reply type, visit-or-active type and visit
 * date. Each of the two fixed option lists keeps one selected option: selecting an option sets its
 * IsSelected and passes it to OnOptionClick on every other option in the same list. Reset, which
 * the constructor also runs, selects the AllReply and VisitAndActive options and clears the filter
 * date. Query reads the selected option of each list into a ClientCustomerVisitActiveFilterParam,
 * hands it to CommitCallback and then closes the popup. Cancel only invokes CancelCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.VisitActive;
using LanvoBex.Mobile.Data.Models.VisitActive;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class ClientCustomerVisitActiveFilterViewModel : ViewModelBase
    {
        private DateTime? _visitDate;
        private DateTime? _filterVisitDate;

        public List<ReplyTypeSelectOption> ReplyTypeItemsSource { get; } = new List<ReplyTypeSelectOption>()
        {
            new AllReplyTyepSelectOption(),
            new HasReplySelectOption(),
            new NoReplySelectOption()
        };

        public List<VisitTypeSelectOption> VisitTypeItemsSource { get; } = new List<VisitTypeSelectOption>()
        {
            new AllVisitTypeSelectOption(),
            new VisitOnlySelectOption(),
            new ActiveOnlySelectOption()
        };

        /// <summary>
        /// Runs the reset so the "all" option in both lists starts selected before the popup is
        /// shown.
        /// </summary>
        public ClientCustomerVisitActiveFilterViewModel()
        {
            ResetOptions();
        }

        /// <summary>
        /// Each read of this property builds a new Command. Clicking an option that is already
        /// selected does nothing, so no notification goes out for it.
        /// </summary>
        public ICommand SelectReplyTypeCommand => new Command<ReplyTypeSelectOption>((ReplyTypeSelectOption replyOption) =>
        {
            if (!replyOption.IsSelected)
            {
                replyOption.IsSelected = true;
                NotifyReplyTypeOption(replyOption);
            }
        });

        public ICommand SelectVisitTypeCommand => new Command<VisitTypeSelectOption>((VisitTypeSelectOption visitTypeOption) =>
        {
            if (!visitTypeOption.IsSelected)
            {
                visitTypeOption.IsSelected = true;
                NotifyVisitOrActiveTypeOption(visitTypeOption);
            }
        });

        public ICommand ResetCommand => new Command(() =>
        {
            ResetOptions();
        });

        /// <summary>
        /// Uses the first selected option of each list. The date is read from FilterVisitDate, not
        /// VisitDate, so a reset date is sent as null even when VisitDate still holds a value.
        /// </summary>
        public ICommand QueryCommand => new Command(async () =>
        {
            ClientCustomerVisitActiveFilterParam filterParam = new ClientCustomerVisitActiveFilterParam()
            {
                ReplyType = ReplyTypeItemsSource.Where((ReplyTypeSelectOption replyOption) =>
                {
                    return replyOption.IsSelected;
                }).FirstOrDefault().Type,
                VisitOrActiveType = VisitTypeItemsSource.Where((VisitTypeSelectOption visitOrActiveOption) =>
                {
                    return visitOrActiveOption.IsSelected;
                }).FirstOrDefault().Type,
                VisitDate = FilterVisitDate == DateTime.MinValue ? null : FilterVisitDate
            };

            CommitCallback?.Invoke(filterParam);
            // The popup is closed only after the callback has run, so the caller receives the
            // parameters first.
            await PopMeAsync();
        });

        /// <summary>
        /// Unlike Query, this does not close the popup itself.
        /// </summary>
        public ICommand CancelCommand => new Command(()=>
        {
            CancelCallback?.Invoke();
        });

        private async Task PopMeAsync()
        {
            await NavigationHelper.PopPopupAsync();
        }
        /// <summary>
        /// The clicked option is skipped, so only the other options are told which option was
        /// chosen.
        /// </summary>
        private void NotifyReplyTypeOption(ReplyTypeSelectOption replyOption)
        {
            foreach (var item in ReplyTypeItemsSource)
            {
                if (replyOption!=item)
                {
                    item.OnOptionClick(replyOption);
                }
            }
        }
        private void NotifyVisitOrActiveTypeOption(VisitTypeSelectOption visitTypeOption)
        {
            foreach (var item in VisitTypeItemsSource)
            {
                if (visitTypeOption!=item)
                {
                    item.OnOptionClick(visitTypeOption);
                }
            }
        }
        /// <summary>
        /// Clears FilterVisitDate but not VisitDate, so the date bound to VisitDate keeps its value
        /// while the query treats the date as empty.
        /// </summary>
        private void ResetOptions()
        {
            ReplyTypeSelectOption replyOption = ReplyTypeItemsSource.Where((replyTypeOption) =>
            {
                return replyTypeOption.Type == VisitActiveReplyType.AllReply;
            }).FirstOrDefault();
            replyOption.IsSelected = true;
            NotifyReplyTypeOption(replyOption);

            VisitTypeSelectOption visitTypeOption = VisitTypeItemsSource.Where((typeOption) =>
            {
                return typeOption.Type == VisitType.VisitAndActive;
            }).FirstOrDefault();
            visitTypeOption.IsSelected = true;
            NotifyVisitOrActiveTypeOption(visitTypeOption);
            FilterVisitDate = null;
        }

        public Action<ClientCustomerVisitActiveFilterParam> CommitCallback { get; set; }
        public Action CancelCallback { get; set; }

        /// <summary>
        /// Every new visit date is copied to FilterVisitDate, which is the value the query actually
        /// uses.
        /// </summary>
        public DateTime? VisitDate
        {
            get
            {
                return _visitDate;
            }
            set
            {
                SetProperty(ref _visitDate, value);
                FilterVisitDate = value;
            }
        }
        public DateTime? FilterVisitDate
        {
            get
            {
                return _filterVisitDate;
            }
            set
            {
                SetProperty(ref _filterVisitDate, value);
            }
        }

        public DateTime MinDate => DateTime.MinValue;
    }
}

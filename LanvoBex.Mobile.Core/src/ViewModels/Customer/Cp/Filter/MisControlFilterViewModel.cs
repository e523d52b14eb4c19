/*
 * Holds the state of a filter panel for missing-control customers: an optional date range, a
 * three-state verification flag and a set of selectable type buttons. SubmitCommand snapshots that
 * state into a MisControlFilterParam, keeps it as _lastFilterParam and hands it to QueryCallback.
 * ResetToLastQuery later puts the panel back to that snapshot, which discards edits that were
 * never submitted, while ResetCommand clears everything. Initialize rebuilds the type buttons and
 * reselects the types of the last submitted query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter
{
    public class MisControlFilterViewModel : ViewModelBase
    {
        private DateTime? _beginDate;
        private DateTime? _endDate;
        private bool? _isVerification;

        public ObservableRangeCollection<FilterButtonModel<MissingControlCustomerType>> MisControlTypes { get; } = new ObservableRangeCollection<FilterButtonModel<MissingControlCustomerType>>();

        public MisControlFilterViewModel()
        {
        }

        public Action<MisControlFilterParam> QueryCallback { get; set; }

        public DateTime? BeginDate
        {
            get => _beginDate;
            set
            {
                // A lifted comparison is false when either side is null, so only a real begin date
                // later than the current end clears the end. For example, with end on the 10th,
                // setting begin to the 12th leaves end null. Clearing EndDate passes null to its
                // setter, which never compares true, so the two setters cannot recurse.
                if (value > EndDate)
                {
                    EndDate = null;
                }
                SetProperty(ref _beginDate, value);
            }
        }

        public DateTime? EndDate
        {
            get => _endDate;
            set
            {
                if (value < BeginDate)
                {
                    BeginDate = null;
                }
                SetProperty(ref _endDate, value);
            }
        }

        public bool? IsVerification
        {
            get => _isVerification;
            set => SetProperty(ref _isVerification, value);
        }

        public MisControlFilterParam _lastFilterParam;

        private async Task RequestTypesAsync()
        {
            var results = await Task.FromResult(new List<MisControlTypeDto>()).ContinueWith(task =>
            {
                var results = task.Result?.Select((item) => new FilterButtonModel<MissingControlCustomerType>(item.TypeName, item.Type))
                    .ToList();

                ResetToLastQueryTypes(results);
                return results;
            }).IgnoreExceptionAsync<List<FilterButtonModel<MissingControlCustomerType>>>(true);

            MisControlTypes.Clear();
            MisControlTypes.AddRange(results);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await RequestTypesAsync();
        }

        public ICommand SwitchNotVerificationCommand =>
            new Command(() =>
            {
                // Cycles the not-verified choice: true or null becomes false, and false becomes
                // null, so a second tap on the same choice clears it.
                IsVerification =
                    IsVerification == true || IsVerification == null
                        ? false
                        : null;
            });

        public ICommand SwitchVerificationCommand =>
            new Command(() =>
            {
                // Mirror of the not-verified switch: false or null becomes true, and true becomes
                // null.
                IsVerification =
                    IsVerification == false || IsVerification == null
                        ? true
                        : null;
            });


        public ICommand ResetCommand => new Command(Reset);

        public ICommand SubmitCommand => new Command(() =>
        {
            var param = GenerateQueryParam();
            // The assignment stores the snapshot first, so _lastFilterParam already holds it while
            // the callback runs.
            QueryCallback?.Invoke(_lastFilterParam = param);
        });

        private MisControlFilterParam GenerateQueryParam()
        {
            // Types holds only the Data of selected buttons; with none selected it is an empty
            // list rather than null.
            return new MisControlFilterParam
            {
                BeginDate = BeginDate,
                EndDate = EndDate,
                IsVerification = IsVerification,
                Types = MisControlTypes?.Where((buttonModel) => buttonModel.IsSelected).Select(type => type.Data).ToList(),
            };
        }

        private void Reset()
        {
            BeginDate = null;
            EndDate = null;
            foreach (var item in MisControlTypes)
            {
                item.IsSelected = false;
            }

            IsVerification = null;
        }

        private void ResetToLastQueryTypes(IEnumerable<FilterButtonModel<MissingControlCustomerType>> buttonModels)
        {
            if (_lastFilterParam == null)
            {
                foreach (var item in buttonModels)
                {
                    item.IsSelected = false;
                }

                return;
            }

            foreach (var button in buttonModels)
            {
                // A null Types list makes the ?. yield null, and null == true is false, so every
                // button ends up unselected.
                button.IsSelected = _lastFilterParam.Types?.Any(type => type == button.Data) == true;
            }
        }

        public void ResetToLastQuery()
        {
            if (_lastFilterParam == null)
            {
                Reset();
                return;
            }
            // Begin is restored before End. The saved pair came through the same setters, so the
            // saved end is never earlier than the saved begin, and restoring it cannot clear the
            // begin date just set.
            BeginDate = _lastFilterParam.BeginDate;
            EndDate = _lastFilterParam.EndDate;
            ResetToLastQueryTypes(MisControlTypes);
            IsVerification = _lastFilterParam.IsVerification;
        }
    }

    /// <summary>
    /// Snapshot of one submitted filter; a null date or flag means that criterion was left unset in
    /// the panel.
    /// </summary>
    public class MisControlFilterParam
    {
        public DateTime? BeginDate { get; set; }
        
        public DateTime? EndDate { get; set; }
        
        public List<MissingControlCustomerType>? Types { get; set; }
        
        public bool? IsVerification { get; set; }
    }
}

/*
 * Holds the month chosen in a visited-customer filter and returns it through a callback. Setting
 * SelectDate keeps SelectDateStr in step, Init seeds the date from an earlier parameter, reset
 * clears it, and commit wraps it in a new AlreadyVisitFilterParam for CommitCallback.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.GoalAchieved
{
    public class AlearyVisitCustomerFilterViewModel: ViewModelBase
    {
        private DateTime? _selectDate;
        private string _selectDateStr;
        public DateTime? SelectDate
        {
            get => _selectDate;
            set
            {
                SetProperty(ref _selectDate, value);
                if (value.HasValue)
                {
                    // Only year and month appear in the text, and the day and time are dropped. In
                    // .NET format strings "/" is the culture's date separator.
                    SelectDateStr = value?.ToString("yyyy/MM");
                }
                else
                {
                    SelectDateStr = "";
                }
            }
        }

        public string SelectDateStr
        {
            get => _selectDateStr;
            set => SetProperty(ref _selectDateStr, value);
        }

        public Action<AlreadyVisitFilterParam> CommitCallback { get; set; }

        public ICommand ResetQueryCommand => new Command(() =>
        {
            SelectDate = null;
        });

        public ICommand CommitQueryCommand => new Command(() =>
        {
            var param = new AlreadyVisitFilterParam
            {
                SelectDate = SelectDate
            };
            // A new parameter object is built on each commit. If no callback is assigned, the
            // commit does nothing.
            CommitCallback?.Invoke(param);
        });

        public void Init(AlreadyVisitFilterParam param)
        {
            SelectDate = param?.SelectDate;
        }
    }

    public class AlreadyVisitFilterParam
    {
        public DateTime? SelectDate { get; set; }
    }
}

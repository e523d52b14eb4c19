/*
 * Holds the date picked in the sales-volume filter, capped at today, along with its yyyy-MM-dd
 * text form.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.GoalAchieved
{
    public class SaleVolumeFilterViewModel : ViewModelBase
    {
        DateTime? _pickDate;
        public DateTime? PickDate
        {
            get => _pickDate;
            set
            {
                SetProperty(ref _pickDate, value);
                // SelectDateStr is derived from PickDate, so it is raised on every set, whether or
                // not the value changed.
                RaisePropertyChanged(nameof(SelectDateStr));
            }
        }

        public DateTime MaxDate => DateTime.Today;

        public string SelectDateStr => PickDate?.ToString("yyyy-MM-dd");

        public ICommand ResetQueryCommand => new Command(() =>
        {
            PickDate = DateTime.Today;
        });
    }
}

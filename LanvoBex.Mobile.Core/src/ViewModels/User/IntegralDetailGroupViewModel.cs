/*
 * A bindable list of integral history records with a Date label, used as one day's group.
 */
using LanvoBex.Mobile.Data.Models.User;
using System.Collections.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class IntegralDetailGroupViewModel : ObservableCollection<IntegralHistoryQueryResultDto>
    {
        public string Date { get; set; }
    }
}

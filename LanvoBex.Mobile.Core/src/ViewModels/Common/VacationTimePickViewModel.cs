/*
 * Builds the options for the vacation time picker from a list of whole hours, each sharing the
 * Selected callback.
 */
using System;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class VacationTimePickViewModel : ViewModelBase
    {
        public ObservableRangeCollection<VacationTimePickItemModel> Items { get; } = new ObservableRangeCollection<VacationTimePickItemModel>();

        public Action<TimeSpan> Selected { get; set; }

        public void AddItems(params int[] hours)
        {
            // Each call replaces the earlier options.
            Items.Clear();
            foreach (var h in hours)
            {
                // Selected is captured here, so it must be set before AddItems; for example, hours
                // 8 and 18 give 8:00 and 18:00.
                var model = new VacationTimePickItemModel(new TimeSpan(h, 0, 0), this.Selected);
                Items.Add(model);
            }
        }
    }
}

/*
 * Base view model for list filters: subclasses supply the filter items through GenerateItems,
 * which the constructor queues on the main thread and appends to the observable ItemsSource, so
 * bound views fill in after that queued call runs.
 */
using System.Collections;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Views.Base;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public abstract class AbsTopListFilterViewModel : ViewModelBase
    {
        protected abstract IEnumerable<FilterItem> GenerateItems();

        public ObservableRangeCollection<FilterItem> ItemsSource { get; } = new ObservableRangeCollection<FilterItem>();

        public AbsTopListFilterViewModel(bool isSinglePick = true)
        {
            IsSinglePick = isSinglePick;

            Init();
        }

        public bool IsSinglePick { get; }

        private void Init()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                var items = GenerateItems();

                // If GenerateItems returns null, ItemsSource stays empty and no error is raised.
                if (items != null)
                {
                    ItemsSource.AddRange(items);
                }
            });
        }
    }
}

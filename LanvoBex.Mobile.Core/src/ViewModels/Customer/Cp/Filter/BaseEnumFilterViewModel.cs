/*
 * Serves as the base for filter view models whose options come from a subclass's LoadDatasAsync.
 * LoadDatas awaits that list and keeps each option's selection by matching it to the current
 * ItemsSource entry with the same string form of Original. It then swaps the collection contents
 * in one Clear plus AddRange. Any failure is shown as a toast, and the existing options are left
 * untouched.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.Views.Base;
using System.Threading.Tasks;
using System.Threading;
using Acr.UserDialogs;
using System;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter
{
    public abstract class BaseEnumFilterViewModel : ViewModelBase
    {
        public ObservableRangeCollection<FilterItemObj> ItemsSource { get; } = new ObservableRangeCollection<FilterItemObj>();

        public BaseEnumFilterViewModel()
        {
        }
        /// <summary>
        /// This is async void, so callers cannot await it or observe its failures. Every exception
        /// is handled in the catch below.
        /// </summary>
        public async void LoadDatas()
        {
            try
            {
                var items = await LoadDatasAsync();
                foreach (var itemObj in items)
                {
                    // Options are matched by the string form of Original. A null Original matches
                    // another null Original, because both sides are null. An option with no match
                    // starts unselected.
                    var origItemObj = ItemsSource.FirstOrDefault(t => t.Original?.ToString() == itemObj.Original?.ToString());
                    itemObj.IsSelected = origItemObj?.IsSelected ?? false;
                }

                // Clearing happens only after the new list is ready and its selections are copied.
                // A failed load therefore never leaves the list half-empty.
                ItemsSource.Clear();
                ItemsSource.AddRange(items, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex));
            }
        }

        protected abstract Task<IEnumerable<FilterItemObj>> LoadDatasAsync(CancellationToken cancellationToken = default);
    }
}

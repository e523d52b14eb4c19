using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace LanvoBex.Mobile.Core
{
    /// <summary>
    /// The app's range collection: the toolkit's ObservableRangeCollection under the Core namespace,
    /// where the view models look it up.
    /// </summary>
    public class ObservableRangeCollection<T> : Xamarin.CommunityToolkit.ObjectModel.ObservableRangeCollection<T>
    {
        public ObservableRangeCollection()
        {
        }

        public ObservableRangeCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        /// <summary>Inserts the items at the index; Reset tells the views to reload instead of animating.</summary>
        public void InsertRange(int index, IEnumerable<T> collection, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Add)
        {
            var items = collection?.ToList() ?? new List<T>();
            if (items.Count == 0) return;
            CheckReentrancy();
            for (var i = 0; i < items.Count; i++)
            {
                Items.Insert(index + i, items[i]);
            }
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Item[]"));
            if (notificationMode == NotifyCollectionChangedAction.Reset)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            else
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, items, index));
            }
        }
    }
}

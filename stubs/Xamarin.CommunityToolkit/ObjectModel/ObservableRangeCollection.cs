// Stand-in for Xamarin.CommunityToolkit (ObjectModel): ObservableRangeCollection<T>, an ObservableCollection
// that adds, removes and replaces many items with one change notification.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        public ObservableRangeCollection()
        {
        }

        public ObservableRangeCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        // notificationMode Add raises one Add event for the new items, Reset raises one Reset event.
        public void AddRange(IEnumerable<T> collection, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Add)
        {
            if (notificationMode != NotifyCollectionChangedAction.Add && notificationMode != NotifyCollectionChangedAction.Reset)
                throw new ArgumentException("Mode must be either Add or Reset for AddRange.", nameof(notificationMode));
            if (collection == null)
                throw new ArgumentNullException(nameof(collection));

            CheckReentrancy();

            var startIndex = Count;
            var added = new List<T>();
            foreach (var item in collection)
            {
                Items.Add(item);
                added.Add(item);
            }

            if (added.Count == 0)
                return;

            if (notificationMode == NotifyCollectionChangedAction.Reset)
                RaiseReset();
            else
                RaiseChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added, startIndex));
        }

        // notificationMode Remove raises one Remove event per removed item, Reset raises one Reset event.
        public void RemoveRange(IEnumerable<T> collection, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Reset)
        {
            if (notificationMode != NotifyCollectionChangedAction.Remove && notificationMode != NotifyCollectionChangedAction.Reset)
                throw new ArgumentException("Mode must be either Remove or Reset for RemoveRange.", nameof(notificationMode));
            if (collection == null)
                throw new ArgumentNullException(nameof(collection));

            CheckReentrancy();

            if (notificationMode == NotifyCollectionChangedAction.Reset)
            {
                var removedAny = false;
                foreach (var item in collection.ToList())
                    removedAny |= Items.Remove(item);
                if (removedAny)
                    RaiseReset();
                return;
            }

            foreach (var item in collection.ToList())
            {
                var index = Items.IndexOf(item);
                if (index < 0)
                    continue;
                Items.RemoveAt(index);
                RaiseChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
            }
        }

        // Clears the collection, fills it with the given items and raises one Reset event.
        public void ReplaceRange(IEnumerable<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException(nameof(collection));

            CheckReentrancy();

            var hadItems = Items.Count > 0;
            Items.Clear();
            foreach (var item in collection)
                Items.Add(item);

            if (hadItems || Items.Count > 0)
                RaiseReset();
        }

        // Tells the views to read the collection again after its items were changed in place.
        public void NotifyCollectionChangedOnly() => RaiseReset();

        void RaiseReset() => RaiseChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

        void RaiseChanged(NotifyCollectionChangedEventArgs args)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(args);
        }
    }
}

using System.Collections.Generic;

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
    }
}

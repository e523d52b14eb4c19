/*
 * Picks a caching strategy by platform when none is given, and passes an explicit strategy
 * straight through.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    public class CustomListView : ListView
    {
        public CustomListView() : base(GetCachingStrategy())
        {
        }

        public CustomListView(ListViewCachingStrategy cachingStrategy) : base(cachingStrategy)
        {
        }

        /// <summary>
        /// On iOS cells are reused as the list scrolls; every other platform keeps one cell per
        /// item.
        /// </summary>
        private static ListViewCachingStrategy GetCachingStrategy()
        {
            if (Device.RuntimePlatform == Device.iOS)
                return ListViewCachingStrategy.RecycleElement;
            else
                return ListViewCachingStrategy.RetainElement;
        }
    }
}

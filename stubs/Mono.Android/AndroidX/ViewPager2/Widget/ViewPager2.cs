// Stand-in for AndroidX.ViewPager2.Widget.ViewPager2: a view that shows one page of its adapter's pages at a time
// (the current item), turned by swiping.
using Android.Content;
using Android.Util;

namespace AndroidX.ViewPager2.Widget
{
    public class ViewPager2 : Android.Views.ViewGroup
    {
        public ViewPager2(Context context) : base(context)
        {
        }

        public ViewPager2(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AndroidX.RecyclerView.Widget.RecyclerView.Adapter Adapter { get; set; }

        public int CurrentItem { get; set; }

        /// <summary>How many pages on each side of the current one are kept laid out.</summary>
        public int OffscreenPageLimit { get; set; } = -1;

        /// <summary>Whether the user may swipe between pages.</summary>
        public bool UserInputEnabled { get; set; } = true;

        private readonly System.Collections.Generic.List<OnPageChangeCallback> _callbacks = new System.Collections.Generic.List<OnPageChangeCallback>();

        public void RegisterOnPageChangeCallback(OnPageChangeCallback callback) => _callbacks.Add(callback);

        public void UnregisterOnPageChangeCallback(OnPageChangeCallback callback) => _callbacks.Remove(callback);

        /// <summary>Turns to a page; the callbacks hear that it is selected.</summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (item == CurrentItem) return;
            CurrentItem = item;
            foreach (var callback in _callbacks.ToArray()) callback.OnPageSelected(item);
        }

        public abstract class OnPageChangeCallback : Java.Lang.Object
        {
            public virtual void OnPageSelected(int position)
            {
            }

            public virtual void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
            {
            }

            public virtual void OnPageScrollStateChanged(int state)
            {
            }
        }
    }
}

// Stand-in for Android.Widget.ListView: a view group that shows a list's rows one under the other.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ListView : ViewGroup
    {
        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

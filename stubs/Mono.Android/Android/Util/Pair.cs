// Stand-in for Android.Util.Pair: two objects.
namespace Android.Util
{
    public class Pair : Java.Lang.Object
    {
        public Pair(Java.Lang.Object first, Java.Lang.Object second)
        {
            First = first;
            Second = second;
        }

        public Java.Lang.Object First { get; }
        public Java.Lang.Object Second { get; }
    }
}

// Stand-in for Android.Resource: the system's resource ids the app names (the id of an activity's content view).
namespace Android
{
    public sealed partial class Resource
    {
        public sealed partial class Id
        {
            public const int Content = 0x01020002;
        }
    }
}

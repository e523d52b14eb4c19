// The app's resource table (Resource.designer.cs), which Android's aapt makes from the Resources folder
// (Resources/layout/*.xml, Resources/values/strings.xml); aapt is not on this machine, so the table is written here,
// with the ids that the app's code names. The files of the Resources folder are embedded in the assembly
// (layout/<name>.xml, values/strings.xml), where the stand-in device's LayoutInflater and Resources read them.
#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("LanvoBex.Mobile.Droid.Resource", IsApplication = true)]

namespace LanvoBex.Mobile.Droid
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int lock_view = 0x7f0a0101;
            public const int pre_lock_view = 0x7f0a0102;
            public const int tv_preview = 0x7f0a0103;
        }

        public partial class Layout
        {
            public const int pattern_lock_view = 0x7f0d0101;
        }

    }
}
#pragma warning restore 1591

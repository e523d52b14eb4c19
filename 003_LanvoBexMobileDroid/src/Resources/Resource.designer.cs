// The app's resource table (Resource.designer.cs, which the Android build generates from the app's Resources folder;
// that folder is not among the sources): the ids and layouts that the app's code names. The stand-in device builds
// no APK, so the XML of each layout is kept here too (LayoutSources), where its LayoutInflater reads it.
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

        public partial class LayoutSources
        {
            /// <summary>res/layout/pattern_lock_view.xml: the pattern lock's preview text and preview grid above
            /// the lock's grid.</summary>
            public const string pattern_lock_view = @"<LinearLayout xmlns:android=""http://schemas.android.com/apk/res/android""
    android:layout_width=""match_parent""
    android:layout_height=""match_parent""
    android:orientation=""vertical"">
    <TextView android:id=""@+id/tv_preview""
        android:layout_width=""wrap_content""
        android:layout_height=""wrap_content""
        android:layout_gravity=""center_horizontal"" />
    <com.miterel.library.PreGestureLockView android:id=""@+id/pre_lock_view""
        android:layout_width=""40dp""
        android:layout_height=""40dp""
        android:layout_gravity=""center_horizontal"" />
    <com.miterel.library.GestureLockView android:id=""@+id/lock_view""
        android:layout_width=""match_parent""
        android:layout_height=""0dp""
        android:layout_weight=""1"" />
</LinearLayout>";
        }
    }
}
#pragma warning restore 1591

// The app's resource table (see Resource.designer.cs), the part its sharing, badges and services name: the app's
// name (values/strings.xml), the badge's tag id, and the drawables of the customer list's converters.
#pragma warning disable 1591

namespace LanvoBex.Mobile.Droid
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int badge = 0x7f0a0901;
        }

        public partial class String
        {
            public const int app_name = 0x7f130901;
        }
    }
}

namespace LanvoBex.Mobile.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int bk_exceptiontext_issuspectted = 0x7f080901;
            public const int bk_exceptiontext_innermove = 0x7f080902;
            public const int bk_exceptiontext_outermoved = 0x7f080903;
            public const int bk_exceptiontext_nocompete = 0x7f080904;
            public const int bk_excetiontext_stopcooperated = 0x7f080905;
            public const int bk_cpvisittime_orange = 0x7f080906;
            public const int bk_cpvisittime_blue = 0x7f080907;
            public const int bk_cpvisittime_green = 0x7f080908;
        }
    }
}

namespace LanvoBex.Mobile.Core.Resource
{
    /// <summary>The core library's drawables that the customer list's converters name (the same ids as the app's
    /// table, as the Android build merges them).</summary>
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int bk_exceptiontext_issuspectted = LanvoBex.Mobile.Droid.Resource.Drawable.bk_exceptiontext_issuspectted;
            public const int bk_exceptiontext_innermove = LanvoBex.Mobile.Droid.Resource.Drawable.bk_exceptiontext_innermove;
            public const int bk_exceptiontext_outermoved = LanvoBex.Mobile.Droid.Resource.Drawable.bk_exceptiontext_outermoved;
            public const int bk_exceptiontext_nocompete = LanvoBex.Mobile.Droid.Resource.Drawable.bk_exceptiontext_nocompete;
            public const int bk_excetiontext_stopcooperated = LanvoBex.Mobile.Droid.Resource.Drawable.bk_excetiontext_stopcooperated;
            public const int bk_cpvisittime_orange = LanvoBex.Mobile.Droid.Resource.Drawable.bk_cpvisittime_orange;
            public const int bk_cpvisittime_blue = LanvoBex.Mobile.Droid.Resource.Drawable.bk_cpvisittime_blue;
            public const int bk_cpvisittime_green = LanvoBex.Mobile.Droid.Resource.Drawable.bk_cpvisittime_green;
        }
    }
}

// The app's resource table, continued (see Resource.designer.cs): the ids, layouts and drawables of the native
// customer list (the list fragment, its customer row, the list's load-more footer) and of the renderers' fragment
// containers. The layouts are Resources/layout/*.xml.
#pragma warning disable 1591

namespace LanvoBex.Mobile.Droid
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int nav_host_fragment = 0x7f0a0501;
            public const int customerListFragment = 0x7f0a0502;
            public const int refreshLayout = 0x7f0a0503;
            public const int customerRecyclerview = 0x7f0a0504;
            public const int customerImageView = 0x7f0a0505;
            public const int state = 0x7f0a0506;
            public const int tvCustomerThreeSimplifiedBehaviorStatus = 0x7f0a0507;
            public const int tvCustomerLevelGrade = 0x7f0a0508;
            public const int tvTypeStatus = 0x7f0a0509;
            public const int tvVisitStatus = 0x7f0a050a;
            public const int businessAreaIv = 0x7f0a050b;
            public const int viewLabel1 = 0x7f0a050c;
            public const int tvPeriodPlanVisitType = 0x7f0a050d;
            public const int nextPlanText = 0x7f0a050e;
            public const int followUpText = 0x7f0a050f;
            public const int viewLabel2 = 0x7f0a0510;
            public const int customerAddressIcon = 0x7f0a0511;
            public const int statusSignContainerLl = 0x7f0a0512;
            public const int tvLastRecentImg = 0x7f0a0513;
            public const int mapIconIv = 0x7f0a0514;
            public const int notFollowInIcon = 0x7f0a0515;
            public const int bossIv = 0x7f0a0516;
            public const int businessPotentialText = 0x7f0a0517;
            public const int contactIV = 0x7f0a0518;
            public const int customerAddressText = 0x7f0a0519;
            public const int layout_load_more_idle = 0x7f0a051a;
            public const int layout_load_more_loading = 0x7f0a051b;
            public const int layout_load_more_end = 0x7f0a051c;
            public const int layout_load_more_fail = 0x7f0a051d;
        }

        public partial class Layout
        {
            public const int fragment_cp_customer_list = 0x7f0d0501;
            public const int customer_cp_item = 0x7f0d0502;
            public const int layout_load_more_item = 0x7f0d0503;
        }

        public partial class Drawable
        {
            public const int ic_customer_default_header = 0x7f080501;
            public const int ic_approval_state = 0x7f080502;
            public const int ic_check_out_state = 0x7f080503;
            public const int shap_visiting_cp_customer = 0x7f080504;
            public const int bg_white_fifth_corner_bg = 0x7f080505;
            public const int unlocalized = 0x7f080506;
            public const int localized = 0x7f080507;
        }

    }
}

namespace LanvoBex.Mobile.Core.Resource
{
    /// <summary>The resource table of the app's core library, as the Android build merges it into the app's: the
    /// same ids as the app's table (Resource.Lists.cs).</summary>
    public partial class Resource
    {
        public partial class Id
        {
            public const int layout_load_more_idle = LanvoBex.Mobile.Droid.Resource.Id.layout_load_more_idle;
            public const int layout_load_more_loading = LanvoBex.Mobile.Droid.Resource.Id.layout_load_more_loading;
            public const int layout_load_more_end = LanvoBex.Mobile.Droid.Resource.Id.layout_load_more_end;
            public const int layout_load_more_fail = LanvoBex.Mobile.Droid.Resource.Id.layout_load_more_fail;
        }

        public partial class Layout
        {
            public const int layout_load_more_item = LanvoBex.Mobile.Droid.Resource.Layout.layout_load_more_item;
        }
    }
}
#pragma warning restore 1591

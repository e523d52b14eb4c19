// The app's resource table, continued (see Resource.designer.cs): the ids, layouts and drawables of the map (the
// marker picture with its callout, the info window, the locate button).
#pragma warning disable 1591

namespace LanvoBex.Mobile.Droid
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int map_location_mini_avatar = 0x7f0a0701;
            public const int map_location_callout_title = 0x7f0a0702;
            public const int customwindow_title = 0x7f0a0703;
            public const int tag_viewholder = 0x7f0a0704;
            public const int tag_view_holder = 0x7f0a0705;
        }

        public partial class Layout
        {
            public const int map_location_layout = 0x7f0d0701;
            public const int customer_amap_infowindow = 0x7f0d0702;
        }

        public partial class Drawable
        {
            public const int F_1_Location_HPG_Icon_button_normal = 0x7f080701;
            public const int F_1_Location_HPG_Icon_button_current = 0x7f080702;
        }

    }
}
#pragma warning restore 1591

// The app's resource table, continued (see Resource.designer.cs): the ids, layouts and drawables of the native
// customer list (the list fragment, its customer row, the list's load-more footer) and of the renderers' fragment
// containers. The layouts' XML (res/layout/*.xml, not among the sources) is kept in LayoutSources.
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

        public partial class LayoutSources
        {
            /// <summary>res/layout/fragment_cp_customer_list.xml: the customer list, pulled down to refresh.</summary>
            public const string fragment_cp_customer_list = @"<androidx.swiperefreshlayout.widget.SwipeRefreshLayout xmlns:android=""http://schemas.android.com/apk/res/android""
    xmlns:local=""http://schemas.android.com/apk/res-auto""
    android:id=""@+id/refreshLayout""
    android:layout_width=""match_parent""
    android:layout_height=""match_parent"">
    <lanvobex.mobile.droid.control.LoadMoreRecyclerView android:id=""@+id/customerRecyclerview""
        android:layout_width=""match_parent""
        android:layout_height=""match_parent""
        local:layoutManager=""androidx.recyclerview.widget.LinearLayoutManager""
        local:MvxBind=""ItemsSource ItemsSource; ItemClick ItemClickCommand"" />
</androidx.swiperefreshlayout.widget.SwipeRefreshLayout>";

            /// <summary>res/layout/customer_cp_item.xml: one customer row: photo, name and badges; code; the plan-visit
            /// label row; the address row with its icons; contact and salesman.</summary>
            public const string customer_cp_item = @"<LinearLayout xmlns:android=""http://schemas.android.com/apk/res/android""
    xmlns:local=""http://schemas.android.com/apk/res-auto""
    android:layout_width=""match_parent""
    android:layout_height=""wrap_content""
    android:orientation=""vertical"">
    <LinearLayout android:layout_width=""match_parent"" android:layout_height=""wrap_content"" android:orientation=""horizontal"">
        <ImageView android:id=""@+id/customerImageView"" android:layout_width=""40dp"" android:layout_height=""40dp"" />
        <TextView android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" local:MvxBind=""Text Name"" />
        <ImageView android:id=""@+id/state"" android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" />
        <ImageView android:id=""@+id/tvCustomerThreeSimplifiedBehaviorStatus"" android:layout_width=""16dp"" android:layout_height=""16dp"" />
        <TextView android:id=""@+id/tvCustomerLevelGrade"" android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" />
        <ImageView android:id=""@+id/tvTypeStatus"" android:layout_width=""16dp"" android:layout_height=""16dp"" />
        <ImageView android:id=""@+id/tvVisitStatus"" android:layout_width=""16dp"" android:layout_height=""16dp"" />
        <ImageView android:id=""@+id/businessAreaIv"" android:layout_width=""16dp"" android:layout_height=""16dp"" />
    </LinearLayout>
    <TextView android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" local:MvxBind=""Text Code"" />
    <LinearLayout android:id=""@+id/viewLabel1"" android:layout_width=""match_parent"" android:layout_height=""wrap_content"" android:orientation=""horizontal"">
        <TextView android:id=""@+id/tvPeriodPlanVisitType"" android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" />
        <ImageView android:id=""@+id/nextPlanText"" android:layout_width=""16dp"" android:layout_height=""16dp"" android:visibility=""gone"" />
        <TextView android:id=""@+id/followUpText"" android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" android:visibility=""gone"" />
    </LinearLayout>
    <LinearLayout android:id=""@+id/viewLabel2"" android:layout_width=""match_parent"" android:layout_height=""wrap_content"" android:orientation=""horizontal"">
        <ImageView android:id=""@+id/customerAddressIcon"" android:layout_width=""16dp"" android:layout_height=""16dp"" />
        <LinearLayout android:id=""@+id/statusSignContainerLl"" android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" android:orientation=""horizontal"">
            <ImageView android:id=""@+id/tvLastRecentImg"" android:layout_width=""16dp"" android:layout_height=""16dp"" />
            <ImageView android:id=""@+id/mapIconIv"" android:layout_width=""16dp"" android:layout_height=""16dp"" />
            <ImageView android:id=""@+id/notFollowInIcon"" android:layout_width=""16dp"" android:layout_height=""16dp"" android:visibility=""gone"" />
        </LinearLayout>
        <ImageView android:id=""@+id/bossIv"" android:layout_width=""16dp"" android:layout_height=""16dp"" android:visibility=""gone"" />
        <TextView android:id=""@+id/businessPotentialText"" android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" android:visibility=""gone"" />
        <ImageView android:id=""@+id/contactIV"" android:layout_width=""16dp"" android:layout_height=""16dp"" android:visibility=""gone"" />
        <TextView android:id=""@+id/customerAddressText"" android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" local:MvxBind=""Text AddressInfo.Address"" />
    </LinearLayout>
    <TextView android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" local:MvxBind=""Text EmployeeAndContactorDesc"" />
</LinearLayout>";

            /// <summary>res/layout/layout_load_more_item.xml: the list's footer: one of its four states shows.</summary>
            public const string layout_load_more_item = @"<FrameLayout xmlns:android=""http://schemas.android.com/apk/res/android""
    android:layout_width=""match_parent""
    android:layout_height=""48dp"">
    <TextView android:id=""@+id/layout_load_more_idle"" android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" android:text=""上拉加载更多"" />
    <TextView android:id=""@+id/layout_load_more_loading"" android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" android:text=""正在加载..."" android:visibility=""invisible"" />
    <TextView android:id=""@+id/layout_load_more_end"" android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" android:text=""没有更多了"" android:visibility=""invisible"" />
    <TextView android:id=""@+id/layout_load_more_fail"" android:layout_width=""wrap_content"" android:layout_height=""wrap_content"" android:text=""加载失败，点击重试"" android:visibility=""invisible"" />
</FrameLayout>";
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

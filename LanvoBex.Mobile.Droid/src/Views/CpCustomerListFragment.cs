/*
 * Shows a customer list in an MvvmCross fragment with pull-to-refresh and load-more paging.
 * OnCreateView wraps the inflater and binding context around the ViewModel and inflates the
 * layout. OnViewCreated then finds the list and refresh views, hooks the adapter's holder events
 * and binds the paging status and commands. Each row gets its bindings once, when its holder is
 * created, and after every bind its separator labels and photo are updated. Refresh state flows
 * both ways: a swipe runs RefreshCommand, and IsRefreshing changes on the ViewModel drive the
 * spinner.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Load.Resource.Bitmap;
using Bumptech.Glide.Request;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Droid.Control;
using LanvoBex.Mobile.Droid.Extension;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using System;
using System.ComponentModel;
using System.Globalization;

namespace LanvoBex.Mobile.Droid.Views
{
    public class CpCustomerListFragment : MvxFragment<CpCustomerListViewModelX>
    {
        /// <summary>
        /// Passed as an instance to the row bindings, so one converter object serves every row of
        /// this fragment.
        /// </summary>
        private StateSrcConverter StateSrcConverter { get; } = new StateSrcConverter();

        /// <summary>
        /// Shared by all rows in the same way; it turns the item's IsVisiting flag into the row
        /// background.
        /// </summary>
        private ItemBgConverter ItemBgConverter { get; } = new ItemBgConverter();

        private AMapGlStatusConverter AMapGlStatusConverter { get; } = new AMapGlStatusConverter();

        private Handler _mainHandler = new Handler(Looper.MainLooper);

        /// <summary>
        /// Android re-creates fragments through a public parameterless constructor; this path sets
        /// no ViewModel itself.
        /// </summary>
        public CpCustomerListFragment()
        {
        }

        /// <summary>
        /// Sets the ViewModel up front, so the binding context built in OnCreateView uses it as its
        /// data context.
        /// </summary>
        public CpCustomerListFragment(CpCustomerListViewModelX viewModel) 
        {
            ViewModel = viewModel;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Runs before base.OnCreate so the fragment has a binding context once the base
            // lifecycle code runs; OnCreateView later replaces it.
            this.EnsureBindingContextIsSet();
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Wrapping the inflater lets MvvmCross process the binding attributes in the layout
            // XML; the new binding context replaces the earlier one and carries the current
            // ViewModel.
            inflater = new MvxLayoutInflater(inflater, Context, null, false);
            BindingContext = new MvxAndroidBindingContext(Context, new MvxSimpleLayoutInflaterHolder(inflater), ViewModel);
            // attachToRoot is false because the fragment manager attaches the returned view to the
            // container itself.
            return this.BindingInflate(Resource.Layout.fragment_cp_customer_list, container, false);
        }

        private SwipeRefreshLayout RefreshLayout { get; set; }
        private LoadMoreRecyclerView CustomerRecyclerView { get; set; }
        /// <summary>
        /// Configures the list before applying bindings. Holder events are hooked only when the
        /// adapter is an MvxExtRecyclerAdapter; with any other adapter the rows get no per-row
        /// bindings, label visibility or photo loading.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            CustomerRecyclerView = view.FindViewById<LoadMoreRecyclerView>(Resource.Id.customerRecyclerview);
            RefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.refreshLayout);
            CustomerRecyclerView.ItemTemplateId = Resource.Layout.customer_cp_item;
            CustomerRecyclerView.LoadMoreEnable = true;
            CustomerRecyclerView.AddItemDecoration(new LoadMoreDecoration(Context, 1));
            if (CustomerRecyclerView.Adapter is MvxExtRecyclerAdapter mvxRecyclerView)
            {
                mvxRecyclerView.OnViewHolderCreated += OnViewHolderCreated;
                mvxRecyclerView.MvxViewHolderBound += OnMvxViewHolderBound;
            }
            var set = this.CreateBindingSet<CpCustomerListFragment, CpCustomerListViewModelX>();
            if (ViewModel != null)
            {
                // Subscribed only when a ViewModel exists; OnDestroy removes the same handler
                // under the same check.
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }
            // A user swipe goes to LayoutOnRefresh, which runs the ViewModel's RefreshCommand.
            RefreshLayout.Refresh += LayoutOnRefresh;
            set.Bind(CustomerRecyclerView).For(v => v.LoadMoreStatus).To(vm => vm.LoadMoreStatus);
            set.Bind(CustomerRecyclerView).For(rv => rv.LoadMoreCommand).To(vm => vm.LoadMoreCommand);
            set.Bind(CustomerRecyclerView).For(rv => rv.ReloadCommand).To(vm => vm.ReloadCommand);
            // None of the three bindings take effect until Apply is called.
            set.Apply();
        }

        /// <summary>
        /// Only IsRefreshing is relayed, and every other property change is ignored; setting
        /// Refreshing to false is what stops the spinner after a swipe-triggered refresh.
        /// </summary>
        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CpCustomerListViewModelX.IsRefreshing))
            {
                if (ViewModel != null)
                    RefreshLayout.Refreshing = ViewModel.IsRefreshing;
            }
        }

        /// <summary>
        /// Detaches from the ViewModel so its PropertyChanged event no longer reaches this
        /// fragment.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }
        }

        /// <summary>
        /// Static, so one options object is shared by every instance and row. Placeholder and error
        /// use the same default header drawable, images are sized to 120 pixels on each side and
        /// downsampled with FitCenter, and the load call adds CenterCrop on top.
        /// </summary>
        private static RequestOptions LoadCustomerImgOptions = new RequestOptions()
            .SetDiskCacheStrategy(DiskCacheStrategy.All)
            .EncodeQuality(100)
            .SetPriority(Priority.Normal)
            .Placeholder(Resource.Drawable.ic_customer_default_header)
            .Error(Resource.Drawable.ic_customer_default_header)
            .Override(120)
            .Downsample(DownsampleStrategy.FitCenter);

        /// <summary>
        /// Returns early unless the holder is an MvxRecyclerViewHolder whose DataContext is a
        /// CpCustomerItemModel. viewLabel1 is Visible if any of its three views is Visible, e.g.
        /// only followUpText shown still gives Visible, and Gone when none is, so it takes no
        /// space; viewLabel2 follows the same rule over six views. The check reads the siblings'
        /// current visibility, so it depends on their bindings having updated before this handler
        /// runs.
        /// </summary>
        private void OnMvxViewHolderBound(MvvmCross.DroidX.RecyclerView.Model.MvxViewHolderBoundEventArgs obj)
        {
            if (obj.Holder is not MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder { DataContext: CpCustomerItemModel itemModel })
                return;
            obj.Holder.GetView<View>(Resource.Id.viewLabel1).Visibility = obj.Holder.GetView<View>(Resource.Id.tvPeriodPlanVisitType).Visibility == ViewStates.Visible
                                                                          || obj.Holder.GetView<View>(Resource.Id.nextPlanText).Visibility == ViewStates.Visible
                                                                          || obj.Holder.GetView<View>(Resource.Id.followUpText).Visibility == ViewStates.Visible
                ? ViewStates.Visible
                : ViewStates.Gone;

            obj.Holder.GetView<View>(Resource.Id.viewLabel2).Visibility = obj.Holder.GetView<View>(Resource.Id.customerAddressIcon).Visibility == ViewStates.Visible
                                                                          || obj.Holder.GetView<View>(Resource.Id.statusSignContainerLl).Visibility == ViewStates.Visible
                                                                          || obj.Holder.GetView<View>(Resource.Id.bossIv).Visibility == ViewStates.Visible
                                                                          || obj.Holder.GetView<View>(Resource.Id.businessPotentialText).Visibility == ViewStates.Visible
                                                                          || obj.Holder.GetView<View>(Resource.Id.contactIV).Visibility == ViewStates.Visible
                                                                          || obj.Holder.GetView<View>(Resource.Id.customerAddressText).Visibility == ViewStates.Visible
                ? ViewStates.Visible
                : ViewStates.Gone;

            // Glide.With(this) ties the request to the fragment's lifecycle, and loading into a
            // recycled ImageView replaces any request still pending on it.
            Glide.With(this).AsDrawable().Apply(LoadCustomerImgOptions).CenterCrop().Load(itemModel.Photo).Into(obj.Holder.GetView<ImageView>(Resource.Id.customerImageView));
        }

        /// <summary>
        /// Runs once per new holder, so these bindings persist across rebinds and follow whichever
        /// item becomes the holder's DataContext. Converters given as objects are used directly;
        /// those given as names are looked up in the MvvmCross converter registry.
        /// </summary>
        private void OnViewHolderCreated(MvxViewHolderCreateArg obj)
        {
            if (obj.ViewHolder is MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder viewHolder)
            {
                var set = viewHolder.CreateBindingSet<MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder, CpCustomerItemModel>();
                set.Bind(viewHolder.ItemView).For(t => t.Background).To(t => t.IsVisiting).WithConversion(ItemBgConverter);
                set.Bind(viewHolder.GetView<ImageView>(Resource.Id.tvLastRecentImg))
                   .For(t => t.BindDrawable())
                   .To(v => v.AMapPoiId)
                   .WithConversion("AMapGlStatusConverter");
                set.Bind(viewHolder.GetView<ImageView>(Resource.Id.state))
                   .For(t => t.BindDrawableId())
                   .To(v => v.ApproveState)
                   .WithConversion(StateSrcConverter);
                set.Bind(viewHolder.GetView<ImageView>(Resource.Id.tvCustomerThreeSimplifiedBehaviorStatus))
                   .For(MvvmCross.Platforms.Android.Binding.MvxAndroidPropertyBindingExtensions.BindVisible(View))
                   .To(v => v.TypeId)
                   .WithConversion("CustomerTypeExistConverter");
                // The hidden state of tvPeriodPlanVisitType comes from NextPlanVisitType through
                // the named converter with CpPlanVisitType.None as its parameter, and the same
                // value sets its background below.
                set.Bind(viewHolder.GetView<TextView>(Resource.Id.tvPeriodPlanVisitType))
                   .For(MvvmCross.Platforms.Android.Binding.MvxAndroidPropertyBindingExtensions.BindHidden(View))
                   .To(v => v.NextPlanVisitType)
                   .WithConversion("EnumToBoolConverter", CpPlanVisitType.None);
                set.Bind(viewHolder.GetView<TextView>(Resource.Id.tvPeriodPlanVisitType))
                   .For(t=>t.Background)
                   .To(v => v.NextPlanVisitType)
                   .WithConversion("AndroidPlanVisitTextBgConverter");
                set.Bind(viewHolder.GetView<TextView>(Resource.Id.tvCustomerLevelGrade))
                   .For(t => t.Background)
                   .To(v => v.CustomerLable)
                   .WithConversion("AndroidCooperativeStateTextBgConverter");
                set.Apply();
                // Icon sizing is applied once here at holder creation rather than on every bind.
                viewHolder.GetView<ImageView>(Resource.Id.mapIconIv).AutoScaleSizeWithFontScaling();
                viewHolder.GetView<ImageView>(Resource.Id.notFollowInIcon).AutoScaleSizeWithFontScaling();
                viewHolder.GetView<ImageView>(Resource.Id.nextPlanText).AutoScaleSizeWithFontScaling();
                viewHolder.GetView<ImageView>(Resource.Id.bossIv).AutoScaleSizeWithFontScaling();
                viewHolder.GetView<ImageView>(Resource.Id.businessAreaIv).AutoScaleSizeWithFontScaling();
                viewHolder.GetView<ImageView>(Resource.Id.tvCustomerThreeSimplifiedBehaviorStatus).AutoScaleSizeWithFontScaling();
                viewHolder.GetView<ImageView>(Resource.Id.tvTypeStatus).AutoScaleSizeWithFontScaling();
                viewHolder.GetView<ImageView>(Resource.Id.tvVisitStatus).AutoScaleSizeWithFontScaling();
                viewHolder.GetView<ImageView>(Resource.Id.customerAddressIcon).AutoScaleSizeWithFontScaling();
                viewHolder.GetView<ImageView>(Resource.Id.contactIV).AutoScaleSizeWithFontScaling();
                viewHolder.GetView<ImageView>(Resource.Id.customerImageView).AutoScaleSizeWithFontScaling();
                viewHolder.GetView<ImageView>(Resource.Id.customerImageView).AutoScaleSizeWithFontScaling();
            }
        }

        /// <summary>
        /// If RefreshCommand is null nothing runs, so nothing resets IsRefreshing and the spinner
        /// keeps showing.
        /// </summary>
        private void LayoutOnRefresh(object sender, EventArgs e)
        {
            ViewModel.RefreshCommand?.Execute();
        }
    }

    /*
     *   绑定图标
     */
    public class StateSrcConverter : MvxValueConverter<CpApproveStatus>
    {
        /// <summary>
        /// Approval and CheckOut each map to their own drawable id; any other status yields 0,
        /// which is not a valid resource id.
        /// </summary>
        protected override object Convert(CpApproveStatus value, Type targetType, object parameter, CultureInfo culture)
        {
            int icon;
            switch (value)
            {
                case CpApproveStatus.Approval:
                    icon = Resource.Drawable.ic_approval_state;
                    break;
                case CpApproveStatus.CheckOut:
                    icon = Resource.Drawable.ic_check_out_state;
                    break;
                default:
                    icon = 0;
                    break;
            }
            return icon;
        }
    }
    
    /*
     *   绑定条目背景
     */
    public class ItemBgConverter : MvxValueConverter<bool>
    {
        /// <summary>
        /// True gives the visiting highlight drawable, false the default white background.
        /// Drawables are resolved through the application context, so the converter needs no
        /// reference to the fragment.
        /// </summary>
        protected override object Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? AndroidX.Core.Content.ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.shap_visiting_cp_customer) : AndroidX.Core.Content.ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.bg_white_fifth_corner_bg);
        }
    }

    /*
     *   绑定地图图标
     */
    public class AMapGlStatusConverter : MvxValueConverter<string>
    {
        /// <summary>
        /// Null or empty yields the unlocalized drawable; any other string, even whitespace such as
        /// " ", yields the localized one.
        /// </summary>
        protected override object Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrEmpty(value) ? AndroidX.Core.Content.ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.unlocalized) : AndroidX.Core.Content.ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.localized);
        }
    }
}

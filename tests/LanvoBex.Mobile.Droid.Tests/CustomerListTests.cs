using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Android.OS;
using Android.Views;
using Android.Widget;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using LanvoBex.Mobile.Droid.Control;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Xamarin.Forms;
using Xunit;

namespace LanvoBex.Mobile.Droid.Tests
{
    /// <summary>
    /// Job 5, the native customer list (the customer list fragment's layout and its load-more
    /// recycler view): the customers show as rows; the footer asks for the next page once when it
    /// is shown idle, not at the end; a tap on the failed footer reloads.
    /// </summary>
    [Collection("Device")]
    public sealed class CustomerListTests
    {
        [Fact]
        public void FooterLoadsMoreWhenIdleNotAtTheEndAndReloadsAfterFailure()
        {
            MainLooper.Ensure();
            var loads = 0;
            var reloads = 0;
            LoadMoreRecyclerView list = null;
            MainLooper.Run(() =>
            {
                var context = Android.App.Application.Context;
                var binding = new MvxAndroidBindingContext(context, new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)));
                var view = binding.BindingInflate(Resource.Layout.fragment_cp_customer_list, null, false);
                list = view.FindViewById<LoadMoreRecyclerView>(Resource.Id.customerRecyclerview);
                list.ItemTemplateId = Resource.Layout.customer_cp_item;
                list.LoadMoreEnable = true;
                list.LoadMoreCommand = new Command(() => loads++);
                list.ReloadCommand = new Command(() => reloads++);
                binding.DataContext = new
                {
                    ItemsSource = new ObservableCollection<CpCustomerItemModel>
                    {
                        new CpCustomerItemModel(null) { Name = "客户甲", Code = "C001" },
                        new CpCustomerItemModel(null) { Name = "客户乙", Code = "C002" }
                    }
                };
            });
            Settle();
            Assert.Equal(1, loads);
            Assert.Equal(new[] { "客户甲", "C001", "<10m", "-- | --", "客户乙", "C002", "<10m", "-- | --", "正在加载..." }, Texts(list));

            MainLooper.Run(() => list.LoadMoreStatus = LoadMoreStatus.End);
            Settle();
            Assert.Equal(1, loads);
            Assert.Equal("没有更多了", Texts(list)[^1]);

            MainLooper.Run(() => list.LoadMoreStatus = LoadMoreStatus.Failed);
            Settle();
            MainLooper.Run(() => list.FindViewById(Resource.Id.layout_load_more_fail).PerformClick());
            Settle();
            Assert.Equal((1, 1), (loads, reloads));
        }

        /// <summary>The visible texts of the list's rows, in order, as the text screen reads them.</summary>
        private static List<string> Texts(Android.Views.View view)
        {
            var texts = new List<string>();
            void Collect(Android.Views.View v)
            {
                if (v.Visibility != ViewStates.Visible) return;
                if (v is TextView text && !string.IsNullOrEmpty(text.Text)) texts.Add(text.Text);
                if (v is ViewGroup group)
                    for (var i = 0; i < group.ChildCount; i++) Collect(group.GetChildAt(i));
            }
            Collect(view);
            return texts;
        }

        /// <summary>Lets the list lay out what it was told (it lays out on the main thread, after the current work).</summary>
        private static void Settle()
        {
            MainLooper.Run(() => { });
            MainLooper.Run(() => { });
        }
    }
}

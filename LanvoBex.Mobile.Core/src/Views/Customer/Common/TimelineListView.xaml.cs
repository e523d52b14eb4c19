/*
 * A XAML-built layout that adds two bindable properties, an item sequence and a running flag. Both
 * default to two-way binding, so values set inside the view are written back to the bound source.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Controls;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimelineListView : LazyStackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable<Object>), typeof(TimelineListView), null, BindingMode.TwoWay);
        /// <summary>
        /// The value is stored in ItemsSourceProperty rather than a field, so bindings see every
        /// assignment. It starts as null.
        /// </summary>
        public new IEnumerable<Object> ItemsSource { get { return (IEnumerable<Object>)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }

        public static readonly BindableProperty IsRunningProperty = BindableProperty.Create(nameof(IsRunning), typeof(Boolean), typeof(TimelineListView), false, BindingMode.TwoWay);
        public bool IsRunning { get { return (bool)GetValue(IsRunningProperty); } set { SetValue(IsRunningProperty, value); } }

        public TimelineListView()
        {
            // Loads the compiled XAML so that its declared elements exist once construction
            // finishes.
            InitializeComponent();
        }
    }
}

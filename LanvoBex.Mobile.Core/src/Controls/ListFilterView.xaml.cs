/*
 * Shows a list of FilterItem entries and turns taps into selection changes. A tap runs
 * ItemClickCommand, which makes the tapped item the only selected one in ItemsSource when
 * IsSinglePick is true, or toggles it otherwise. It then raises ItemSelected only if the item ends
 * up selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Views.Base;

namespace LanvoBex.Mobile.Core.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListFilterView : ContentView
    {
        public static readonly BindableProperty IsSinglePickProperty = BindableProperty.Create(
            nameof(IsSinglePick),
            typeof(bool),
            typeof(ListFilterView), null, BindingMode.TwoWay);

        public bool IsSinglePick
        {
            get => (bool)GetValue(IsSinglePickProperty);
            set => SetValue(IsSinglePickProperty, value);
        }

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource),
            typeof(IEnumerable<FilterItem>),
            typeof(ListFilterView), null, BindingMode.TwoWay);

        public IEnumerable<FilterItem> ItemsSource
        {
            get => (IEnumerable<FilterItem>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public event EventHandler<FilterItem> ItemSelected;

        public ListFilterView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a new Command on each get, and all selection state lives on the FilterItem
        /// objects themselves.
        /// </summary>
        public ICommand ItemClickCommand
        {
            get
            {
                return new Command<FilterItem>(item =>
                {
                    if (IsSinglePick)
                    {
                        // Tapping an already selected item keeps it selected, so in this mode a
                        // tap never clears the selection.
                        item.IsSelected = true;
                        foreach (var subItem in ItemsSource)
                            if (item != subItem && subItem.IsSelected)
                                subItem.IsSelected = false;
                    }
                    else
                    {
                        item.IsSelected = !item.IsSelected;
                    }

                    // Clearing an item in multi-pick mode raises no event.
                    if (item.IsSelected)
                        ItemSelected?.Invoke(this, item);
                });
            }
        }
    }
}

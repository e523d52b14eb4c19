/*
 * A Xamarin.Forms content view shows a bindable sequence of FilterItem entries. Its ItemCommand
 * flips an item's selection and then raises ItemPicked with that item wrapped in FilterItemArgs.
 * FilterItem raises change notifications through SetProperty, so bound views update when Text or
 * IsSelected changes.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Views.Base
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseListFilterContentView : ContentView
    {
        /// <summary>
        /// The property-changed callback is empty, so assigning a new source runs no extra code in
        /// this class.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
          BindableProperty.Create("ItemsSource",
              typeof(IEnumerable<FilterItem>),
              typeof(BaseListFilterContentView), null, BindingMode.OneWay, null, (bindable, value, newValue) => { });

        public event EventHandler<FilterItemArgs> ItemPicked;

        public BaseListFilterContentView()
        {
            InitializeComponent();
        }

        public IEnumerable<FilterItem> ItemsSource
        {
            get { return (IEnumerable<FilterItem>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Adds no behaviour beyond the base notification.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// A new Command is built on every read of this property. The toggle runs before ItemPicked
        /// fires, so handlers see the updated state: an item that was unselected arrives with
        /// IsSelected true.
        /// </summary>
        public ICommand ItemCommand =>
            new Command<FilterItem>(item =>
                    {
                        item.IsSelected = !item.IsSelected;
                        ItemPicked?.Invoke(this, new FilterItemArgs(item));
                    }
            );
    }

    public class FilterItem : NotificationObject
    {
        string _text;
        bool _isSelected;

        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value, "Text"); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value, "IsSelected"); }
        }
    }

    public class FilterItemArgs : EventArgs
    {
        public FilterItemArgs(FilterItem item)
        {
            FilterItem = item;
        }

        public FilterItem FilterItem { get; }
    }
}

/*
 * Shows a filter popup that takes its list of FilterItemObj entries from ItemsSource, hands that
 * list to a BaseListFilterContentView by binding, and closes with the entry the user picks. A pick
 * clears the selected flag on every other entry, marks the picked one and passes it to Dismiss.
 * FilterItemObj wraps any source object and decides equality from the hash of that object's text
 * form.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// Base类表单选择过滤器
    /// </summary>
    public class BaseListFilterPopup:FilterPopup
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable<FilterItemObj>), typeof(BaseListFilterPopup), default(IEnumerable<FilterItemObj>), defaultBindingMode: BindingMode.OneWay);
        public IEnumerable<FilterItemObj> ItemsSource
        {
            get => (IEnumerable<FilterItemObj>)(GetValue(ItemsSourceProperty));
            set => SetValue(ItemsSourceProperty, value);
        }
        public BaseListFilterPopup()
        {       
            // The content view's binding context is this popup, so its ItemsSource binding path
            // resolves to this popup's ItemsSource.
            var view = new BaseListFilterContentView() { VerticalOptions = LayoutOptions.Start };
            this.Container = view;
            view.BindingContext = this;
            view.ItemPicked += OnItemClicked;
            view.SetBinding(BaseListFilterContentView.ItemsSourceProperty, "ItemsSource");
        }
        private void OnItemClicked(object sender, FilterItemArgs arg)
        {
            // A pick whose payload is not a FilterItemObj is ignored and leaves the popup open.
            if (arg.FilterItem is FilterItemObj data)
            {
                OnItemlick(data);
            }
        }

        protected virtual void OnItemlick(FilterItemObj data)
        {
            // ItemsSource must be set, since the loop enumerates it directly; for example, with A
            // selected and C picked, A is cleared and C is marked before the popup closes.
            var datasource = this.ItemsSource;       
            foreach (FilterItemObj filterItem in datasource)
            {
                if (filterItem != data)
                {
                    if (filterItem.IsSelected)
                    {
                        filterItem.IsSelected = false;
                    }
                }
            }
            data.IsSelected = true;
            Dismiss(data);
        }
    }

    /// <summary>
    /// Base类表单选择过滤器列表项
    /// </summary>
    public class FilterItemObj: FilterItem
    {
        public FilterItemObj(object original, string text)
        {
            Original = original;
            Text = text;
        }

        public object Original { get; }

        /// <summary>
        /// Equality rests only on GetHashCode, so entries wrapping 5 and "5" both give the text "5"
        /// and count as equal, as do any two entries whose Original is null.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as FilterItemObj;
            if (item != null && GetHashCode() == item.GetHashCode())
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            if (Original == null)
                return 0;
            return Original.ToString().GetHashCode();
        }

    }
}

/*
 * Horizontally scrolling tab strip whose tabs are generated from TabItemsSource with
 * TabItemTemplate through a bindable layout on an inner StackLayout. When the items or the
 * template change, and on every change of an observable source, each generated tab view gets a tap
 * recognizer carrying its index. A tap runs Command, which writes that index into SelectIndex, a
 * two-way property, so a bound view model learns the selected tab. Spacing is forwarded to the
 * StackLayout by binding.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;

using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Widget
{
    public class EzTab : Grid
    {
        public static readonly BindableProperty SpacingProperty = BindableProperty.Create("Spacing", typeof(double), typeof(EzTab));

        /// <summary>
        /// On a source swap the handler is removed from the old collection so it stops rebinding
        /// tabs for it. The new source is then handed to the inner layout, the tabs are rebound,
        /// and the new source's change events are subscribed.
        /// </summary>
        public static readonly BindableProperty TabItemsSourceProperty = BindableProperty.Create("TabItemsSource", typeof(IEnumerable), typeof(EzTab), propertyChanged: (bindable, old, neo) =>
        {
            var control = (EzTab)bindable;
            if (old is IEnumerable oldObservableCollection)
            {
                if (oldObservableCollection is INotifyCollectionChanged notifyCollection)
                {
                    notifyCollection.CollectionChanged -= control.Source_CollectionChanged;
                }
            }
            if (neo is IEnumerable newObservableCollection)
            {
                BindableLayout.SetItemsSource(control._contentStackLayout, newObservableCollection);
                control.BindTabItemClickCommand();
                control.CheckItemsSourceEvent();
            }
        });

        /// <summary>
        /// Starts at -1, meaning no tab is selected; TwoWay lets taps flow back to the bound
        /// source.
        /// </summary>
        public static readonly BindableProperty SelectIndexProperty = BindableProperty.Create("SelectIndex", typeof(int), typeof(EzTab), -1, BindingMode.TwoWay);
        public static readonly BindableProperty TabItemTemplateProperty = BindableProperty.Create("TabItemTemplate", typeof(DataTemplate), typeof(EzTab), propertyChanged: (bindable, old, neo) =>
        {
            var control = (EzTab)bindable;
            if (neo is DataTemplate temp)
            {
                BindableLayout.SetItemTemplate(control._contentStackLayout, temp);
                control.BindTabItemClickCommand();
            }
        });

        private StackLayout _contentStackLayout;
        public EzTab()
        {
            _contentStackLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            // Binding to this control keeps the strip's gap in step with Spacing, which defaults
            // to 0.
            _contentStackLayout.SetBinding(StackLayout.SpacingProperty, new Binding("Spacing", source: this));
            BindableLayout.SetItemsSource(_contentStackLayout, TabItemsSource);
            BindableLayout.SetItemTemplate(_contentStackLayout, TabItemTemplate);
            Children.Add(new ScrollView()
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                Orientation = ScrollOrientation.Horizontal,
                Content = _contentStackLayout,
                VerticalOptions = LayoutOptions.Start
            });

            CheckItemsSourceEvent();
            BindTabItemClickCommand();
        }

        public double Spacing
        {
            get { return (double)GetValue(SpacingProperty); }
            set { SetValue(SpacingProperty, value); }
        }

        public IEnumerable TabItemsSource
        {
            get { return (IEnumerable)GetValue(TabItemsSourceProperty); }
            set { SetValue(TabItemsSourceProperty, value); }
        }

        public DataTemplate TabItemTemplate
        {
            get { return (DataTemplate)GetValue(TabItemTemplateProperty); }
            set { SetValue(TabItemTemplateProperty, value); }
        }

        public int SelectIndex
        {
            get { return (int)GetValue(SelectIndexProperty); }
            set { SetValue(SelectIndexProperty, value); }
        }

        public ICommand Command
        {
            get
            {
                // A new Command is built on each read, so each tab's recognizer holds its own
                // instance. Taps on the already selected index are ignored, so tapping the third
                // tab twice sets SelectIndex to 2 only once.
                return new Command<int>(Index =>
                {
                    if (SelectIndex == Index) return;
                    SelectIndex = Index;
                });
            }
        }

        void CheckItemsSourceEvent()
        {
            if (TabItemsSource is INotifyCollectionChanged notifyCollection)
            {
                notifyCollection.CollectionChanged += Source_CollectionChanged;
            }
        }

        /// <summary>
        /// Indexes shift when items are inserted or removed, so every change rebinds all tabs.
        /// </summary>
        private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BindTabItemClickCommand();
        }

        /// <summary>
        /// Clears existing recognizers before adding one so that rebinding does not stack taps.
        /// With children [A, B, C], a tap on C passes 2 as the command parameter.
        /// </summary>
        void BindTabItemClickCommand()
        {
            for (int i = 0; i < _contentStackLayout.Children.Count; i++)
            {
                View child = _contentStackLayout.Children[i];
                child.GestureRecognizers.Clear();
                child.GestureRecognizers.Add(new TapGestureRecognizer()
                {
                    Command = Command,
                    CommandParameter = i
                });
            }
        }
    }
}

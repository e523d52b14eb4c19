/*
 * Builds a refreshable, load-more list bound to the binding context, with an input-transparent "no
 * data" placeholder over it whose visibility follows the item count.
 */
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public partial class HighSeasCustomerListView : ContentView
    {

        /// <summary>
        /// Registers this view under "rootView" in its name scope first, so lookups by that name
        /// can find it.
        /// </summary>
        private void InitializeComponent()
        {
            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("rootView", this);
            if (StyleId == null)
            {
                StyleId = "rootView";
            }
            rootView = this;

            var rootGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var listView = new LoadMoreListView
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                VerticalOptions = LayoutOptions.FillAndExpand,
                IsPullToRefreshEnabled = true
            };
            listView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("ItemsSource"));
            listView.SetBinding(ListView.SelectionModeProperty, new Binding("SelectionMode"));
            listView.SetBinding(ListView.SelectedItemProperty, new Binding("ListSelectItem"));
            listView.SetBinding(LoadMoreListView.LoadMoreEnableProperty, new Binding("LoadMoreEnable", BindingMode.TwoWay));
            listView.SetBinding(LoadMoreListView.LoadMoreStatusProperty, new Binding("LoadMoreStatus", BindingMode.TwoWay));
            listView.RefreshAllowed = true;
            listView.SetBinding(ListView.RefreshCommandProperty, new Binding("RefreshCommand"));
            listView.SetBinding(ListView.IsRefreshingProperty, new Binding("IsRefreshing"));
            listView.SeparatorColor = (Color)Application.Current.Resources["ListDividerColor"];
            listView.BackgroundColor = (Color)Application.Current.Resources["NormalBgColor"];

            var itemTappedBehavior = new EventToCommandBehavior();
            itemTappedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "ItemTapped");
            itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("ItemClickCommand"));
            listView.Behaviors.Add(itemTappedBehavior);

            listView.ItemTemplate = new DataTemplate(CreateItemTemplate);
            rootGrid.Children.Add(listView);

            var emptyGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                InputTransparent = true
            };
            emptyGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "ItemsSource.Count",
                converter: (IValueConverter)Application.Current.Resources["ValueEqualsConverter"],
                converterParameter: "0"));

            var emptyStack = new StackLayout
            {
                Spacing = 10d
            };

            var emptyImage = new Image
            {
                Source = "ICON_NODATA",
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            emptyStack.Children.Add(emptyImage);

            var emptyLabel = new Label
            {
                Text = (string)new LocalizationExtension { Text = "Common_ListView_Nodata" }.ProvideValue(null),
                TextColor = new Color(0.8, 0.8, 0.8, 1d),
                FontSize = 12d,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            emptyStack.Children.Add(emptyLabel);

            emptyGrid.Children.Add(emptyStack);
            rootGrid.Children.Add(emptyGrid);

            Content = rootGrid;
        }
    }
}

/*
 * Builds this view in code: a refreshable, load-more customer list plus a no-data placeholder,
 * both bound to the context.
 */
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public partial class DalviTorTerminalListView : ContentView
    {

        /// <summary>
        /// Item taps run GotoCustomerEditCommand; placeholder visibility converts ItemsSource.Count
        /// against "0".
        /// </summary>
        private void InitializeComponent()
        {
            rootView = this;
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            VerticalOptions = LayoutOptions.FillAndExpand;

            var customerInfoLabelStyle = new Style(typeof(Label));
            customerInfoLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#666666") });
            customerInfoLabelStyle.Setters.Add(new Setter
            {
                Property = Label.FontSizeProperty,
                Value = ((IMarkupExtension)new AutoZoomExtension { Value = "12" }).ProvideValue(null)
            });
            customerInfoLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation });
            Resources.Add("CustomerInfoLabelStyle", customerInfoLabelStyle);

            var rootGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(16, 0),
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            rootGrid.SetBinding(BindingContextProperty, new Binding("."));

            var listView = new LoadMoreListView
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                SeparatorVisibility = SeparatorVisibility.None,
                SeparatorColor = (Color)Application.Current.Resources["ListDividerColor"],
                HasUnevenRows = true,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(-16, 0),
                IsPullToRefreshEnabled = true,
                RefreshAllowed = true,
                BackgroundColor = (Color)Application.Current.Resources["NormalBgColor"]
            };
            listView.SetBinding(ListView.ItemsSourceProperty, new Binding("ItemsSource"));
            listView.SetBinding(ListView.SelectionModeProperty, new Binding("SelectionMode"));
            listView.SetBinding(ListView.SelectedItemProperty, new Binding("ListSelectItem"));
            listView.SetBinding(LoadMoreListView.LoadMoreEnableProperty, new Binding("LoadMoreEnable", BindingMode.TwoWay));
            listView.SetBinding(LoadMoreListView.LoadMoreStatusProperty, new Binding("LoadMoreStatus", BindingMode.TwoWay));
            listView.SetBinding(ListView.RefreshCommandProperty, new Binding("RefreshCommand"));
            listView.SetBinding(ListView.IsRefreshingProperty, new Binding("IsRefreshing"));

            var itemTappedBehavior = new EventToCommandBehavior();
            itemTappedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "ItemTapped");
            itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("GotoCustomerEditCommand"));
            listView.Behaviors.Add(itemTappedBehavior);

            listView.ItemTemplate = new DataTemplate(LoadItemTemplate);
            rootGrid.Children.Add(listView);

            var emptyGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            emptyGrid.SetBinding(IsVisibleProperty, new Binding(
                "ItemsSource.Count",
                converter: (IValueConverter)Application.Current.Resources["ValueEqualsConverter"],
                converterParameter: "0"));

            var emptyStack = new StackLayout { Spacing = 10 };
            emptyStack.Children.Add(new Image
            {
                Source = (ImageSource)new ImageSourceConverter().ConvertFromInvariantString("ICON_NODATA"),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            emptyStack.Children.Add(new Label
            {
                Text = (string)((IMarkupExtension)new LocalizationExtension { Text = "Common_ListView_Nodata" }).ProvideValue(null),
                TextColor = Color.FromHex("#CCCCCC"),
                FontSize = (double)((IMarkupExtension)new AutoZoomExtension { Value = "12" }).ProvideValue(null),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            emptyGrid.Children.Add(emptyStack);
            rootGrid.Children.Add(emptyGrid);

            Content = rootGrid;
        }
    }
}

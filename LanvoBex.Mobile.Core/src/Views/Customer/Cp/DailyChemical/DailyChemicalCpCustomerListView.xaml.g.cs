using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Localizations;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp.DailyChemical {
    
    
    public partial class DailyChemicalCpCustomerListView : ContentView {

        private View CreateCustomerListTemplate() {
            var root = new Grid();

            var platformContent = new ContentView {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            platformContent.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsCheckingMisControl", converter: new InvertedBoolConverter()));

            var listView = new LoadMoreListView {
                BackgroundColor = (Color)FindStaticResource("NormalBgColor"),
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true,
                SelectionMode = ListViewSelectionMode.None,
                SeparatorColor = Color.FromHex("#DDDDDD"),
                SeparatorVisibility = SeparatorVisibility.Default,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            listView.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            listView.SetBinding(ListView.ItemsSourceProperty, "ItemsSource");
            listView.SetBinding(LoadMoreListView.LoadMoreEnableProperty, "LoadMoreEnable");
            listView.SetBinding(LoadMoreListView.LoadMoreStatusProperty, "LoadMoreStatus");
            listView.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");

            var itemTappedBehavior = new EventToCommandBehavior();
            itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "ItemClickCommand");
            itemTappedBehavior.EventName = "ItemTapped";
            listView.Behaviors.Add(itemTappedBehavior);

            listView.ItemTemplate = new DataTemplate(CreateCustomerItemCell);

            var onPlatform = new OnPlatform<View>();
            onPlatform.Platforms.Add(new On { Platform = new List<string> { Device.iOS }, Value = listView });
            onPlatform.Platforms.Add(new On { Platform = new List<string> { Device.Android }, Value = new CpCustomerListContent() });
            platformContent.Content = onPlatform;
            root.Children.Add(platformContent);

            var emptyGrid = new Grid {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                InputTransparent = true,
                VerticalOptions = LayoutOptions.Center
            };
            emptyGrid.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("ItemsSource.Count",
                    converter: (IValueConverter)FindStaticResource("NumberLessThanConverter"),
                    converterParameter: "1"));

            var emptyStack = new StackLayout {
                Spacing = 10d,
                VerticalOptions = LayoutOptions.Center
            };
            emptyStack.Children.Add(new Image {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = ImageSource.FromFile("ICON_NODATA")
            });
            emptyStack.Children.Add(new Label {
                FontSize = (double)((IMarkupExtension)new AutoZoomExtension { Value = "12" }).ProvideValue(null),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = (string)((IMarkupExtension)new LocalizationExtension { Text = "Common_ListView_Nodata" }).ProvideValue(null),
                TextColor = Color.FromHex("#CCCCCC")
            });
            emptyGrid.Children.Add(emptyStack);
            root.Children.Add(emptyGrid);

            return root;
        }

        private object FindStaticResource(string key) {
            if (Resources != null && Resources.TryGetValue(key, out var value)) {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}

using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer {
    public partial class CustomerClientView : ContentView {
        private void InitializeComponent() {
            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("rootView", this);
            if (StyleId == null) StyleId = "rootView";
            rootView = this;

            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            VerticalOptions = LayoutOptions.FillAndExpand;

            var customerInfoLabelStyle = new Style(typeof(Label));
            customerInfoLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#666666") });
            customerInfoLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = AutoZoom("12") });
            customerInfoLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation });
            Resources.Add("CustomerInfoLabelStyle", customerInfoLabelStyle);

            var layout = new Grid {
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                },
                RowSpacing = 0.0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var header = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0.0,
                BackgroundColor = Color.FromHex("#F5FBFA")
            };

            var downloadNearbyLabel = new Label {
                TextColor = (Color)StaticResource("PrimaryColor"),
                FontSize = AutoZoom("12"),
                Padding = new Thickness(16.0, 8.0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "下载附近50家客户数据"
            };
            var downloadNearbyTap = new TapGestureRecognizer();
            downloadNearbyTap.SetBinding(TapGestureRecognizer.CommandProperty, "DownloadDetailDataCommand");
            downloadNearbyLabel.GestureRecognizers.Add(downloadNearbyTap);
            header.Children.Add(downloadNearbyLabel);

            header.Children.Add(new BoxView {
                HeightRequest = 18.0,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 1.0,
                Color = (Color)StaticResource("BorderColor")
            });

            var updateCityListLabel = new Label {
                TextColor = (Color)StaticResource("PrimaryColor"),
                FontSize = AutoZoom("12"),
                Padding = new Thickness(16.0, 8.0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "更新当前城市客户列表"
            };
            var updateCityListTap = new TapGestureRecognizer();
            updateCityListTap.SetBinding(TapGestureRecognizer.CommandProperty, "DownloadListCommand");
            updateCityListLabel.GestureRecognizers.Add(updateCityListTap);
            header.Children.Add(updateCityListLabel);

            layout.Children.Add(header);

            var contentGrid = new Grid {
                Margin = new Thickness(0.0),
                Padding = new Thickness(16.0, 0.0),
                RowSpacing = 0.0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            contentGrid.SetBinding(BindingContextProperty, ".");
            Grid.SetRow(contentGrid, 1);

            var customerList = new LoadMoreListView {
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                SeparatorVisibility = SeparatorVisibility.None,
                SeparatorColor = (Color)StaticResource("ListDividerColor"),
                HasUnevenRows = true,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(-16.0, 0.0),
                IsPullToRefreshEnabled = true,
                RefreshAllowed = true,
                BackgroundColor = (Color)StaticResource("NormalBgColor")
            };
            customerList.SetBinding(ListView.ItemsSourceProperty, "CustomerCollection");
            customerList.SetBinding(ListView.SelectionModeProperty, "SelectionMode");
            customerList.SetBinding(ListView.SelectedItemProperty, "ListSelectItem");
            customerList.SetBinding(LoadMoreListView.LoadMoreEnableProperty, new Binding("LoadMoreEnable", BindingMode.TwoWay));
            customerList.SetBinding(LoadMoreListView.LoadMoreStatusProperty, new Binding("LoadMoreStatus", BindingMode.TwoWay));
            customerList.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            customerList.SetBinding(ListView.IsRefreshingProperty, "IsBusy");

            var itemTappedBehavior = new EventToCommandBehavior { EventName = "ItemTapped" };
            itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "GotoCustomerEditCommand");
            customerList.Behaviors.Add(itemTappedBehavior);

            var templateLoader = new CustomerItemTemplate();
            var customerTemplate = new DataTemplate(templateLoader.LoadDataTemplate);
            templateLoader.parentValues = new object[] { customerTemplate, customerList, contentGrid, layout, this };
            templateLoader.root = this;
            customerList.ItemTemplate = customerTemplate;

            contentGrid.Children.Add(customerList);

            var emptyView = new Grid {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            emptyView.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "CustomerCollection.Count",
                converter: (IValueConverter)StaticResource("ValueEqualsConverter"),
                converterParameter: "0"));

            var emptyStack = new StackLayout { Spacing = 10.0 };
            emptyStack.Children.Add(new Image {
                Source = "ICON_NODATA",
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            emptyStack.Children.Add(new Label {
                Text = Localize("Common_ListView_Nodata"),
                TextColor = Color.FromHex("#CCCCCC"),
                FontSize = AutoZoom("12"),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            emptyView.Children.Add(emptyStack);

            contentGrid.Children.Add(emptyView);
            layout.Children.Add(contentGrid);

            Content = layout;
        }

        private static object StaticResource(string key) {
            return Application.Current.Resources[key];
        }

        private static double AutoZoom(string value) {
            return (double)((IMarkupExtension)new AutoZoomExtension { Value = value }).ProvideValue(null);
        }

        private static string Localize(string key) {
            return (string)((IMarkupExtension)new LocalizationExtension { Text = key }).ProvideValue(null);
        }
    }
}

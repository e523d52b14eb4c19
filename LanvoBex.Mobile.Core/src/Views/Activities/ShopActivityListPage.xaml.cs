/*
 * Builds the shop activity page in code: a header, shop details, a three-way status filter and a
 * tab view. The filter labels, the indicator's column and the tab's selected index all bind to the
 * view model's Status, so filter taps and tab changes follow one value.
 */
using LanvoBex.Mobile.Core.Template;
using LanvoBex.Mobile.Core.ViewModels.Activities;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using IosPage = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    public partial class ShopActivityListPage : ContentPage
    {
        /// <summary>
        /// Each filter label taps to SwitchFilterStatusCommand with its status string, and a
        /// DataTrigger gives it the active style when Status equals that string.
        /// </summary>
        private void InitializeComponent()
        {
            var appResources = Application.Current.Resources;

            Title = "门店促销活动";
            SetValue(IosPage.UseSafeAreaProperty, true);
            BackgroundColor = Color.White;
            Shell.SetTabBarIsVisible(this, false);

            var lifecycleEffect = new LifecycleEffect();
            lifecycleEffect.Loaded += OnLoaded;
            lifecycleEffect.Unloaded += OnUnloaded;
            Effects.Add(lifecycleEffect);

            BindingContext = new ShopActivityListViewModel();

            var filterNormalStyle = new Style(typeof(Label));
            filterNormalStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#999999") });
            filterNormalStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = appResources["TextSizeNormal"] });
            filterNormalStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            filterNormalStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            Resources.Add("FilterLabelNormalStyle", filterNormalStyle);

            var filterActiveStyle = new Style(typeof(Label));
            filterActiveStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = appResources["PrimaryColor"] });
            filterActiveStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = appResources["TextSizeMedium"] });
            filterActiveStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            filterActiveStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            filterActiveStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            Resources.Add("FilterLabelActiveStyle", filterActiveStyle);

            var itemTemplateSelector = new ShopActivityItemTemplateSelector
            {
                DefaultTemplate = new DataTemplate(CreateDefaultItemView),
                PromotionTemplate = new DataTemplate(CreatePromotionItemView),
                OtherTemplate = new DataTemplate(CreateOtherItemView)
            };
            Resources.Add("ShopActivityItemTemplate", itemTemplateSelector);

            var mainGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, -32),
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(60) },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            // Header
            var headerGrid = new Grid
            {
                Padding = new Thickness(8, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(56) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(56) }
                }
            };

            var backButton = new ImageButton
            {
                HeightRequest = 20,
                WidthRequest = 20,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = "ICON_BACK"
            };
            Grid.SetColumn(backButton, 0);
            backButton.SetBinding(ImageButton.CommandProperty, "GobackCommand");
            headerGrid.Children.Add(backButton);

            var titleLabel = new Label
            {
                Margin = new Thickness(0, 13),
                FontAttributes = FontAttributes.Bold,
                FontSize = (double)appResources["TextSizeTitle"],
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "活动检查",
                TextColor = Color.FromHex("#333333"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(titleLabel, 1);
            headerGrid.Children.Add(titleLabel);

            mainGrid.Children.Add(headerGrid);

            // Shop information
            var shopGrid = new Grid
            {
                Padding = new Thickness(8),
                ColumnSpacing = 10,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(32) },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(shopGrid, 1);

            var shopImage = new Image
            {
                Source = "SHOP",
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            shopGrid.Children.Add(shopImage);

            var shopInfoLayout = new StackLayout { Spacing = 10 };
            Grid.SetColumn(shopInfoLayout, 1);

            var customerNameLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = (double)appResources["TextSizeMedium"],
                TextColor = Color.FromHex("#000000")
            };
            customerNameLabel.SetBinding(Label.TextProperty, "CustomerName");
            shopInfoLayout.Children.Add(customerNameLabel);

            var customerCodeLabel = new Label
            {
                FontSize = (double)appResources["TextSizeSmall"],
                TextColor = Color.FromHex("#666666")
            };
            var customerCodeText = new FormattedString();
            customerCodeText.Spans.Add(new Span { Text = "编码：" });
            var customerCodeSpan = new Span();
            customerCodeSpan.SetBinding(Span.TextProperty, "CustomerCode");
            customerCodeText.Spans.Add(customerCodeSpan);
            customerCodeLabel.FormattedText = customerCodeText;
            shopInfoLayout.Children.Add(customerCodeLabel);

            var customerAddressLabel = new Label
            {
                FontSize = (double)appResources["TextSizeSmall"],
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1,
                TextColor = Color.FromHex("#666666")
            };
            var customerAddressText = new FormattedString();
            customerAddressText.Spans.Add(new Span { Text = "地址：" });
            var customerAddressSpan = new Span();
            customerAddressSpan.SetBinding(Span.TextProperty, "CustomerAddress");
            customerAddressText.Spans.Add(customerAddressSpan);
            customerAddressLabel.FormattedText = customerAddressText;
            shopInfoLayout.Children.Add(customerAddressLabel);

            shopGrid.Children.Add(shopInfoLayout);
            mainGrid.Children.Add(shopGrid);

            // Status filter
            var filterGrid = new Grid
            {
                Margin = new Thickness(0, 16, 0, 0),
                RowSpacing = 2,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(13) }
                }
            };
            Grid.SetRow(filterGrid, 2);

            Label CreateFilterLabel(string text, int column, string status)
            {
                var label = new Label
                {
                    Style = filterNormalStyle,
                    Text = text
                };
                Grid.SetColumn(label, column);

                var tapGesture = new TapGestureRecognizer
                {
                    CommandParameter = status,
                    NumberOfTapsRequired = 1
                };
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "SwitchFilterStatusCommand");
                label.GestureRecognizers.Add(tapGesture);

                var activeTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("Status"),
                    Value = status
                };
                activeTrigger.Setters.Add(new Setter { Property = VisualElement.StyleProperty, Value = filterActiveStyle });
                label.Triggers.Add(activeTrigger);

                return label;
            }

            filterGrid.Children.Add(CreateFilterLabel("进行中", 0, "0"));
            filterGrid.Children.Add(CreateFilterLabel("未开始", 1, "1"));
            filterGrid.Children.Add(CreateFilterLabel("已结束", 2, "2"));

            var filterIndicator = new BoxView
            {
                BackgroundColor = (Color)appResources["PrimaryColor"],
                CornerRadius = new CornerRadius(1.5),
                HeightRequest = 3,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 20
            };
            Grid.SetRow(filterIndicator, 1);
            filterIndicator.SetBinding(Grid.ColumnProperty, "Status");
            filterGrid.Children.Add(filterIndicator);

            mainGrid.Children.Add(filterGrid);

            // Activity tabs
            var tabView = new TabView
            {
                Padding = new Thickness(0, 8, 0, 32),
                BackgroundColor = Color.FromHex("#F6F6F8"),
                IsTabStripVisible = false
            };
            Grid.SetRow(tabView, 3);
            tabView.SetBinding(TabView.SelectedIndexProperty, new Binding("Status", BindingMode.TwoWay));

            var tabChangedBehavior = new EventToCommandBehavior { EventName = "SelectionChanged" };
            tabChangedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "TabChangedCommand");
            tabView.Behaviors.Add(tabChangedBehavior);

            TabViewItem CreateTabItem(string itemsSourcePath, string runningPath, string refreshParameter)
            {
                var collectionView = new CollectionView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 16, 0, 0),
                    ItemTemplate = itemTemplateSelector,
                    SelectionMode = SelectionMode.None
                };
                collectionView.SetBinding(ItemsView.ItemsSourceProperty, itemsSourcePath);

                var emptyLayout = new StackLayout
                {
                    Padding = new Thickness(0, 50),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Spacing = 10,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                emptyLayout.Children.Add(new Image
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Source = "ICON_NODATA"
                });

                emptyLayout.Children.Add(new Label
                {
                    FontSize = (double)appResources["TextSizeSmall"],
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Text = "没有可显示的数据",
                    TextColor = Color.FromHex("#CCCCCC")
                });

                var refreshButton = new Button
                {
                    Margin = new Thickness(16),
                    BackgroundColor = Color.Transparent,
                    CommandParameter = refreshParameter,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Text = "刷新数据",
                    TextColor = (Color)appResources["PrimaryColor"]
                };
                refreshButton.SetBinding(Button.CommandProperty, "RefreshCommand");
                refreshButton.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding(runningPath, converter: (IValueConverter)appResources["BooleanInverseConverter"]));
                emptyLayout.Children.Add(refreshButton);

                var loadingIndicator = new ActivityIndicator
                {
                    Margin = new Thickness(16),
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, runningPath);
                loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, runningPath);
                emptyLayout.Children.Add(loadingIndicator);

                collectionView.EmptyView = emptyLayout;

                return new TabViewItem { Content = collectionView };
            }

            tabView.TabItems.Add(CreateTabItem("UnderwayCollection", "UnderwayRunning", "Underway"));
            tabView.TabItems.Add(CreateTabItem("NotStartCollection", "NotStartRunning", "NotStart"));
            tabView.TabItems.Add(CreateTabItem("FinishedCollection", "FinishedRunning", "End"));

            mainGrid.Children.Add(tabView);

            Content = mainGrid;
        }

        /// <summary>
        /// Sets CustomerId after construction, before Loaded fires and calls Initialize.
        /// </summary>
        public ShopActivityListPage(long customerId) : this()
        {
            ((ShopActivityListViewModel)BindingContext).CustomerId = customerId;
        }

        /// <summary>
        /// Loads the activity data once the page is shown.
        /// </summary>
        private async void OnLoaded(object sender, System.EventArgs e)
        {
            await ((ShopActivityListViewModel)BindingContext).Initialize();
        }

        /// <summary>
        /// Cancels loading when the page leaves the screen.
        /// </summary>
        private void OnUnloaded(object sender, System.EventArgs e)
        {
            ((ShopActivityListViewModel)BindingContext).CancelActivities();
        }

        private object CreateDefaultItemView() => CreateProductLineView();

        private object CreatePromotionItemView() => CreateShopActivityTemplate().CreateContent();

        private object CreateOtherItemView() => CreateOtherItemTemplate().CreateContent();

        private DataTemplate CreateActivityItemTemplate() => new DataTemplate(CreateActivityItemView);
    }
}

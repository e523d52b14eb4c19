/*
 * Builds the promotion page's view tree in code, with no XAML: a four-row root grid holding a
 * full-page background, a header with a back button and two tab labels, a title image, slogans and
 * a rounded content panel. Most parts switch on the binding context's Status string. Parts for "0"
 * or "1" are shown or restyled through bindings that use the ValueEqualsConverter resource, and
 * through DataTriggers. Each tab panel pairs a load-more list with an empty-state view, both
 * driven by the tab view model's ItemsSource count. Converters come from application resources by
 * key, so those keys must be registered before InitializeComponent runs.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Base;
using System;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpecialPriceAndGiftPage : BasePage
    {
        /// <summary>
        /// Content is assigned only after the whole tree is built. The timesCollection binds
        /// BindingContext.Status with source set to this page, because its own BindingContext is
        /// rebound to GiftTabViewModel and a plain Status path would read that view model instead.
        /// </summary>
        private void InitializeComponent()
        {
            var pageBackgroundColor = Color.FromHex("#F6F6F8");

            pageRef = this;
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = pageBackgroundColor;
            Title = "SpecialPriceAndGiftPage";

            var filterLabelNormalStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = Color.White },
                    new Setter { Property = VisualElement.OpacityProperty, Value = 0.6 },
                    new Setter { Property = Label.FontSizeProperty, Value = 18d },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand }
                }
            };
            Resources.Add("FilterLabelNormalStyle", filterLabelNormalStyle);

            var rootGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = 60 },
                    new RowDefinition { Height = 50 },
                    new RowDefinition { Height = 50 },
                    new RowDefinition { Height = GridLength.Star }
                },
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var backgroundImage = new Image
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.Fill
            };
            Grid.SetRow(backgroundImage, 0);
            Grid.SetRowSpan(backgroundImage, 4);
            backgroundImage.Triggers.Add(CreateStatusTrigger(typeof(Image), "0",
                new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("limit_specialprice_bg.jpg") }));
            backgroundImage.Triggers.Add(CreateStatusTrigger(typeof(Image), "1",
                new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("limit_full_gift_bg.jpg") }));
            rootGrid.Children.Add(backgroundImage);

            var headerGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 44 },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(headerGrid, 0);

            var backButton = new ImageButton
            {
                Source = "ICON_BACK",
                Aspect = Aspect.AspectFit,
                WidthRequest = 44,
                Padding = new Thickness(12, 0),
                HeightRequest = 22
            };
            backButton.SetBinding(ImageButton.CommandProperty, "BackCommand");
            headerGrid.Children.Add(backButton);

            var tabGrid = new Grid
            {
                BackgroundColor = Color.Transparent,
                ColumnSpacing = 0,
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetColumn(tabGrid, 1);
            tabGrid.Children.Add(CreateTabLabel(0, "特价优惠", LayoutOptions.FillAndExpand, "0", filterLabelNormalStyle));
            tabGrid.Children.Add(CreateTabLabel(1, "限时满赠", LayoutOptions.Start, "1", filterLabelNormalStyle));
            headerGrid.Children.Add(tabGrid);
            rootGrid.Children.Add(headerGrid);

            var titleImage = new Image
            {
                Margin = new Thickness(0, 5, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                Source = "limit_specialprice_textimage",
                Aspect = Aspect.AspectFit,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(titleImage, 1);
            titleImage.Triggers.Add(CreateStatusTrigger(typeof(Image), "1",
                new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("limit_fullgift_textimage") }));
            rootGrid.Children.Add(titleImage);

            rootGrid.Children.Add(CreateSloganGrid("0", LayoutOptions.Center, "精选好货优惠", "爆款打骨折"));
            rootGrid.Children.Add(CreateSloganGrid("1", LayoutOptions.CenterAndExpand, "精选好货满赠", "爆款送不停"));

            var contentGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(contentGrid, 3);

            var contentFrame = new Frame
            {
                Margin = new Thickness(0, 0, 0, -20),
                Padding = new Thickness(0),
                HasShadow = false,
                CornerRadius = 20,
                BorderColor = Color.Transparent,
                BackgroundColor = pageBackgroundColor
            };
            Grid.SetColumn(contentFrame, 0);
            Grid.SetColumnSpan(contentFrame, 2);

            var panelGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = 50 },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                },
                RowSpacing = 0,
                Margin = new Thickness(16, 16, 16, 30)
            };

            var activityGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            Grid.SetRow(activityGrid, 0);
            activityGrid.SetBinding(VisualElement.IsVisibleProperty, CreateStatusBinding("0"));

            var activityCollection = new CollectionView
            {
                ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Horizontal) { HorizontalItemSpacing = 15 },
                ItemTemplate = new DataTemplate(LoadActivityTemplate)
            };
            activityCollection.SetBinding(ItemsView.ItemsSourceProperty, "ActivityCollection");
            activityGrid.Children.Add(activityCollection);
            activityGrid.Children.Add(CreateNextButton(LayoutOptions.Start));
            panelGrid.Children.Add(activityGrid);

            var timesGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            Grid.SetRow(timesGrid, 0);
            timesGrid.SetBinding(VisualElement.IsVisibleProperty, CreateStatusBinding("1"));

            var timesCollection = new CollectionView
            {
                ItemTemplate = new DataTemplate(LoadTimesTemplate),
                ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Horizontal) { HorizontalItemSpacing = 15 }
            };
            timesCollection.SetBinding(BindingContextProperty, "GiftTabViewModel");
            timesCollection.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("BindingContext.Status", converter: GetConverter("ValueEqualsConverter"), converterParameter: "1", source: this));
            timesCollection.SetBinding(ItemsView.ItemsSourceProperty, "TimesCollection");
            timesGrid.Children.Add(timesCollection);
            timesGrid.Children.Add(CreateNextButton(LayoutOptions.CenterAndExpand));
            panelGrid.Children.Add(timesGrid);

            var giftAlertGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(giftAlertGrid, 1);
            giftAlertGrid.SetBinding(VisualElement.IsVisibleProperty, "GiftTabViewModel.IsGiftAlertShow");

            var giftAlertFrame = new Frame
            {
                Margin = new Thickness(0, 16, 0, 16),
                HasShadow = false,
                CornerRadius = 10,
                BorderColor = Color.Transparent,
                Padding = new Thickness(6)
            };
            Grid.SetColumn(giftAlertFrame, 0);
            Grid.SetColumnSpan(giftAlertFrame, 2);

            var giftAlertTap = new TapGestureRecognizer();
            giftAlertTap.SetBinding(TapGestureRecognizer.CommandProperty, "ShowMessageAlertCommand");
            giftAlertFrame.GestureRecognizers.Add(giftAlertTap);

            var giftAlertStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            giftAlertStack.Children.Add(new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Source = "limit_red_hot",
                Aspect = Aspect.AspectFit,
                WidthRequest = 20,
                HeightRequest = 20
            });

            var giftNameLabel = new Label();
            giftNameLabel.SetBinding(Label.TextProperty, "GiftTabViewModel.CurrentFullGiftDto.Name");
            giftAlertStack.Children.Add(giftNameLabel);

            giftAlertFrame.Content = giftAlertStack;
            giftAlertGrid.Children.Add(giftAlertFrame);
            panelGrid.Children.Add(giftAlertGrid);

            panelGrid.Children.Add(CreateTabPanel("0", "SpecialPriceTabViewModel", LoadSpecialPriceTemplate));
            panelGrid.Children.Add(CreateTabPanel("1", "GiftTabViewModel", LoadGiftTemplate));

            contentFrame.Content = panelGrid;
            contentGrid.Children.Add(contentFrame);
            rootGrid.Children.Add(contentGrid);

            Content = rootGrid;
        }

        /// <summary>
        /// Both converter keys used on this page, ValueEqualsConverter and
        /// NumberGreaterThanConverter, are looked up here.
        /// </summary>
        private static IValueConverter GetConverter(string key)
        {
            // The result is cast directly, so a resource under the key that is not an
            // IValueConverter throws InvalidCastException.
            return (IValueConverter)Application.Current.Resources[key];
        }

        private static Binding CreateStatusBinding(string status)
        {
            // The binding has no source, so Status resolves against the target's inherited
            // BindingContext. It is therefore applied only to elements that keep the page's
            // context.
            return new Binding("Status", converter: GetConverter("ValueEqualsConverter"), converterParameter: status);
        }

        private static DataTrigger CreateStatusTrigger(Type targetType, string status, params Setter[] setters)
        {
            // The trigger's setters apply while the bound Status equals status and are undone
            // otherwise. The background image has no default source, so it stays blank if Status
            // matches neither "0" nor "1".
            var trigger = new DataTrigger(targetType)
            {
                Binding = new Binding("Status"),
                Value = status
            };
            foreach (var setter in setters)
            {
                trigger.Setters.Add(setter);
            }
            return trigger;
        }

        private static Label CreateTabLabel(int column, string text, LayoutOptions horizontalOptions, string status, Style style)
        {
            var label = new Label
            {
                Style = style,
                HorizontalOptions = horizontalOptions,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = text
            };
            Grid.SetColumn(label, column);

            var tap = new TapGestureRecognizer
            {
                CommandParameter = status,
                NumberOfTapsRequired = 1
            };
            // The tap sends its status string, for example "1" for the full-gift tab, as the
            // command parameter.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "TopTableClickCommand");
            label.GestureRecognizers.Add(tap);

            // The style already sets font size 18, so a selected tab differs only by opacity
            // rising from 0.6 to 1 and by bold text.
            label.Triggers.Add(CreateStatusTrigger(typeof(Label), status,
                new Setter { Property = VisualElement.OpacityProperty, Value = 1d },
                new Setter { Property = Label.FontSizeProperty, Value = 18d },
                new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold }));
            return label;
        }

        private static Grid CreateSloganGrid(string status, LayoutOptions horizontalOptions, string leftText, string rightText)
        {
            var grid = new Grid
            {
                Margin = new Thickness(10),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = horizontalOptions,
                Padding = new Thickness(0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 40 },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            // Both slogan grids share row 2 of the root grid. Only the one whose status matches is
            // visible at a time.
            Grid.SetRow(grid, 2);
            grid.SetBinding(VisualElement.IsVisibleProperty, CreateStatusBinding(status));
            grid.Children.Add(CreateSloganLabel(0, leftText, horizontalOptions));
            grid.Children.Add(CreateSloganLabel(2, rightText, horizontalOptions));
            return grid;
        }

        private static Label CreateSloganLabel(int column, string text, LayoutOptions horizontalOptions)
        {
            var label = new Label
            {
                Text = text,
                CharacterSpacing = 6,
                HorizontalOptions = horizontalOptions,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 12,
                TextColor = Color.White
            };
            Grid.SetColumn(label, column);
            return label;
        }

        private static ImageButton CreateNextButton(LayoutOptions verticalOptions)
        {
            var button = new ImageButton
            {
                Source = "home_next",
                Aspect = Aspect.AspectFit,
                WidthRequest = 16,
                HeightRequest = 16,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = verticalOptions
            };
            // The arrow sits in the Auto column, so the collection in the star column takes the
            // remaining width.
            Grid.SetColumn(button, 1);
            return button;
        }

        private static StackLayout CreateTabPanel(string status, string viewModelPath, Func<object> loadTemplate)
        {
            var panel = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent
            };
            // Both tab panels overlap in panelGrid's star row, and their status bindings keep one
            // visible at a time.
            Grid.SetRow(panel, 2);
            panel.SetBinding(VisualElement.IsVisibleProperty, CreateStatusBinding(status));

            var listView = new LoadMoreListView
            {
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true,
                SeparatorVisibility = SeparatorVisibility.None,
                ItemTemplate = new DataTemplate(loadTemplate)
            };
            // From this binding on, the list's other bindings resolve against the tab view model
            // rather than the page.
            listView.SetBinding(BindingContextProperty, viewModelPath);
            listView.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            listView.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("ItemsSource.Count", converter: GetConverter("NumberGreaterThanConverter"), converterParameter: "0"));
            listView.SetBinding(ListView.ItemsSourceProperty, "ItemsSource");
            listView.SetBinding(LoadMoreListView.LoadMoreEnableProperty, "LoadMoreEnable");
            listView.SetBinding(LoadMoreListView.LoadMoreStatusProperty, "LoadMoreStatus");
            listView.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            panel.Children.Add(listView);

            var emptyView = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 10,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // emptyView keeps the page's context, so its path is prefixed with the view model
            // path. For status "1" it reads GiftTabViewModel.ItemsSource.Count, the same
            // collection the list shows.
            emptyView.SetBinding(VisualElement.IsVisibleProperty,
                new Binding(viewModelPath + ".ItemsSource.Count", converter: GetConverter("ValueEqualsConverter"), converterParameter: "0"));
            emptyView.Children.Add(new Image
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = "ICON_NODATA.png"
            });
            emptyView.Children.Add(new Label
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "暂无数据",
                TextColor = Color.FromHex("#CCCCCC")
            });
            panel.Children.Add(emptyView);

            return panel;
        }
    }
}

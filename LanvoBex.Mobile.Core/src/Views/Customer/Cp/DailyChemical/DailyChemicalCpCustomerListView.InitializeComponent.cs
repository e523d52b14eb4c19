/*
 * Builds the view in code: a tab strip with a filter button, a bar of two download commands, and a
 * carousel of pages. The tabs and the carousel both bind to Tabs and TabIndex, so picking a tab
 * changes the page shown.
 */
using Xamarin.CommunityToolkit.Converters;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Component.Widget;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Seedwork;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp.DailyChemical;

public partial class DailyChemicalCpCustomerListView : ContentView
{

    private static object AutoZoom(string value)
    {
        return ((IMarkupExtension)new AutoZoomExtension { Value = value }).ProvideValue(null);
    }

    private static object StaticResource(string key)
    {
        // Looks up application-wide resources, not the Resources dictionary this view defines.
        return Application.Current.Resources[key];
    }

    private void InitializeComponent()
    {
        pageRef = this;

        var lifecycleEffect = new LifecycleEffect();
        lifecycleEffect.Loaded += OnPageLoaded;
        lifecycleEffect.Unloaded += OnPageUnloaded;
        Effects.Add(lifecycleEffect);

        var arrowTypeStyle = new Style(typeof(Image))
        {
            Setters =
            {
                new Setter { Property = Image.SourceProperty, Value = (ImageSource)"ICON_ARROW_CLOSE" },
                new Setter { Property = VisualElement.HeightRequestProperty, Value = 10d },
                new Setter { Property = VisualElement.WidthRequestProperty, Value = 10d },
                new Setter { Property = Image.AspectProperty, Value = Aspect.AspectFit },
                new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center }
            }
        };

        var customerInfoLabelStyle = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#666666") },
                new Setter { Property = Label.FontSizeProperty, Value = AutoZoom("12") },
                new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation }
            }
        };

        Resources = new ResourceDictionary
        {
            { "NotEqualConverter", new NotEqualConverter() },
            { "AllEqualConverter", new VariableMultiValueConverter { ConditionType = MultiBindingCondition.All } },
            { "ArrowType", arrowTypeStyle },
            { "CustomerInfoLabelStyle", customerInfoLabelStyle },
            { "CustomerTypeSourceConverter", new CustomerTypeSourceConverter() },
            { "CustomerTypeExistConverter", new CustomerTypeExistConverter() }
        };

        var rootGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            RowSpacing = 0,
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = new GridLength(1) },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Star }
            }
        };

        TabLayout = new Grid
        {
            ColumnSpacing = 0,
            HeightRequest = (double)AutoZoom("44"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = new GridLength(1) },
                new ColumnDefinition { Width = GridLength.Auto }
            }
        };

        TopTab = new EzTab();
        Grid.SetColumn(TopTab, 0);
        TopTab.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(16, 0));
        TopTab.HorizontalOptions = LayoutOptions.FillAndExpand;
        TopTab.SetBinding(EzTab.SelectIndexProperty, new Binding("TabIndex"));
        TopTab.SetValue(EzTab.SpacingProperty, 24d);
        TopTab.SetBinding(EzTab.TabItemsSourceProperty, new Binding("Tabs"));
        var tabItemTemplateLoader = new TabItemTemplateLoader { root = this };
        TopTab.SetValue(EzTab.TabItemTemplateProperty, new DataTemplate(tabItemTemplateLoader.LoadDataTemplate));
        TabLayout.Children.Add(TopTab);

        var tabSeparator = new BoxView
        {
            HeightRequest = 36,
            VerticalOptions = LayoutOptions.Center,
            WidthRequest = 1,
            Color = (Color)StaticResource("BorderColor")
        };
        Grid.SetColumn(tabSeparator, 1);
        TabLayout.Children.Add(tabSeparator);

        var moreFilterButton = new ImageButton
        {
            Padding = new Thickness(6, 6, 6, 10),
            Aspect = Aspect.AspectFit,
            HorizontalOptions = LayoutOptions.End,
            Source = "FILTER_OFF",
            VerticalOptions = LayoutOptions.Start,
            WidthRequest = 44
        };
        Grid.SetColumn(moreFilterButton, 2);
        moreFilterButton.Clicked += MoreFilterClick;
        moreFilterButton.Triggers.Add(new DataTrigger(typeof(ImageButton))
        {
            Binding = new Binding("IsMoreFilterOpen", source: this),
            Value = "True",
            Setters =
            {
                new Setter { Property = ImageButton.SourceProperty, Value = (ImageSource)"FILTER_ON" }
            }
        });
        TabLayout.Children.Add(moreFilterButton);

        rootGrid.Children.Add(TabLayout);

        var tabBottomLine = new BoxView
        {
            BackgroundColor = (Color)StaticResource("ColorBorderSecond"),
            HeightRequest = 1,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        Grid.SetRow(tabBottomLine, 1);
        rootGrid.Children.Add(tabBottomLine);

        var downloadBar = new StackLayout
        {
            BackgroundColor = Color.FromHex("#F5FBFA"),
            Orientation = StackOrientation.Horizontal,
            Spacing = 0
        };
        Grid.SetRow(downloadBar, 2);

        var downloadDetailLabel = new Label
        {
            Padding = new Thickness(16, 8),
            FontSize = (double)AutoZoom("12"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Text = "下载附近50家客户数据",
            TextColor = (Color)StaticResource("PrimaryColor")
        };
        var downloadDetailTap = new TapGestureRecognizer();
        downloadDetailTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("DownloadDetailDataCommand"));
        downloadDetailLabel.GestureRecognizers.Add(downloadDetailTap);
        downloadBar.Children.Add(downloadDetailLabel);

        downloadBar.Children.Add(new BoxView
        {
            HeightRequest = 18,
            VerticalOptions = LayoutOptions.Center,
            WidthRequest = 1,
            Color = (Color)StaticResource("BorderColor")
        });

        var downloadListLabel = new Label
        {
            Padding = new Thickness(16, 8),
            FontSize = (double)AutoZoom("12"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Text = "更新当前城市客户列表",
            TextColor = (Color)StaticResource("PrimaryColor")
        };
        var downloadListTap = new TapGestureRecognizer();
        downloadListTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("DownloadListCommand"));
        downloadListLabel.GestureRecognizers.Add(downloadListTap);
        downloadBar.Children.Add(downloadListLabel);

        rootGrid.Children.Add(downloadBar);

        var contentGrid = new Grid
        {
            BackgroundColor = (Color)StaticResource("NormalBgColor"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            RowSpacing = 0,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        Grid.SetRow(contentGrid, 3);

        carouselView = new FixCarouselView
        {
            IsBounceEnabled = false,
            IsScrollAnimated = false,
            IsSwipeEnabled = false,
            PeekAreaInsets = new Thickness(0)
        };
        carouselView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Tabs"));
        carouselView.SetValue(FixCarouselView.PageScreenLimitProperty, 3);
        carouselView.SetBinding(CarouselView.PositionProperty, new Binding("TabIndex"));
        var pageTemplateLoader = new PageTemplateLoader { root = this };
        carouselView.ItemTemplate = new DataTemplate(pageTemplateLoader.LoadDataTemplate);
        contentGrid.Children.Add(carouselView);

        rootGrid.Children.Add(contentGrid);

        Content = rootGrid;
    }
}

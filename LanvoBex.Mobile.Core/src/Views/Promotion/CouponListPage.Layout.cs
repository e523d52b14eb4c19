/*
 * Builds the coupon page in code: a header whose title follows the page Title, two filter tabs
 * whose styles switch with the view model's FilterType, an indicator moved by CurrentTabIndex, and
 * a pull-to-refresh list that runs MoreCommand on ItemAppearing.
 */
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    using LanvoBex.Mobile.Data.Enums;
    using LanvoBex.Mobile.Core.ViewModels.Promotion;
	using MvvmCross.ViewModels;
	using System;
	using Xamarin.CommunityToolkit.Behaviors;
	using Xamarin.CommunityToolkit.Effects;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

    public partial class CouponListPage : ContentPage, IHasStatusBarEffect
    {  

        /// <summary>
        /// Both tab styles are added to Resources before the tab buttons are built, because
        /// CreateFilterTypeTrigger looks each style up by key.
        /// </summary>
        private void InitializeComponent()
        {
            Title = "发券中心";
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            BackgroundColor = Color.FromHex("#F6F6F8");
            BindingContext = new CouponListViewModel();

            var lifecycleEffect = new LifecycleEffect();
            lifecycleEffect.Loaded += OnPageLoaded;
            Effects.Add(lifecycleEffect);

            var tabButtonNormalStyle = new Style(typeof(Button));
            tabButtonNormalStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
            tabButtonNormalStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Color.FromHex("#333") });
            tabButtonNormalStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 16d });
            tabButtonNormalStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d });
            tabButtonNormalStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) });
            Resources.Add("TabButtonStyle.Normal", tabButtonNormalStyle);

            var tabButtonActiveStyle = new Style(typeof(Button));
            tabButtonActiveStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
            tabButtonActiveStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = FindStaticResource("PrimaryColor") });
            tabButtonActiveStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 16d });
            tabButtonActiveStyle.Setters.Add(new Setter { Property = Button.FontAttributesProperty, Value = FontAttributes.Bold });
            tabButtonActiveStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d });
            tabButtonActiveStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) });
            Resources.Add("TabButtonStyle.Active", tabButtonActiveStyle);

            var rootGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                },
                RowSpacing = 0
            };

            var headerGrid = new Grid
            {
                Padding = new Thickness(8, 0),
                BackgroundColor = Color.White,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 56 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 56 }
                }
            };

            var backButton = new ImageButton
            {
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Source = "ICON_BACK",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 20
            };
            Grid.SetColumn(backButton, 0);
            backButton.SetBinding(ImageButton.CommandProperty, "GobackCommand");
            headerGrid.Children.Add(backButton);

            var titleLabel = new Label
            {
                Margin = new Thickness(0, 13),
                FontAttributes = FontAttributes.Bold,
                FontSize = (double)FindStaticResource("TextSizeTitle"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromHex("#333"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
            headerGrid.Children.Add(titleLabel);
            rootGrid.Children.Add(headerGrid);

            var tabGrid = new Grid
            {
                BackgroundColor = Color.White,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = 4 }
                },
                RowSpacing = 0
            };
            Grid.SetRow(tabGrid, 1);

            var shareTabButton = new Button { CommandParameter = "Share" };
            Grid.SetColumn(shareTabButton, 0);
            shareTabButton.SetBinding(Button.CommandProperty, "ChangeFilterTypeCommand");
            shareTabButton.SetBinding(Button.TextProperty, new Binding("ShareCount", stringFormat: "自定面额({0})"));
            shareTabButton.Triggers.Add(CreateFilterTypeTrigger("Share", "TabButtonStyle.Active"));
            shareTabButton.Triggers.Add(CreateFilterTypeTrigger("Normal", "TabButtonStyle.Normal"));
            tabGrid.Children.Add(shareTabButton);

            var normalTabButton = new Button { CommandParameter = "Normal" };
            Grid.SetColumn(normalTabButton, 1);
            normalTabButton.SetBinding(Button.CommandProperty, "ChangeFilterTypeCommand");
            normalTabButton.SetBinding(Button.TextProperty, new Binding("NormalCount", stringFormat: "固定面额({0})"));
            normalTabButton.Triggers.Add(CreateFilterTypeTrigger("Share", "TabButtonStyle.Normal"));
            normalTabButton.Triggers.Add(CreateFilterTypeTrigger("Normal", "TabButtonStyle.Active"));
            tabGrid.Children.Add(normalTabButton);

            var tabIndicator = new BoxView
            {
                BackgroundColor = (Color)FindStaticResource("PrimaryColor"),
                CornerRadius = 2,
                HeightRequest = 4,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 32
            };
            Grid.SetRow(tabIndicator, 1);
            tabIndicator.SetBinding(Grid.ColumnProperty, "CurrentTabIndex");
            tabGrid.Children.Add(tabIndicator);
            rootGrid.Children.Add(tabGrid);

            var couponListView = new ListView(ListViewCachingStrategy.RecycleElementAndDataTemplate)
            {
                BackgroundColor = Color.FromHex("#F6F6F8"),
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true,
                SelectionMode = ListViewSelectionMode.None,
                SeparatorVisibility = SeparatorVisibility.None,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };
            Grid.SetRow(couponListView, 2);
            couponListView.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            couponListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "Items");
            couponListView.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");

            var loadMoreBehavior = new EventToCommandBehavior { EventName = "ItemAppearing" };
            loadMoreBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "MoreCommand");
            couponListView.Behaviors.Add(loadMoreBehavior);

            var itemTemplateLoader = new ItemTemplateLoader { root = this };
            var itemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);
            itemTemplateLoader.parentValues = new object[] { itemTemplate, couponListView, rootGrid, this };
            couponListView.ItemTemplate = itemTemplate;

            var footerLabel = new Label
            {
                Margin = new Thickness(32),
                FontSize = 14,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            var invalidCouponTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            invalidCouponTap.SetBinding(TapGestureRecognizer.CommandProperty, "GotoInvalidCouponPageCommand");
            footerLabel.GestureRecognizers.Add(invalidCouponTap);

            var footerText = new FormattedString();
            footerText.Spans.Add(new Span { Text = "没有更多代金券了，", TextColor = Color.FromHex("#999") });
            footerText.Spans.Add(new Span { Text = "查看已失效代金券", TextColor = (Color)FindStaticResource("PrimaryColor") });
            footerLabel.FormattedText = footerText;

            var footerGrid = new Grid();
            footerGrid.Children.Add(footerLabel);
            couponListView.Footer = footerGrid;
            rootGrid.Children.Add(couponListView);

            Content = rootGrid;
        }

        private DataTrigger CreateFilterTypeTrigger(string filterType, string styleKey)
        {
            var trigger = new DataTrigger(typeof(Button))
            {
                Binding = new Binding("FilterType"),
                Value = filterType
            };
            // Each tab button gets one trigger for "Share" and one for "Normal", so either value
            // gives it one of the two styles.
            trigger.Setters.Add(new Setter { Property = VisualElement.StyleProperty, Value = FindStaticResource(styleKey) });
            return trigger;
        }
    }
}

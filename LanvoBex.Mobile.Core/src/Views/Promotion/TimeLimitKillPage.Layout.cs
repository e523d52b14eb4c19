/*
 * Builds the page's views in code; paired sections show or hide by the bound Status, "0" or "1".
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Promotion;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    public partial class TimeLimitKillPage : ContentPage
    {
        /// <summary>
        /// Converters are looked up in page resources, then application resources; a missing key
        /// yields null.
        /// </summary>
        private void InitializeComponent()
        {
            IValueConverter FindConverter(string key)
            {
                if (Resources.TryGetValue(key, out var value))
                    return (IValueConverter)value;
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                    return (IValueConverter)value;
                return null;
            }

            Setter MakeSetter(BindableProperty property, object value) => new Setter { Property = property, Value = value };

            DataTrigger StatusTrigger(Type targetType, string status, params Setter[] setters)
            {
                var trigger = new DataTrigger(targetType) { Binding = new Binding("Status"), Value = status };
                foreach (var setter in setters)
                    trigger.Setters.Add(setter);
                return trigger;
            }

            Binding ValueEquals(string path, string value, object source = null) =>
                new Binding(path, converter: FindConverter("ValueEqualsConverter"), converterParameter: value, source: source);

            Binding GreaterThanZero(string path) =>
                new Binding(path, converter: FindConverter("NumberGreaterThanConverter"), converterParameter: "0");

            pageRef = this;
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = Color.FromHex("#F6F6F8");
            Title = "TimeLimitKillPage";

            var itemFrameStyle = new Style(typeof(Frame));
            itemFrameStyle.Setters.Add(MakeSetter(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0)));
            itemFrameStyle.Setters.Add(MakeSetter(VisualElement.BackgroundColorProperty, Color.White));
            itemFrameStyle.Setters.Add(MakeSetter(Frame.BorderColorProperty, Color.White));
            itemFrameStyle.Setters.Add(MakeSetter(Frame.CornerRadiusProperty, 20f));
            itemFrameStyle.Setters.Add(MakeSetter(Frame.HasShadowProperty, false));
            Resources.Add("ItemFrameStyle", itemFrameStyle);

            var filterLabelNormalStyle = new Style(typeof(Label));
            filterLabelNormalStyle.Setters.Add(MakeSetter(Label.TextColorProperty, Color.White));
            filterLabelNormalStyle.Setters.Add(MakeSetter(Label.FontSizeProperty, 18d));
            filterLabelNormalStyle.Setters.Add(MakeSetter(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand));
            filterLabelNormalStyle.Setters.Add(MakeSetter(View.HorizontalOptionsProperty, LayoutOptions.StartAndExpand));
            Resources.Add("FilterLabelNormalStyle", filterLabelNormalStyle);

            var productItemTemplate = new DataTemplate(LoadProductItemTemplate);
            Resources.Add("ProductItemTemplate", productItemTemplate);

            var rootGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = 60 },
                    new RowDefinition { Height = 30 },
                    new RowDefinition { Height = 52 },
                    new RowDefinition { Height = 80 },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                },
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            // Header background
            var headerBackground = new Image
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.Fill,
            };
            Grid.SetRow(headerBackground, 0);
            Grid.SetRowSpan(headerBackground, 3);
            headerBackground.Triggers.Add(StatusTrigger(typeof(Image), "0", MakeSetter(Image.SourceProperty, ImageSource.FromFile("limit_underway_bg.jpg"))));
            headerBackground.Triggers.Add(StatusTrigger(typeof(Image), "1", MakeSetter(Image.SourceProperty, ImageSource.FromFile("limit_willstart_bg.jpg"))));
            rootGrid.Children.Add(headerBackground);

            // Navigation bar
            var navigationGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 44 },
                    new ColumnDefinition { Width = GridLength.Star },
                },
            };
            Grid.SetRow(navigationGrid, 0);
            var backButton = new ImageButton
            {
                Source = "ICON_BACK",
                Aspect = Aspect.AspectFit,
                WidthRequest = 44,
                Padding = new Thickness(12, 0),
                HeightRequest = 22,
            };
            backButton.SetBinding(ImageButton.CommandProperty, "BackCommand");
            navigationGrid.Children.Add(backButton);
            var titleImage = new Image
            {
                Margin = new Thickness(0, 20, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                Source = "limit_seckill",
                Aspect = Aspect.AspectFit,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Center,
            };
            Grid.SetColumn(titleImage, 0);
            Grid.SetColumnSpan(titleImage, 2);
            navigationGrid.Children.Add(titleImage);
            rootGrid.Children.Add(navigationGrid);

            // Slogans
            var sloganGrid = new Grid
            {
                Margin = new Thickness(0, 8, 0, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = 30 },
                    new ColumnDefinition { Width = GridLength.Auto },
                },
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0),
            };
            Grid.SetRow(sloganGrid, 1);
            var leftSlogan = new Label
            {
                Text = "精选好货",
                CharacterSpacing = 6,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 12,
                TextColor = Color.White,
            };
            sloganGrid.Children.Add(leftSlogan);
            var rightSlogan = new Label
            {
                Text = "爆款直降",
                CharacterSpacing = 6,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 12,
                TextColor = Color.White,
            };
            Grid.SetColumn(rightSlogan, 2);
            sloganGrid.Children.Add(rightSlogan);
            rootGrid.Children.Add(sloganGrid);

            // Tabs
            var tabGrid = new Grid
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, 10, 0, 0),
                ColumnSpacing = 0,
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                },
            };
            Grid.SetRow(tabGrid, 2);

            var leftSelectedImage = new Image
            {
                Aspect = Aspect.Fill,
                Margin = new Thickness(0),
                Source = "seckill_group_left_selected",
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetColumn(leftSelectedImage, 0);
            Grid.SetColumnSpan(leftSelectedImage, 2);
            leftSelectedImage.SetBinding(IsVisibleProperty, ValueEquals("Status", "0"));
            tabGrid.Children.Add(leftSelectedImage);

            var rightSelectedImage = new Image
            {
                Aspect = Aspect.Fill,
                Margin = new Thickness(0),
                Source = "seckill_group_right_selected",
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetColumn(rightSelectedImage, 0);
            Grid.SetColumnSpan(rightSelectedImage, 2);
            rightSelectedImage.SetBinding(IsVisibleProperty, ValueEquals("Status", "1"));
            tabGrid.Children.Add(rightSelectedImage);

            var onSaleTab = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                },
                ColumnSpacing = 5,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };
            Grid.SetColumn(onSaleTab, 0);
            var onSaleTap = new TapGestureRecognizer { CommandParameter = "0", NumberOfTapsRequired = 1 };
            onSaleTap.SetBinding(TapGestureRecognizer.CommandProperty, "TopTableClickCommand");
            onSaleTab.GestureRecognizers.Add(onSaleTap);
            var onSaleIcon = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Aspect = Aspect.AspectFit,
                WidthRequest = 20,
                HeightRequest = 20,
            };
            onSaleIcon.Triggers.Add(StatusTrigger(typeof(Image), "0", MakeSetter(Image.SourceProperty, ImageSource.FromFile("limit_red_hot"))));
            onSaleIcon.Triggers.Add(StatusTrigger(typeof(Image), "1", MakeSetter(Image.SourceProperty, ImageSource.FromFile("limit_whilte_hot"))));
            onSaleTab.Children.Add(onSaleIcon);
            var onSaleLabel = new Label
            {
                Style = filterLabelNormalStyle,
                Text = "正在疯抢",
            };
            Grid.SetColumn(onSaleLabel, 1);
            onSaleLabel.Triggers.Add(StatusTrigger(typeof(Label), "0",
                MakeSetter(Label.TextColorProperty, Color.FromHex("#ff5d01")),
                MakeSetter(Label.FontSizeProperty, 19d),
                MakeSetter(Label.FontAttributesProperty, FontAttributes.Bold)));
            onSaleTab.Children.Add(onSaleLabel);
            tabGrid.Children.Add(onSaleTab);

            var willStartTab = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                },
                ColumnSpacing = 5,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };
            Grid.SetColumn(willStartTab, 1);
            var willStartTap = new TapGestureRecognizer { CommandParameter = "1", NumberOfTapsRequired = 1 };
            willStartTap.SetBinding(TapGestureRecognizer.CommandProperty, "TopTableClickCommand");
            willStartTab.GestureRecognizers.Add(willStartTap);
            var willStartIcon = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.End,
                WidthRequest = 20,
                HeightRequest = 20,
            };
            Grid.SetColumn(willStartIcon, 0);
            willStartIcon.Triggers.Add(StatusTrigger(typeof(Image), "0", MakeSetter(Image.SourceProperty, ImageSource.FromFile("icon_white_clock"))));
            willStartIcon.Triggers.Add(StatusTrigger(typeof(Image), "1", MakeSetter(Image.SourceProperty, ImageSource.FromFile("icon_green_clock"))));
            willStartTab.Children.Add(willStartIcon);
            var willStartLabel = new Label
            {
                Style = filterLabelNormalStyle,
                Text = "即将开始",
            };
            Grid.SetColumn(willStartLabel, 1);
            willStartLabel.Triggers.Add(StatusTrigger(typeof(Label), "1",
                MakeSetter(Label.TextColorProperty, Color.FromHex("#00c14d")),
                MakeSetter(Label.FontSizeProperty, 19d),
                MakeSetter(Label.FontAttributesProperty, FontAttributes.Bold)));
            willStartTab.Children.Add(willStartLabel);
            tabGrid.Children.Add(willStartTab);
            rootGrid.Children.Add(tabGrid);

            // Time slots
            var timesLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            Grid.SetRow(timesLayout, 3);

            var onSaleTimesGrid = new Grid
            {
                Margin = new Thickness(16, 10, 5, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                },
            };
            Grid.SetColumnSpan(onSaleTimesGrid, 2);
            var onSaleTimes = new CollectionView
            {
                ItemTemplate = new DataTemplate(LoadOnSaleTimeItemTemplate),
                ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Horizontal) { HorizontalItemSpacing = 10 },
            };
            onSaleTimes.SetBinding(IsVisibleProperty, ValueEquals("BindingContext.Status", "0", this));
            onSaleTimes.SetBinding(ItemsView.ItemsSourceProperty, "FQTabViewModel.TimesCollection");
            onSaleTimesGrid.Children.Add(onSaleTimes);
            var onSaleNextButton = new ImageButton
            {
                Source = "home_next",
                Aspect = Aspect.AspectFit,
                WidthRequest = 16,
                HeightRequest = 16,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };
            Grid.SetColumn(onSaleNextButton, 1);
            onSaleNextButton.Clicked += Next_Clicked;
            onSaleNextButton.SetBinding(IsVisibleProperty, GreaterThanZero("FQTabViewModel.TimesCollection.Count"));
            onSaleTimesGrid.Children.Add(onSaleNextButton);
            timesLayout.Children.Add(onSaleTimesGrid);

            var willStartTimesGrid = new Grid
            {
                Margin = new Thickness(16, 0, 5, 10),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                },
            };
            Grid.SetColumnSpan(willStartTimesGrid, 2);
            var willStartTimes = new CollectionView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ItemTemplate = new DataTemplate(LoadWillStartTimeItemTemplate),
                ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Horizontal) { HorizontalItemSpacing = 10 },
            };
            willStartTimes.SetBinding(BindingContextProperty, "WillStartTabViewModel");
            willStartTimes.SetBinding(IsVisibleProperty, ValueEquals("BindingContext.Status", "1", this));
            willStartTimes.SetBinding(ItemsView.ItemsSourceProperty, "TimesCollection");
            willStartTimesGrid.Children.Add(willStartTimes);
            var willStartNextButton = new ImageButton
            {
                Source = "home_next",
                Aspect = Aspect.AspectFit,
                WidthRequest = 16,
                HeightRequest = 16,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };
            Grid.SetColumn(willStartNextButton, 1);
            willStartNextButton.Clicked += Next_Clicked;
            willStartNextButton.SetBinding(IsVisibleProperty, GreaterThanZero("WillStartTabViewModel.TimesCollection.Count"));
            willStartTimesGrid.Children.Add(willStartNextButton);
            timesLayout.Children.Add(willStartTimesGrid);
            rootGrid.Children.Add(timesLayout);

            // Reminder banners
            var onSaleAlertGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                },
            };
            Grid.SetRow(onSaleAlertGrid, 4);
            onSaleAlertGrid.SetBinding(IsVisibleProperty, ValueEquals("Status", "0"));
            var onSaleAlertFrame = new Frame
            {
                Margin = new Thickness(16, 0, 16, 5),
                HasShadow = false,
                CornerRadius = 10,
                BorderColor = Color.Transparent,
                Padding = new Thickness(6),
            };
            Grid.SetColumn(onSaleAlertFrame, 0);
            Grid.SetColumnSpan(onSaleAlertFrame, 2);
            onSaleAlertFrame.SetBinding(IsVisibleProperty, "FQTabViewModel.IsShowAlertView");
            var onSaleAlertTap = new TapGestureRecognizer();
            onSaleAlertTap.SetBinding(TapGestureRecognizer.CommandProperty, "FQTabViewModel.ShowMessageAlertCommand");
            onSaleAlertFrame.GestureRecognizers.Add(onSaleAlertTap);
            var onSaleAlertLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            onSaleAlertLayout.Children.Add(new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Source = "limit_red_hot.png",
                Aspect = Aspect.AspectFit,
                WidthRequest = 20,
                HeightRequest = 20,
            });
            var onSaleAlertLabel = new Label();
            onSaleAlertLabel.SetBinding(Label.TextProperty, "FQTabViewModel.CurrentDto.Name");
            onSaleAlertLayout.Children.Add(onSaleAlertLabel);
            onSaleAlertFrame.Content = onSaleAlertLayout;
            onSaleAlertGrid.Children.Add(onSaleAlertFrame);
            rootGrid.Children.Add(onSaleAlertGrid);

            var willStartAlertGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                },
            };
            Grid.SetRow(willStartAlertGrid, 4);
            willStartAlertGrid.SetBinding(IsVisibleProperty, ValueEquals("Status", "1"));
            var willStartAlertFrame = new Frame
            {
                Margin = new Thickness(16, 0, 16, 5),
                HasShadow = false,
                CornerRadius = 10,
                BorderColor = Color.Transparent,
                Padding = new Thickness(6),
            };
            Grid.SetColumn(willStartAlertFrame, 0);
            Grid.SetColumnSpan(willStartAlertFrame, 2);
            willStartAlertFrame.SetBinding(IsVisibleProperty, "WillStartTabViewModel.IsShowAlertView");
            var willStartAlertTap = new TapGestureRecognizer();
            willStartAlertTap.SetBinding(TapGestureRecognizer.CommandProperty, "WillStartTabViewModel.ShowMessageAlertCommand");
            willStartAlertFrame.GestureRecognizers.Add(willStartAlertTap);
            var willStartAlertLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            willStartAlertLayout.Children.Add(new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Source = "limit_red_hot.png",
                Aspect = Aspect.AspectFit,
                WidthRequest = 20,
                HeightRequest = 20,
            });
            var willStartAlertLabel = new Label();
            willStartAlertLabel.SetBinding(Label.TextProperty, "WillStartTabViewModel.CurrentDto.Name");
            willStartAlertLayout.Children.Add(willStartAlertLabel);
            willStartAlertFrame.Content = willStartAlertLayout;
            willStartAlertGrid.Children.Add(willStartAlertFrame);
            rootGrid.Children.Add(willStartAlertGrid);

            // Product lists
            var onSaleProductsLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 5, 0, 0),
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
            };
            Grid.SetRow(onSaleProductsLayout, 5);
            onSaleProductsLayout.SetBinding(IsVisibleProperty, ValueEquals("Status", "0"));
            var onSaleList = new LoadMoreListView
            {
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true,
                ItemTemplate = productItemTemplate,
                VerticalOptions = LayoutOptions.FillAndExpand,
                SeparatorVisibility = SeparatorVisibility.None,
            };
            onSaleList.SetBinding(BindingContextProperty, "FQTabViewModel");
            onSaleList.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            onSaleList.SetBinding(IsVisibleProperty, GreaterThanZero("ItemsSource.Count"));
            onSaleList.SetBinding(ListView.ItemsSourceProperty, "ItemsSource");
            onSaleList.SetBinding(LoadMoreListView.LoadMoreEnableProperty, "LoadMoreEnable");
            onSaleList.SetBinding(LoadMoreListView.LoadMoreStatusProperty, "LoadMoreStatus");
            onSaleList.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            onSaleProductsLayout.Children.Add(onSaleList);
            var onSaleEmptyLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 10,
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };
            onSaleEmptyLayout.SetBinding(IsVisibleProperty, ValueEquals("FQTabViewModel.ItemsSource.Count", "0"));
            onSaleEmptyLayout.Children.Add(new Image
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = "ICON_NODATA.png",
            });
            onSaleEmptyLayout.Children.Add(new Label
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "暂无数据",
                TextColor = Color.FromHex("#CCCCCC"),
            });
            onSaleProductsLayout.Children.Add(onSaleEmptyLayout);
            rootGrid.Children.Add(onSaleProductsLayout);

            var willStartProductsLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 5, 0, 0),
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
            };
            Grid.SetRow(willStartProductsLayout, 5);
            willStartProductsLayout.SetBinding(IsVisibleProperty, ValueEquals("Status", "1"));
            var willStartList = new LoadMoreListView
            {
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true,
                ItemTemplate = productItemTemplate,
                VerticalOptions = LayoutOptions.FillAndExpand,
                SeparatorVisibility = SeparatorVisibility.None,
            };
            willStartList.SetBinding(BindingContextProperty, "WillStartTabViewModel");
            willStartList.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            willStartList.SetBinding(IsVisibleProperty, GreaterThanZero("ItemsSource.Count"));
            willStartList.SetBinding(ListView.ItemsSourceProperty, "ItemsSource");
            willStartList.SetBinding(LoadMoreListView.LoadMoreEnableProperty, "LoadMoreEnable");
            willStartList.SetBinding(LoadMoreListView.LoadMoreStatusProperty, "LoadMoreStatus");
            willStartList.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            willStartProductsLayout.Children.Add(willStartList);
            var willStartEmptyLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 10,
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };
            willStartEmptyLayout.SetBinding(IsVisibleProperty, ValueEquals("WillStartTabViewModel.ItemsSource.Count", "0"));
            willStartEmptyLayout.Children.Add(new Image
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = "ICON_NODATA.png",
            });
            willStartEmptyLayout.Children.Add(new Label
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "暂无数据",
                TextColor = Color.FromHex("#CCCCCC"),
            });
            willStartProductsLayout.Children.Add(willStartEmptyLayout);
            rootGrid.Children.Add(willStartProductsLayout);

            Content = rootGrid;
        }
    }
}

/*
 * Builds the customer filter popup entirely in code. Styles are added to the page's Resources
 * first, so later GetResource lookups can find them. A CustomerSearchViewModel becomes the root
 * grid's binding context. Its collections feed the section lists, and its commands drive the shop,
 * reset and submit buttons.
 */
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Service;
using LanvoBex.Mobile.Core.ViewModels;
using Plugin.Media;
using Rg.Plugins.Popup.Services;
using System;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    ///  客户搜索筛选 弹层
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerClientFilterPage : LayoutPopupPage
    {
        private CustomerSearchViewModel viewModel;
        private BoxView bgView;
        private Grid layout;
        private StackLayout MainContainer;

        public CustomerClientFilterPage()
        {
            InitializeComponent();
        }



        private void InitializeComponent()
        {
            BackgroundClicked += CustomerClientFilterPage_BackgroundClicked;
            this.SetValue(ContainsStatusBarHeightProperty, false);
            this.SetValue(VisualElement.BackgroundColorProperty, Color.Transparent);

            // 样式资源
            var itemLabelStyle = new Style(typeof(Label));
            itemLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ProvideZoom("14") });
            itemLabelStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            itemLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetResource("TextColorDrak") });
            itemLabelStyle.Setters.Add(new Setter { Property = VisualElement.MinimumHeightRequestProperty, Value = 40d });
            itemLabelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            Resources.Add("ItemLabelStyle", itemLabelStyle);

            var itemLabelSelectedStyle = new Style(typeof(Label)) { BasedOn = (Style)GetResource("ItemLabelStyle") };
            itemLabelSelectedStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            itemLabelSelectedStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetResource("PrimaryColor") });
            Resources.Add("ItemLabelSelectedStyle", itemLabelSelectedStyle);

            var verticalSeporatorStyle = new Style(typeof(BoxView));
            verticalSeporatorStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 0.5 });
            verticalSeporatorStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#F2F2F2") });
            verticalSeporatorStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            Resources.Add("VerticalSeporatorStyle", verticalSeporatorStyle);

            var horizonalSeporatorStyle = new Style(typeof(BoxView));
            horizonalSeporatorStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 0.5 });
            horizonalSeporatorStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#F2F2F2") });
            Resources.Add("HorizonalSeporatorStyle", horizonalSeporatorStyle);

            var statusFilterButtonNormalStyle = new Style(typeof(Button));
            statusFilterButtonNormalStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = ProvideZoom("32") });
            statusFilterButtonNormalStyle.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 4 });
            statusFilterButtonNormalStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#F6F6F8") });
            statusFilterButtonNormalStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = GetResource("TextColor666Gray") });
            statusFilterButtonNormalStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = ProvideZoom("14") });
            statusFilterButtonNormalStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(2) });
            Resources.Add("StatusFilterButtonNormalStyle", statusFilterButtonNormalStyle);

            var statusFilterButtonActiveStyle = new Style(typeof(Button));
            statusFilterButtonActiveStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = ProvideZoom("32") });
            statusFilterButtonActiveStyle.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 4 });
            statusFilterButtonActiveStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#E8FAF8") });
            statusFilterButtonActiveStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = GetResource("PrimaryColor") });
            statusFilterButtonActiveStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = ProvideZoom("14") });
            statusFilterButtonActiveStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(2) });
            Resources.Add("StatusFilterButtonActiveStyle", statusFilterButtonActiveStyle);

            viewModel = new CustomerSearchViewModel();

            var rootGrid = new Grid
            {
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                BindingContext = viewModel
            };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // 半透明背景
            bgView = new BoxView
            {
                StyleId = "bgView",
                BackgroundColor = (Color)GetResource("TranslucentColor"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRowSpan(bgView, 2);
            var bgTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            bgTap.Tapped += BoxBackgroundClicked;
            bgView.GestureRecognizers.Add(bgTap);
            rootGrid.Children.Add(bgView);

            layout = new Grid
            {
                StyleId = "layout",
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.Start
            };
            layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(48) });

            var scrollView = new ScrollView
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                BackgroundColor = Color.White
            };
            Grid.SetRow(scrollView, 0);

            MainContainer = new StackLayout
            {
                StyleId = "MainContainer",
                Spacing = 0,
                VerticalOptions = LayoutOptions.StartAndExpand,
                IsClippedToBounds = true,
                Padding = new Thickness(20, 22, 20, 28)
            };
            Grid.SetRow(MainContainer, 0);

            // 客户类型
            MainContainer.Children.Add(new Label
            {
                Text = "客户类型",
                FontAttributes = FontAttributes.None,
                FontSize = (double)ProvideZoom("12"),
                TextColor = Color.FromHex("#666666")
            });

            var typeFrame = new Frame
            {
                BackgroundColor = (Color)GetResource("PageBackgroundColor"),
                HasShadow = false,
                Padding = new Thickness(16, 18),
                Margin = new Thickness(0, 10, 0, 0),
                CornerRadius = 4
            };

            var typeGrid = new Grid
            {
                HeightRequest = 200,
                ColumnSpacing = 0
            };
            Grid.SetRow(typeGrid, 1);
            typeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) });
            typeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.6, GridUnitType.Star) });

            var channelScroll = new ScrollView();
            Grid.SetColumn(channelScroll, 0);
            var channelList = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0, 5)
            };
            channelList.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Channels"));
            BindableLayout.SetItemTemplate(channelList, new DataTemplate(LoadChannelItemTemplate));
            channelScroll.Content = channelList;
            typeGrid.Children.Add(channelScroll);

            var typeScroll = new ScrollView();
            Grid.SetColumn(typeScroll, 1);
            var typeList = new StackLayout
            {
                Padding = new Thickness(0, 5),
                Spacing = 0
            };
            typeList.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Types"));
            BindableLayout.SetItemTemplate(typeList, new DataTemplate(LoadTypeItemTemplate));
            typeScroll.Content = typeList;
            typeGrid.Children.Add(typeScroll);

            typeFrame.Content = typeGrid;
            MainContainer.Children.Add(typeFrame);

            // 合作状态
            MainContainer.Children.Add(CreateSectionLabel("合作状态"));

            var statusGrid = new AutoFillGrid
            {
                Margin = new Thickness(0, 10, 0, 0),
                ColumnSpacing = 8,
                RowSpacing = 8
            };
            Grid.SetRow(statusGrid, 3);
            statusGrid.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("CustomerStatusItemsSource"));
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            statusGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            BindableLayout.SetItemTemplate(statusGrid, new DataTemplate(LoadCustomerStatusItemTemplate));
            MainContainer.Children.Add(statusGrid);

            // 拜访计划
            MainContainer.Children.Add(CreateSectionLabel("拜访计划"));

            var nextVisitGrid = new AutoFillGrid
            {
                Margin = new Thickness(0, 10, 0, 0),
                ColumnSpacing = 8,
                RowSpacing = 8
            };
            nextVisitGrid.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("CustomerNextVisitFilterItems"));
            nextVisitGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            nextVisitGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            nextVisitGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            nextVisitGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            BindableLayout.SetItemTemplate(nextVisitGrid, new DataTemplate(LoadNextVisitItemTemplate));
            MainContainer.Children.Add(nextVisitGrid);

            // 客户标签
            MainContainer.Children.Add(CreateSectionLabel("客户标签"));

            var tagGrid = new AutoFillGrid
            {
                Margin = new Thickness(0, 12, 0, 0),
                ColumnSpacing = 8
            };
            tagGrid.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("CustomerTagFilterItems"));
            tagGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tagGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tagGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            BindableLayout.SetItemTemplate(tagGrid, new DataTemplate(LoadTagItemTemplate));
            MainContainer.Children.Add(tagGrid);

            // 是否商城客户
            MainContainer.Children.Add(CreateSectionLabel("是否商城客户"));

            var shopGrid = new Grid
            {
                Margin = new Thickness(0, 12, 0, 0),
                ColumnSpacing = 8
            };
            shopGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            shopGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            shopGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var isShopButton = new Button
            {
                Style = (Style)GetResource("StatusFilterButtonNormalStyle"),
                Text = "是"
            };
            isShopButton.SetBinding(Button.CommandProperty, new Binding("IsShopCommand", source: viewModel));
            var isShopTrigger = new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsShop"),
                Value = "True"
            };
            isShopTrigger.Setters.Add(new Setter { Property = VisualElement.StyleProperty, Value = GetResource("StatusFilterButtonActiveStyle") });
            isShopButton.Triggers.Add(isShopTrigger);
            shopGrid.Children.Add(isShopButton);

            var notShopButton = new Button
            {
                Style = (Style)GetResource("StatusFilterButtonNormalStyle"),
                Text = "否"
            };
            Grid.SetColumn(notShopButton, 1);
            notShopButton.SetBinding(Button.CommandProperty, new Binding("NotShopCommand", source: viewModel));
            var notShopTrigger = new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsShop"),
                Value = "False"
            };
            notShopTrigger.Setters.Add(new Setter { Property = VisualElement.StyleProperty, Value = GetResource("StatusFilterButtonActiveStyle") });
            notShopButton.Triggers.Add(notShopTrigger);
            shopGrid.Children.Add(notShopButton);

            MainContainer.Children.Add(shopGrid);

            scrollView.Content = MainContainer;
            layout.Children.Add(scrollView);

            // 底部按钮栏
            var bottomFrame = new CustomFrame
            {
                HasShadow = true,
                Padding = new Thickness(0),
                CornerRadius = 0,
                HeightRequest = 48,
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetRow(bottomFrame, 1);
            bottomFrame.SetValue(CustomFrame.ShadowColorProperty, Color.FromHex("#14000000"));
            bottomFrame.SetValue(CustomFrame.ShadowSizeProperty, 4f);
            bottomFrame.SetValue(CustomFrame.ShadowDyProperty, -2f);

            var buttonGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var resetButton = new Button
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = (double)ProvideZoom("16"),
                CornerRadius = 0,
                Text = "重置",
                BackgroundColor = Color.White,
                TextColor = Color.FromHex("#666666"),
                Padding = new Thickness(0)
            };
            Grid.SetColumn(resetButton, 0);
            resetButton.SetBinding(Button.CommandProperty, new Binding("ResetCommand"));
            buttonGrid.Children.Add(resetButton);

            var buttonSeparator = new BoxView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Color = (Color)GetResource("ColorButtonBorder")
            };
            Grid.SetColumn(buttonSeparator, 1);
            buttonGrid.Children.Add(buttonSeparator);

            var submitButton = new Button
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = (double)ProvideZoom("16"),
                CornerRadius = 0,
                Text = "查询",
                BackgroundColor = Color.White,
                TextColor = (Color)GetResource("PrimaryColor"),
                Padding = new Thickness(0)
            };
            Grid.SetColumn(submitButton, 2);
            submitButton.SetBinding(Button.CommandProperty, new Binding("SubmitCommand"));
            buttonGrid.Children.Add(submitButton);

            bottomFrame.Content = buttonGrid;
            layout.Children.Add(bottomFrame);

            rootGrid.Children.Add(layout);

            Content = rootGrid;
        }

        private Label CreateSectionLabel(string text)
        {
            return new Label
            {
                Text = text,
                Margin = new Thickness(0, 26, 0, 0),
                FontAttributes = FontAttributes.None,
                FontSize = (double)ProvideZoom("12"),
                TextColor = Color.FromHex("#666666")
            };
        }

        /// <summary>
        /// Runs AutoZoomExtension directly with a null service provider, so a size such as "14"
        /// comes back as the extension's scaled value.
        /// </summary>
        private static object ProvideZoom(string value)
        {
            return ((IMarkupExtension)new AutoZoomExtension { Value = value }).ProvideValue(null);
        }

        private object GetResource(string key)
        {
            // Page-level styles win here; any other key, such as PrimaryColor, is read from
            // Application.Current.Resources.
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}

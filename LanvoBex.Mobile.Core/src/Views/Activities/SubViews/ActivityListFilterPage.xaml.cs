/*
 * Builds the activity filter popup in code, binding dates, option grids, shop toggle and
 * reset/query buttons to the binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;

namespace LanvoBex.Mobile.Core.Views.Activities.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityListFilterPage : LayoutPopupPage
    {
        /// <summary>
        /// Each date cell stacks an input-transparent frame over its picker, so taps reach the
        /// picker while the read-only entry shows the bound text.
        /// </summary>
        private void InitializeComponent()
        {
            T Resource<T>(string key) => (T)Application.Current.Resources[key];
            string Translate(string key) => (string)((IMarkupExtension)new LocalizationExtension { Text = key }).ProvideValue(null);

            var selectButtonStyle = new Style(typeof(Button));
            selectButtonStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#F6F6F8") });
            selectButtonStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d });
            selectButtonStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) });
            selectButtonStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 14d });
            selectButtonStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Resource<object>("TextColorDrak") });
            Resources = new ResourceDictionary { { "SelectButtonStyle", selectButtonStyle } };

            BackgroundColor = Color.Transparent;
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, false);
            CloseWhenBackgroundIsClicked = false;
            SetValue(LayoutPopupPage.ContainsStatusBarHeightProperty, false);
            BackgroundClicked += LayoutPopupPage_BackgroundClicked;

            var rootGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var backgroundBox = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Resource<Color>("TranslucentColor")
            };
            var backgroundTap = new TapGestureRecognizer();
            backgroundTap.Tapped += LayoutPopupPage_BackgroundClicked;
            backgroundBox.GestureRecognizers.Add(backgroundTap);
            rootGrid.Children.Add(backgroundBox);

            var scrollView = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.Start
            };

            var contentStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            contentStack.Children.Add(new Label
            {
                FontSize = 12,
                Text = "活动时间",
                TextColor = Resource<Color>("TextColor666Gray"),
                Margin = new Thickness(24, 24, 24, 0)
            });

            var dateStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(24, 12, 24, 0)
            };

            var startGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            startGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var startDatePicker = new DatePicker
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 24,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            startDatePicker.SetBinding(DatePicker.DateProperty, "StartTime", BindingMode.TwoWay);
            startGrid.Children.Add(startDatePicker);

            var startFrame = new Frame
            {
                IsClippedToBounds = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                HasShadow = false,
                CornerRadius = 4f,
                InputTransparent = true,
                Padding = new Thickness(12, 6),
                BackgroundColor = Resource<Color>("BackgroundF7")
            };
            var startStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var startEntry = new BorderlessEntry
            {
                IsReadOnly = true,
                Placeholder = Translate("PleaseSelectDate"),
                TextColor = Resource<Color>("TextColorDrak"),
                FontSize = Resource<double>("TextSizeNormal"),
                InputTransparent = true,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            startEntry.SetBinding(Entry.TextProperty, "StartTimeStr");
            startEntry.SetValue(BorderlessEntry.PaddingProperty, new Thickness(0));
            startStack.Children.Add(startEntry);
            startStack.Children.Add(new Image
            {
                Aspect = Aspect.AspectFit,
                WidthRequest = 14,
                HeightRequest = 14,
                Source = "ICON_CALENDAR"
            });
            startFrame.Content = startStack;
            startGrid.Children.Add(startFrame);
            dateStack.Children.Add(startGrid);

            dateStack.Children.Add(new Label
            {
                Text = Translate("To"),
                FontSize = Resource<double>("TextSizeNormal"),
                TextColor = Resource<Color>("TextColorDrak"),
                Margin = new Thickness(10, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Fill
            });

            var endGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var endDatePicker = new DatePicker
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 24,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            endDatePicker.SetBinding(DatePicker.DateProperty, "EndTime", BindingMode.TwoWay);
            endGrid.Children.Add(endDatePicker);

            var endFrame = new Frame
            {
                IsClippedToBounds = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HasShadow = false,
                VerticalOptions = LayoutOptions.Center,
                InputTransparent = true,
                CornerRadius = 4f,
                Padding = new Thickness(12, 6),
                BackgroundColor = Resource<Color>("BackgroundF7")
            };
            var endStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var endEntry = new BorderlessEntry
            {
                IsReadOnly = true,
                Placeholder = Translate("PleaseSelectDate"),
                TextColor = Resource<Color>("TextColorDrak"),
                InputTransparent = true,
                FontSize = Resource<double>("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            endEntry.SetValue(BorderlessEntry.PaddingProperty, new Thickness(0));
            endEntry.SetBinding(Entry.TextProperty, "EndTimeStr");
            endStack.Children.Add(endEntry);
            endStack.Children.Add(new Image
            {
                Aspect = Aspect.AspectFit,
                WidthRequest = 14,
                HeightRequest = 14,
                Source = "ICON_CALENDAR"
            });
            endFrame.Content = endStack;
            endGrid.Children.Add(endFrame);
            dateStack.Children.Add(endGrid);
            contentStack.Children.Add(dateStack);

            contentStack.Children.Add(new Label
            {
                FontSize = 12,
                Text = "活动执行状态",
                TextColor = Resource<Color>("TextColor666Gray"),
                Margin = new Thickness(24, 24, 24, 0)
            });

            var statusGrid = new Grid
            {
                RowSpacing = 8,
                ColumnSpacing = 8,
                Margin = new Thickness(24, 12, 24, 0)
            };
            statusGrid.SetBinding(BindableLayout.ItemsSourceProperty, "ActivityStatusItems");
            statusGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            statusGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            BindableLayout.SetItemTemplate(statusGrid, new DataTemplate(new ActivityStatusItemTemplate { root = this }.LoadDataTemplate));
            contentStack.Children.Add(statusGrid);

            contentStack.Children.Add(new Label
            {
                FontSize = 12,
                TextColor = Resource<Color>("TextColor666Gray"),
                Text = "活动产品线",
                Margin = new Thickness(24, 24, 24, 0)
            });

            var productLineGrid = new Grid
            {
                Margin = new Thickness(24, 12, 24, 0),
                ColumnSpacing = 8,
                RowSpacing = 8,
                VerticalOptions = LayoutOptions.Center
            };
            productLineGrid.SetBinding(BindableLayout.ItemsSourceProperty, "ProductLineItems");
            productLineGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            productLineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            productLineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            productLineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            BindableLayout.SetItemTemplate(productLineGrid, new DataTemplate(new ProductLineItemTemplate { root = this }.LoadDataTemplate));
            contentStack.Children.Add(productLineGrid);

            contentStack.Children.Add(new Label
            {
                FontSize = 12,
                TextColor = Resource<Color>("TextColor666Gray"),
                Text = "计划是否到店",
                Margin = new Thickness(24, 24, 24, 0)
            });

            var goToShopGrid = new Grid
            {
                Margin = new Thickness(24, 12, 24, 0),
                ColumnSpacing = 8
            };
            goToShopGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            goToShopGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            goToShopGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var goToShopButton = new Button
            {
                Text = "到店",
                Style = selectButtonStyle,
                CommandParameter = "True"
            };
            Grid.SetColumn(goToShopButton, 0);
            goToShopButton.SetBinding(Button.CommandProperty, "GoToShopSwitchCommand");
            var goToShopTrigger = new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsGoToShop"),
                Value = "True"
            };
            goToShopTrigger.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Resource<object>("PrimaryColor") });
            goToShopTrigger.Setters.Add(new Setter { Property = Button.FontAttributesProperty, Value = FontAttributes.Bold });
            goToShopTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#E8FAF8") });
            goToShopButton.Triggers.Add(goToShopTrigger);
            goToShopGrid.Children.Add(goToShopButton);

            var notGoToShopButton = new Button
            {
                Text = "不到店",
                Style = selectButtonStyle,
                CommandParameter = "False"
            };
            Grid.SetColumn(notGoToShopButton, 1);
            notGoToShopButton.SetBinding(Button.CommandProperty, "GoToShopSwitchCommand");
            var notGoToShopTrigger = new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsGoToShop"),
                Value = "False"
            };
            notGoToShopTrigger.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Resource<object>("PrimaryColor") });
            notGoToShopTrigger.Setters.Add(new Setter { Property = Button.FontAttributesProperty, Value = FontAttributes.Bold });
            notGoToShopTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#E8FAF8") });
            notGoToShopButton.Triggers.Add(notGoToShopTrigger);
            goToShopGrid.Children.Add(notGoToShopButton);
            contentStack.Children.Add(goToShopGrid);

            var actionFrame = new CustomFrame
            {
                Style = Resource<Style>("FrameFilterCard"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 32, 0, 0),
                Padding = new Thickness(0, 0)
            };
            var actionStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var resetButton = new Button
            {
                BackgroundColor = Color.White,
                FontSize = Resource<double>("TextSizeNormal"),
                CornerRadius = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = Translate("Screen_Rest"),
                TextColor = Resource<Color>("TextColorDrak"),
                Padding = new Thickness(0, 15)
            };
            resetButton.SetBinding(Button.CommandProperty, "ResetCommand");
            actionStack.Children.Add(resetButton);

            var queryButton = new Button
            {
                BackgroundColor = Resource<Color>("PrimaryColor"),
                FontSize = Resource<double>("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = Translate("Screen_Query"),
                CornerRadius = 0,
                TextColor = Color.White,
                Padding = new Thickness(0, 15)
            };
            queryButton.SetBinding(Button.CommandProperty, "QueryCommand");
            actionStack.Children.Add(queryButton);

            actionFrame.Content = actionStack;
            contentStack.Children.Add(actionFrame);

            scrollView.Content = contentStack;
            rootGrid.Children.Add(scrollView);
            Content = rootGrid;
        }
    }
}

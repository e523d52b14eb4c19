/*
 * Builds the visit filter popup in code: a transparent top strip and a translucent backdrop both
 * send taps to the background-click handler, above a white scrolling panel with date pickers under
 * input-transparent display frames, two three-column option grids and reset and query buttons
 * bound to view model commands.
 */
using Xamarin.CommunityToolkit.Extensions;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.VisitActive;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    public partial class VisitActiveListFilterPage : LayoutPopupPage
    {
        private VisitActiveFilterListViewModel viewModel;

        public VisitActiveListFilterPage()
        {
            InitializeComponent();
            viewModel = new VisitActiveFilterListViewModel();
        }

        private static object GetStaticResource(string key)
        {
            return Application.Current.Resources[key];
        }

        private static string Localize(string key)
        {
            // Runs the localization markup extension directly, with no service provider, to get
            // plain text.
            return (string)((IMarkupExtension)new LocalizationExtension { Text = key }).ProvideValue(null);
        }

        private void InitializeComponent()
        {
            viewModel = new VisitActiveFilterListViewModel();

            BackgroundColor = Color.Transparent;
            SetValue(LayoutPopupPage.ContainsStatusBarHeightProperty, false);
            BindingContext = viewModel;
            // The option templates look the view model up by this name, as x:Name would register it.
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, new Xamarin.Forms.Internals.NameScope());
            Xamarin.Forms.Internals.NameScope.GetNameScope(this).RegisterName("viewModel", viewModel);

            var rootGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var topBackground = new BoxView
            {
                HeightRequest = 40d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = Color.Transparent
            };
            var topTap = new TapGestureRecognizer();
            topTap.Tapped += LayoutPopupPage_BackgroundClicked;
            topBackground.GestureRecognizers.Add(topTap);
            rootGrid.Children.Add(topBackground);

            var translucentBackground = new BoxView
            {
                Margin = new Thickness(0d, 40d, 0d, 0d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = (Color)GetStaticResource("TranslucentColor")
            };
            var translucentTap = new TapGestureRecognizer();
            translucentTap.Tapped += LayoutPopupPage_BackgroundClicked;
            translucentBackground.GestureRecognizers.Add(translucentTap);
            rootGrid.Children.Add(translucentBackground);

            var scrollView = new ScrollView
            {
                Margin = new Thickness(0d, 40d, 0d, 0d),
                Orientation = ScrollOrientation.Vertical,
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.Start
            };

            var contentLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0d,
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var visitDateLabel = new Label
            {
                FontSize = 12d,
                Text = Localize("VisitDate"),
                TextColor = (Color)GetStaticResource("TextColor666Gray"),
                Margin = new Thickness(24d, 24d, 24d, 0d)
            };
            contentLayout.Children.Add(visitDateLabel);

            var dateRangeLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(24d, 12d, 24d, 0d)
            };

            var startDateGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            startDateGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var startDatePicker = new DatePicker
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 24d,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            startDatePicker.SetBinding(DatePicker.DateProperty, new Binding("StartTime", BindingMode.TwoWay));
            startDatePicker.SetBinding(DatePicker.MinimumDateProperty, new Binding("MinTime"));
            startDateGrid.Children.Add(startDatePicker);

            var startDateFrame = new Frame
            {
                IsClippedToBounds = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                HasShadow = false,
                CornerRadius = 4f,
                InputTransparent = true,
                Padding = new Thickness(12d, 6d),
                BackgroundColor = (Color)GetStaticResource("BackgroundF7")
            };

            var startDateContent = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var startDateEntry = new BorderlessEntry
            {
                IsReadOnly = true,
                Placeholder = Localize("PleaseSelectDate"),
                TextColor = (Color)GetStaticResource("TextColorDrak"),
                FontSize = (double)GetStaticResource("TextSizeNormal"),
                InputTransparent = true,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            startDateEntry.SetBinding(Entry.TextProperty, new Binding(
                "FilterStartTime",
                converter: (IValueConverter)GetStaticResource("DateTimeConverter"),
                converterParameter: Localize("DateFormat")));
            startDateEntry.SetValue(BorderlessEntry.PaddingProperty, new Thickness(0d));
            startDateContent.Children.Add(startDateEntry);

            var startDateIcon = new Image
            {
                Aspect = Aspect.AspectFit,
                WidthRequest = 14d,
                HeightRequest = 14d,
                Source = "ICON_CALENDAR"
            };
            startDateContent.Children.Add(startDateIcon);

            startDateFrame.Content = startDateContent;
            startDateGrid.Children.Add(startDateFrame);
            dateRangeLayout.Children.Add(startDateGrid);

            var toLabel = new Label
            {
                Text = Localize("To"),
                FontSize = (double)GetStaticResource("TextSizeNormal"),
                TextColor = (Color)GetStaticResource("TextColorDrak"),
                Margin = new Thickness(10d, 0d),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Fill
            };
            dateRangeLayout.Children.Add(toLabel);

            var endDateGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var endDatePicker = new DatePicker
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 24d,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            endDatePicker.SetBinding(DatePicker.DateProperty, new Binding("EndTime", BindingMode.TwoWay));
            endDatePicker.SetBinding(DatePicker.MinimumDateProperty, new Binding("MinTime"));
            endDateGrid.Children.Add(endDatePicker);

            var endDateFrame = new Frame
            {
                IsClippedToBounds = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HasShadow = false,
                VerticalOptions = LayoutOptions.Center,
                InputTransparent = true,
                CornerRadius = 4f,
                Padding = new Thickness(12d, 6d),
                BackgroundColor = (Color)GetStaticResource("BackgroundF7")
            };

            var endDateContent = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var endDateEntry = new BorderlessEntry
            {
                IsReadOnly = true,
                Placeholder = Localize("PleaseSelectDate"),
                TextColor = (Color)GetStaticResource("TextColorDrak"),
                InputTransparent = true,
                FontSize = (double)GetStaticResource("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            endDateEntry.SetValue(BorderlessEntry.PaddingProperty, new Thickness(0d));
            endDateEntry.SetBinding(Entry.TextProperty, new Binding(
                "FilterEndTime",
                converter: (IValueConverter)GetStaticResource("DateTimeConverter"),
                converterParameter: Localize("DateFormat")));
            endDateContent.Children.Add(endDateEntry);

            var endDateIcon = new Image
            {
                Aspect = Aspect.AspectFit,
                WidthRequest = 14d,
                HeightRequest = 14d,
                Source = "ICON_CALENDAR"
            };
            endDateContent.Children.Add(endDateIcon);

            endDateFrame.Content = endDateContent;
            endDateGrid.Children.Add(endDateFrame);
            dateRangeLayout.Children.Add(endDateGrid);

            contentLayout.Children.Add(dateRangeLayout);

            var cruxTypeLabel = new Label
            {
                FontSize = 12d,
                Text = Localize("VisitIsCurx"),
                TextColor = (Color)GetStaticResource("TextColor666Gray"),
                Margin = new Thickness(24d, 24d, 24d, 0d)
            };
            contentLayout.Children.Add(cruxTypeLabel);

            var cruxTypeGrid = new AutoFillGrid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 8d,
                Margin = new Thickness(24d, 12d, 24d, 0d)
            };
            cruxTypeGrid.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("CruxTypeOptionItemsSource"));
            cruxTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            cruxTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            cruxTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var cruxTypeTemplateLoader = new CruxTypeOptionTemplate { root = this };
            var cruxTypeTemplate = new DataTemplate(cruxTypeTemplateLoader.LoadDataTemplate);
            cruxTypeTemplateLoader.parentValues = new object[] { cruxTypeTemplate, cruxTypeGrid, contentLayout, scrollView, rootGrid, this };
            BindableLayout.SetItemTemplate(cruxTypeGrid, cruxTypeTemplate);
            contentLayout.Children.Add(cruxTypeGrid);

            var replyTypeLabel = new Label
            {
                FontSize = 12d,
                TextColor = (Color)GetStaticResource("TextColor666Gray"),
                Text = Localize("VisitHasReply"),
                Margin = new Thickness(24d, 24d, 24d, 0d)
            };
            contentLayout.Children.Add(replyTypeLabel);

            var replyTypeGrid = new AutoFillGrid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 8d,
                Margin = new Thickness(24d, 12d, 24d, 0d)
            };
            replyTypeGrid.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("ReplyTypeOptionItemsSource"));
            replyTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            replyTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            replyTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var replyTypeTemplateLoader = new ReplyTypeOptionTemplate { root = this };
            var replyTypeTemplate = new DataTemplate(replyTypeTemplateLoader.LoadDataTemplate);
            replyTypeTemplateLoader.parentValues = new object[] { replyTypeTemplate, replyTypeGrid, contentLayout, scrollView, rootGrid, this };
            BindableLayout.SetItemTemplate(replyTypeGrid, replyTypeTemplate);
            contentLayout.Children.Add(replyTypeGrid);

            var buttonFrame = new Frame
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0d, 32d, 0d, 0d),
                Padding = new Thickness(0d, 0d)
            };

            var buttonLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var resetButton = new Button
            {
                BackgroundColor = Color.White,
                FontSize = (double)GetStaticResource("TextSizeNormal"),
                CornerRadius = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = Localize("Screen_Rest"),
                TextColor = (Color)GetStaticResource("TextColorDrak"),
                Padding = new Thickness(0d, 15d)
            };
            resetButton.SetBinding(Button.CommandProperty, new Binding("RestCommand"));
            buttonLayout.Children.Add(resetButton);

            var queryButton = new Button
            {
                BackgroundColor = (Color)GetStaticResource("PrimaryColor"),
                FontSize = (double)GetStaticResource("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = Localize("Screen_Query"),
                CornerRadius = 0,
                TextColor = Color.White,
                Padding = new Thickness(0d, 15d)
            };
            queryButton.SetBinding(Button.CommandProperty, new Binding("QueryCommand"));
            buttonLayout.Children.Add(queryButton);

            buttonFrame.Content = buttonLayout;
            contentLayout.Children.Add(buttonFrame);

            scrollView.Content = contentLayout;
            rootGrid.Children.Add(scrollView);

            Content = rootGrid;
        }
    }
}

/*
 * Builds the order filter popup's visual tree in code, with no XAML. A translucent backdrop fills
 * the page and routes its taps to the BackgroundClicked handler. A white scrolling panel at the
 * top holds a date range, option grids and reset/query buttons. Every control binds by property
 * path to the page's BindingContext, so that object must expose these names. The business line
 * section shows according to CustomerId, and the order source section hides when
 * IsSubsidiaryCustomer is true.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
    public partial class OrderFilterPage : Controls.LayoutPopupPage
    {
        /// <summary>
        /// Keeps the backdrop after InitializeComponent returns.
        /// </summary>
        private View bgView;
        /// <summary>
        /// Keeps the scrolling panel, not the root grid.
        /// </summary>
        private View layout;

        /// <summary>
        /// Closing on a background click is turned off here, so dismissal goes through
        /// LayoutPopupPage_BackgroundClicked instead.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundClicked += LayoutPopupPage_BackgroundClicked;
            BackgroundColor = Color.Transparent;
            CloseWhenBackgroundIsClicked = false;
            SetValue(LayoutPopupPage.ContainsStatusBarHeightProperty, false);

            var rootGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var backgroundView = new BoxView
            {
                BackgroundColor = GetResource<Color>("TranslucentColor"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var backgroundTap = new TapGestureRecognizer();
            backgroundTap.Tapped += LayoutPopupPage_BackgroundClicked;
            backgroundView.GestureRecognizers.Add(backgroundTap);
            rootGrid.Children.Add(backgroundView);

            var scrollView = new ScrollView
            {
                BackgroundColor = Color.White,
                Orientation = ScrollOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start
            };

            var contentLayout = new StackLayout
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.Start
            };

            // Bill date range
            contentLayout.Children.Add(CreateSectionLabel(Localize("OrderBillDate")));

            var dateRangeLayout = new StackLayout
            {
                Margin = new Thickness(24, 12, 24, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var startDateGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            startDateGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            startDateGrid.Children.Add(CreateDatePicker("StartTime"));
            startDateGrid.Children.Add(CreateDateFrame("StartTimeStr"));
            dateRangeLayout.Children.Add(startDateGrid);

            dateRangeLayout.Children.Add(new Label
            {
                Margin = new Thickness(10, 0),
                FontSize = GetResource<double>("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.Fill,
                Text = Localize("To"),
                TextColor = GetResource<Color>("TextColorDrak"),
                VerticalOptions = LayoutOptions.Center
            });

            var endDateGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            endDateGrid.Children.Add(CreateDatePicker("EndTime"));
            endDateGrid.Children.Add(CreateDateFrame("EndTimeStr"));
            dateRangeLayout.Children.Add(endDateGrid);

            contentLayout.Children.Add(dateRangeLayout);

            // Business line
            var businessLineLabel = CreateSectionLabel("业务线");
            businessLineLabel.SetBinding(IsVisibleProperty, new Binding("CustomerId", converter: GetResource<IValueConverter>("StringNullOrEmptyConverter")));
            contentLayout.Children.Add(businessLineLabel);

            var businessLineGrid = CreateOptionGrid("BusinessLineParam", 1, 2, CreateFilterOptionButton);
            businessLineGrid.SetBinding(IsVisibleProperty, new Binding("CustomerId", converter: GetResource<IValueConverter>("StringNullOrEmptyConverter")));
            contentLayout.Children.Add(businessLineGrid);

            // Order state
            contentLayout.Children.Add(CreateSectionLabel(Localize("OrderBillState")));
            contentLayout.Children.Add(CreateOptionGrid("OrderStateParam", 2, 3, CreateFilterOptionButton));

            // Bill type
            contentLayout.Children.Add(CreateSectionLabel(Localize("SalesOrderBillType")));
            var billTypeGrid = CreateOptionGrid("BillTypeParam", 1, 3, CreateFilterOptionButton);
            billTypeGrid.VerticalOptions = LayoutOptions.Center;
            contentLayout.Children.Add(billTypeGrid);

            // Order source
            var orderSourceLabel = CreateSectionLabel(Localize("OrderSource"));
            orderSourceLabel.SetBinding(IsVisibleProperty, new Binding("IsSubsidiaryCustomer", converter: GetResource<IValueConverter>("BooleanInverseConverter")));
            contentLayout.Children.Add(orderSourceLabel);

            var orderSourceGrid = CreateOptionGrid("OrderSourceParam", 1, 3, CreateFilterOptionButton);
            orderSourceGrid.SetBinding(IsVisibleProperty, new Binding("IsSubsidiaryCustomer", converter: GetResource<IValueConverter>("BooleanInverseConverter")));
            orderSourceGrid.VerticalOptions = LayoutOptions.Center;
            contentLayout.Children.Add(orderSourceGrid);

            // Buttons
            var buttonFrame = new CustomFrame
            {
                Margin = new Thickness(0, 32, 0, 0),
                Padding = new Thickness(0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = GetResource<Style>("FrameFilterCard")
            };

            var buttonLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var resetButton = new Button
            {
                Padding = new Thickness(0, 15),
                BackgroundColor = Color.White,
                CornerRadius = 0,
                FontSize = GetResource<double>("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = Localize("Screen_Rest"),
                TextColor = GetResource<Color>("TextColorDrak")
            };
            resetButton.SetBinding(Button.CommandProperty, new Binding("ResetCommand"));
            buttonLayout.Children.Add(resetButton);

            var queryButton = new Button
            {
                Padding = new Thickness(0, 15),
                BackgroundColor = GetResource<Color>("PrimaryColor"),
                CornerRadius = 0,
                FontSize = GetResource<double>("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = Localize("Screen_Query"),
                TextColor = Color.White
            };
            queryButton.SetBinding(Button.CommandProperty, new Binding("QueryCommand"));
            buttonLayout.Children.Add(queryButton);

            buttonFrame.Content = buttonLayout;
            contentLayout.Children.Add(buttonFrame);

            scrollView.Content = contentLayout;
            rootGrid.Children.Add(scrollView);

            bgView = backgroundView;
            layout = scrollView;

            Content = rootGrid;
        }

        private static Label CreateSectionLabel(string text)
        {
            return new Label
            {
                Margin = new Thickness(24, 24, 24, 0),
                FontSize = 12,
                Text = text,
                TextColor = GetResource<Color>("TextColor666Gray")
            };
        }

        private static DatePicker CreateDatePicker(string datePath)
        {
            var datePicker = new DatePicker
            {
                HeightRequest = 24,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            // The picker binds TwoWay to the date itself, while the frame drawn over it shows a
            // separate string property.
            datePicker.SetBinding(DatePicker.DateProperty, new Binding(datePath, BindingMode.TwoWay));
            return datePicker;
        }

        private static Frame CreateDateFrame(string textPath)
        {
            var entry = new BorderlessEntry
            {
                FontSize = GetResource<double>("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                InputTransparent = true,
                IsReadOnly = true,
                Placeholder = Localize("PleaseSelectDate"),
                TextColor = GetResource<Color>("TextColorDrak")
            };
            // Removes the entry's padding so its text lines up inside the frame padding.
            entry.SetValue(BorderlessEntry.PaddingProperty, new Thickness(0));
            entry.SetBinding(Entry.TextProperty, new Binding(textPath));

            var entryLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            entryLayout.Children.Add(entry);
            entryLayout.Children.Add(new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 14,
                Source = ImageSource.FromFile("ICON_CALENDAR"),
                WidthRequest = 14
            });

            // The frame is InputTransparent and added after the picker in the same cell, so it
            // covers the picker visually while taps still reach the picker.
            return new Frame
            {
                Padding = new Thickness(12, 6),
                BackgroundColor = GetResource<Color>("BackgroundF7"),
                CornerRadius = 4f,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                InputTransparent = true,
                IsClippedToBounds = true,
                VerticalOptions = LayoutOptions.Center,
                Content = entryLayout
            };
        }

        /// <summary>
        /// Rows are auto-sized and columns share the width equally, so arguments 2 and 3 give six
        /// cells, each a third of the width.
        /// </summary>
        private static Grid CreateOptionGrid(string itemsSourcePath, int rowCount, int columnCount, Func<object> itemFactory)
        {
            var grid = new Grid
            {
                Margin = new Thickness(24, 12, 24, 0),
                ColumnSpacing = 8,
                RowSpacing = 8
            };
            grid.SetBinding(BindableLayout.ItemsSourceProperty, new Binding(itemsSourcePath));
            for (var i = 0; i < rowCount; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            for (var i = 0; i < columnCount; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            }
            BindableLayout.SetItemTemplate(grid, new DataTemplate(itemFactory));
            return grid;
        }

        private static T GetResource<T>(string key)
        {
            // A missing key or a value of another type throws during construction.
            return (T)Application.Current.Resources[key];
        }

        private static string Localize(string key)
        {
            // No service provider is passed, so the extension must resolve the key without one.
            return (string)((IMarkupExtension)new LocalizationExtension { Text = key }).ProvideValue(null);
        }
    }
}

/*
 * Builds the filter panel for a bill list in code: a vertical scrolling column of section
 * headings, a start/end date range, four option grids filled from bound collections, and reset and
 * query buttons bound to commands. The constructor calls InitializeComponent, which assembles the
 * tree using the static helpers below; each helper reads styling from application resources and
 * text through Localize. Every binding is by path against the inherited binding context, so the
 * dates, option lists, visibility flags and commands must exist there.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Sedo.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SedoFilterLayout : ContentView
    {
        public SedoFilterLayout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each date field puts a picker and a read-only display frame in the same grid cell, since
        /// neither is given a row or column. The frame is added second, so it draws on top of the
        /// picker.
        /// </summary>
        private void InitializeComponent()
        {
            VerticalOptions = LayoutOptions.StartAndExpand;

            var scrollView = new ScrollView
            {
                BackgroundColor = Color.White,
                Orientation = ScrollOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start
            };

            var rootLayout = new StackLayout
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0d,
                VerticalOptions = LayoutOptions.Start
            };

            // Order date range
            rootLayout.Children.Add(CreateSectionLabel(Localize("OrderBillDate")));

            var dateRangeLayout = new StackLayout
            {
                Margin = new Thickness(24d, 12d, 24d, 0d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var startGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            startGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            startGrid.Children.Add(CreateDatePicker("StartTime"));
            startGrid.Children.Add(CreateDateFrame("StartTimeStr"));
            dateRangeLayout.Children.Add(startGrid);

            var toLabel = new Label
            {
                Margin = new Thickness(10d, 0d),
                FontSize = GetResource<double>("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.Fill,
                Text = Localize("To"),
                TextColor = GetResource<Color>("TextColorDrak"),
                VerticalOptions = LayoutOptions.Center
            };
            dateRangeLayout.Children.Add(toLabel);

            var endGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            endGrid.Children.Add(CreateDatePicker("EndTime"));
            endGrid.Children.Add(CreateDateFrame("EndTimeStr"));
            dateRangeLayout.Children.Add(endGrid);

            rootLayout.Children.Add(dateRangeLayout);

            // Business line
            var businessLineLabel = CreateSectionLabel("业务线");
            businessLineLabel.SetBinding(IsVisibleProperty, new Binding("CustomerId", converter: GetResource<IValueConverter>("StringNullOrEmptyConverter")));
            rootLayout.Children.Add(businessLineLabel);

            var businessLineGrid = CreateOptionGrid("BusinessLineParam", 1, 2);
            businessLineGrid.SetBinding(IsVisibleProperty, new Binding("CustomerId", converter: GetResource<IValueConverter>("StringNullOrEmptyConverter")));
            BindableLayout.SetItemTemplate(businessLineGrid, new DataTemplate(LoadFilterButton));
            rootLayout.Children.Add(businessLineGrid);

            // Order state
            rootLayout.Children.Add(CreateSectionLabel(Localize("OrderBillState")));

            var orderStateGrid = CreateOptionGrid("OrderStateParam", 2, 4);
            BindableLayout.SetItemTemplate(orderStateGrid, new DataTemplate(LoadFilterButton));
            rootLayout.Children.Add(orderStateGrid);

            // Bill type
            rootLayout.Children.Add(CreateSectionLabel(Localize("SedoBillType")));

            var billTypeGrid = CreateOptionGrid("BillTypeParam", 2, 3);
            billTypeGrid.VerticalOptions = LayoutOptions.Center;
            BindableLayout.SetItemTemplate(billTypeGrid, new DataTemplate(LoadFilterButton));
            rootLayout.Children.Add(billTypeGrid);

            // Order source
            var orderSourceLabel = CreateSectionLabel(Localize("OrderSource"));
            orderSourceLabel.SetBinding(IsVisibleProperty, new Binding("IsSubsidiaryCustomer", converter: GetResource<IValueConverter>("BooleanInverseConverter")));
            rootLayout.Children.Add(orderSourceLabel);

            var orderSourceGrid = CreateOptionGrid("OrderSourceParam", 1, 3);
            orderSourceGrid.SetBinding(IsVisibleProperty, new Binding("IsSubsidiaryCustomer", converter: GetResource<IValueConverter>("BooleanInverseConverter")));
            orderSourceGrid.VerticalOptions = LayoutOptions.Center;
            BindableLayout.SetItemTemplate(orderSourceGrid, new DataTemplate(LoadFilterButton));
            rootLayout.Children.Add(orderSourceGrid);

            // Buttons
            var buttonFrame = new Frame
            {
                Margin = new Thickness(0d, 32d, 0d, 0d),
                Padding = new Thickness(0d, 0d),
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
                Padding = new Thickness(0d, 15d),
                BackgroundColor = Color.White,
                CornerRadius = 0,
                FontSize = GetResource<double>("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = Localize("Screen_Rest"),
                TextColor = GetResource<Color>("TextColorDrak")
            };
            resetButton.SetBinding(Button.CommandProperty, "RestCommand");
            buttonLayout.Children.Add(resetButton);

            var queryButton = new Button
            {
                Padding = new Thickness(0d, 15d),
                BackgroundColor = GetResource<Color>("PrimaryColor"),
                CornerRadius = 0,
                FontSize = GetResource<double>("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = Localize("Screen_Query"),
                TextColor = Color.White
            };
            queryButton.SetBinding(Button.CommandProperty, "QueryCommand");
            buttonLayout.Children.Add(queryButton);

            buttonFrame.Content = buttonLayout;
            rootLayout.Children.Add(buttonFrame);

            scrollView.Content = rootLayout;
            Content = scrollView;
        }

        private static Label CreateSectionLabel(string text)
        {
            return new Label
            {
                Margin = new Thickness(24d, 24d, 24d, 0d),
                FontSize = 12d,
                Text = text,
                TextColor = GetResource<Color>("TextColor666Gray")
            };
        }

        private static DatePicker CreateDatePicker(string datePath)
        {
            var datePicker = new DatePicker
            {
                HeightRequest = 24d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            // TwoWay writes the date the user picks back to the bound property. The visible text
            // comes from a separate path bound in CreateDateFrame.
            datePicker.SetBinding(DatePicker.DateProperty, new Binding(datePath, BindingMode.TwoWay));
            return datePicker;
        }

        private static Frame CreateDateFrame(string textPath)
        {
            // InputTransparent on the frame, and later on the entry, lets touches pass through to
            // the picker underneath. Without it the overlay would take the taps and the picker
            // would never open.
            var frame = new Frame
            {
                Padding = new Thickness(12d, 6d),
                BackgroundColor = GetResource<Color>("BackgroundF7"),
                CornerRadius = 4f,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                InputTransparent = true,
                IsClippedToBounds = true,
                VerticalOptions = LayoutOptions.Center
            };

            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var entry = new BorderlessEntry();
            entry.SetValue(BorderlessEntry.PaddingProperty, new Thickness(0d));
            entry.FontSize = GetResource<double>("TextSizeNormal");
            entry.HorizontalOptions = LayoutOptions.FillAndExpand;
            entry.InputTransparent = true;
            entry.IsReadOnly = true;
            entry.Placeholder = Localize("PleaseSelectDate");
            entry.SetBinding(Entry.TextProperty, textPath);
            entry.TextColor = GetResource<Color>("TextColorDrak");
            layout.Children.Add(entry);

            var image = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 14d,
                Source = ImageSource.FromFile("ICON_CALENDAR"),
                WidthRequest = 14d
            };
            layout.Children.Add(image);

            frame.Content = layout;
            return frame;
        }

        /// <summary>
        /// Rows size to their content and columns share the width equally. For example, 2 rows and
        /// 4 columns give four columns, each a quarter of the width left after three 8-unit gaps.
        /// </summary>
        private static Grid CreateOptionGrid(string itemsPath, int rowCount, int columnCount)
        {
            var grid = new Grid
            {
                Margin = new Thickness(24d, 12d, 24d, 0d),
                ColumnSpacing = 8d,
                RowSpacing = 8d
            };
            // Items come from the collection at itemsPath on the binding context, rendered by the
            // item template that the caller sets.
            grid.SetBinding(BindableLayout.ItemsSourceProperty, itemsPath);

            for (var i = 0; i < rowCount; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            for (var i = 0; i < columnCount; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
            }

            return grid;
        }

        private static string Localize(string key)
        {
            // Runs the XAML localization markup extension from code and casts its result to a
            // string.
            return (string)((IMarkupExtension)new LocalizationExtension { Text = key }).ProvideValue(null);
        }

        private static T GetResource<T>(string key)
        {
            // Throws if Application.Current is null, if the key is missing, or if the stored value
            // is not of type T.
            return (T)Application.Current.Resources[key];
        }
    }
}

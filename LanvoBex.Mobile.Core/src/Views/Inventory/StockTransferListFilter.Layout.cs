/*
 * Builds the stock transfer filter panel in code as a vertical scroll holding a date range and
 * three button grids bound to Status, Types and SystemSources. Each date cell places an
 * input-transparent frame with the bound text over a DatePicker in one grid cell, so taps reach
 * the picker. FilterButtonTemplate loaders create the buttons.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    public partial class StockTransferListFilter : ContentView
    {
        private void InitializeComponent()
        {
            var scrollView = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start
            };
            var content = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var dateLabel = new Label
            {
                FontSize = 12,
                Text = Localize("OrderBillDate"),
                TextColor = (Color)FindResource("TextColor666Gray"),
                Margin = new Thickness(24, 24, 24, 0)
            };
            content.Children.Add(dateLabel);

            var dateRange = new StackLayout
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

            var startDateEntry = new BorderlessEntry
            {
                IsReadOnly = true,
                Placeholder = Localize("PleaseSelectDate"),
                TextColor = (Color)FindResource("TextColorDrak"),
                FontSize = (double)FindResource("TextSizeNormal"),
                InputTransparent = true,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            startDateEntry.SetBinding(Entry.TextProperty, "StartTimeStr");
            startDateEntry.SetValue(BorderlessEntry.PaddingProperty, new Thickness(0));

            var startFrame = new Frame
            {
                IsClippedToBounds = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                HasShadow = false,
                CornerRadius = 4,
                InputTransparent = true,
                Padding = new Thickness(12, 6),
                BackgroundColor = (Color)FindResource("BackgroundF7"),
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children = { startDateEntry, CreateCalendarIcon() }
                }
            };
            startGrid.Children.Add(startFrame);
            dateRange.Children.Add(startGrid);

            var toLabel = new Label
            {
                Text = Localize("To"),
                FontSize = (double)FindResource("TextSizeNormal"),
                TextColor = (Color)FindResource("TextColorDrak"),
                Margin = new Thickness(10, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Fill
            };
            dateRange.Children.Add(toLabel);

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

            var endDateEntry = new BorderlessEntry
            {
                IsReadOnly = true,
                Placeholder = Localize("PleaseSelectDate"),
                TextColor = (Color)FindResource("TextColorDrak"),
                InputTransparent = true,
                FontSize = (double)FindResource("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            endDateEntry.SetValue(BorderlessEntry.PaddingProperty, new Thickness(0));
            endDateEntry.SetBinding(Entry.TextProperty, "EndTimeStr");

            var endFrame = new Frame
            {
                IsClippedToBounds = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HasShadow = false,
                VerticalOptions = LayoutOptions.Center,
                InputTransparent = true,
                CornerRadius = 4,
                Padding = new Thickness(12, 6),
                BackgroundColor = (Color)FindResource("BackgroundF7"),
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children = { endDateEntry, CreateCalendarIcon() }
                }
            };
            endGrid.Children.Add(endFrame);
            dateRange.Children.Add(endGrid);
            content.Children.Add(dateRange);

            var stateLabel = new Label
            {
                FontSize = 12,
                Text = Localize("OrderBillState"),
                TextColor = (Color)FindResource("TextColor666Gray"),
                Margin = new Thickness(24, 24, 24, 0)
            };
            content.Children.Add(stateLabel);

            var statusGrid = new AutoFillGrid
            {
                RowSpacing = 8,
                ColumnSpacing = 8,
                Margin = new Thickness(24, 12, 24, 0)
            };
            statusGrid.SetBinding(BindableLayout.ItemsSourceProperty, "Status");
            statusGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            statusGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            AddStarColumns(statusGrid, 4);
            var statusTemplate = new DataTemplate();
            var statusTemplateLoader = new FilterButtonTemplate
            {
                parentValues = new object[] { statusTemplate, statusGrid, content, scrollView, this },
                root = this
            };
            ((IDataTemplate)statusTemplate).LoadTemplate = statusTemplateLoader.LoadDataTemplate;
            BindableLayout.SetItemTemplate(statusGrid, statusTemplate);
            content.Children.Add(statusGrid);

            var typeLabel = new Label
            {
                FontSize = 12,
                TextColor = (Color)FindResource("TextColor666Gray"),
                Text = Localize("SedoBillType"),
                Margin = new Thickness(24, 24, 24, 0)
            };
            content.Children.Add(typeLabel);

            var typeGrid = new AutoFillGrid
            {
                Margin = new Thickness(24, 12, 24, 0),
                ColumnSpacing = 8,
                RowSpacing = 8,
                VerticalOptions = LayoutOptions.Center
            };
            typeGrid.SetBinding(BindableLayout.ItemsSourceProperty, "Types");
            typeGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            AddStarColumns(typeGrid, 3);
            var typeTemplate = new DataTemplate();
            var typeTemplateLoader = new FilterButtonTemplate
            {
                parentValues = new object[] { typeTemplate, typeGrid, content, scrollView, this },
                root = this
            };
            ((IDataTemplate)typeTemplate).LoadTemplate = typeTemplateLoader.LoadDataTemplate;
            BindableLayout.SetItemTemplate(typeGrid, typeTemplate);
            content.Children.Add(typeGrid);

            var sourceLabel = new Label
            {
                FontSize = 12,
                TextColor = (Color)FindResource("TextColor666Gray"),
                Text = "系统来源",
                Margin = new Thickness(24, 24, 24, 0)
            };
            content.Children.Add(sourceLabel);

            var sourceGrid = new AutoFillGrid
            {
                Margin = new Thickness(24, 12, 24, 0),
                ColumnSpacing = 8,
                RowSpacing = 8,
                VerticalOptions = LayoutOptions.Center
            };
            sourceGrid.SetBinding(BindableLayout.ItemsSourceProperty, "SystemSources");
            sourceGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            AddStarColumns(sourceGrid, 3);
            var sourceTemplate = new DataTemplate();
            var sourceTemplateLoader = new FilterButtonTemplate
            {
                parentValues = new object[] { sourceTemplate, sourceGrid, content, scrollView, this },
                root = this
            };
            ((IDataTemplate)sourceTemplate).LoadTemplate = sourceTemplateLoader.LoadDataTemplate;
            BindableLayout.SetItemTemplate(sourceGrid, sourceTemplate);
            content.Children.Add(sourceGrid);

            scrollView.Content = content;
            Content = scrollView;
        }

        private static Image CreateCalendarIcon()
        {
            return new Image
            {
                Aspect = Aspect.AspectFit,
                WidthRequest = 14,
                HeightRequest = 14,
                Source = "ICON_CALENDAR"
            };
        }

        /// <summary>
        /// Adds count equal-width star columns: four for the status grid, three each for the type
        /// and source grids.
        /// </summary>
        private static void AddStarColumns(Grid grid, int count)
        {
            for (int index = 0; index < count; index++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            }
        }

        private static string Localize(string key)
        {
            return (string)((IMarkupExtension)new LocalizationExtension { Text = key }).ProvideValue(null);
        }

        private static object FindResource(string key)
        {
            return Application.Current.Resources[key];
        }
    }
}

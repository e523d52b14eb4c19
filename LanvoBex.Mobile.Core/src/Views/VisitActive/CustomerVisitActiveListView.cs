/*
 * Builds, in code, the row cell for a list of active customer visits: each cell is a grid whose
 * labels bind to the item in its binding context, such as CustomerName, VisitorName, VisitSustain
 * and VisitTimeSpanMinutes. Fonts, colours and converters come from FindResource, which searches
 * this control and then its ancestors before using the application resources. Each call to
 * CreateVisitItemCell returns a new ViewCell with its own grid and bindings, so no views are
 * shared between rows.
 */
using System;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Controls;
using Refit;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Core.ViewModels.VisitActive;
using LanvoBex.Mobile.Core.ViewModels.VisitActive;
using LanvoBex.Mobile.Core.Localizations;
using Rg.Plugins.Popup.Extensions;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Views.Base;
using System.Net.Http;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Component.Behaviors;
using FlexLayout = Xamarin.Forms.FlexLayout;
namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    public partial class CustomerVisitActiveListView : Grid
    {
        public CustomerVisitActiveListView()
        {
            // Loads the control's XAML part, so any resources declared there are present before
            // FindResource searches this control.
            InitializeComponent();
        }

        /// <summary>
        /// Resource lookups happen on every call, so a missing key or a resource of another type
        /// fails here, when the cell is built, rather than later at render time.
        /// </summary>
        internal ViewCell CreateVisitItemCell()
        {
            var grid = new Grid
            {
                Padding = new Thickness(12, 0),
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            // The two auto columns hold the sustain text and the separator on row 2; the star
            // column gives the duration label all remaining width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // Rows top to bottom: customer name, visitor, sustain with duration, and the
            // interviewee line.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var customerNameLabel = new Label
            {
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 10, 0, 0),
                FontSize = (double)FindResource("TextSizeSubTitle")
            };
            // Spanning all three columns lets the bold name use the full width instead of the
            // narrow first auto column.
            Grid.SetColumnSpan(customerNameLabel, 3);
            customerNameLabel.SetBinding(Label.TextProperty, "CustomerName");
            grid.Children.Add(customerNameLabel);

            var visitorLabel = new Label
            {
                Margin = new Thickness(0, 10, 0, 0),
                FontSize = (double)FindResource("TextSizeNormal"),
                TextColor = (Color)FindResource("TextColorDrak"),
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            // Kept to one line with tail truncation, because the auto column it sits in would
            // otherwise grow with long names.
            Grid.SetRow(visitorLabel, 1);
            Grid.SetColumn(visitorLabel, 0);
            visitorLabel.SetBinding(Label.TextProperty, "VisitorName");
            grid.Children.Add(visitorLabel);

            var sustainLabel = new Label
            {
                Margin = new Thickness(0, 10, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = (double)FindResource("TextSizeNormal"),
                TextColor = (Color)FindResource("TextColorDrak")
            };
            Grid.SetRow(sustainLabel, 2);
            Grid.SetColumn(sustainLabel, 0);
            sustainLabel.SetBinding(Label.TextProperty, "VisitSustain");
            grid.Children.Add(sustainLabel);

            var separator = new BoxView
            {
                HeightRequest = 12,
                Margin = new Thickness(4, 12, 4, 0),
                WidthRequest = 1,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.FromHex("#D8D8D8")
            };
            Grid.SetRow(separator, 2);
            Grid.SetColumn(separator, 1);
            // Uses the same path, converter and parameter as the duration label, so the separator
            // and the duration appear or hide together.
            separator.SetBinding(VisualElement.IsVisibleProperty, new Binding("VisitTimeSpanMinutes", converter: (IValueConverter)FindResource("NumberGreaterThanConverter"), converterParameter: "0"));
            grid.Children.Add(separator);

            var durationLabel = new Label
            {
                Margin = new Thickness(0, 10, 0, 0),
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = (double)FindResource("TextSizeNormal"),
                TextColor = (Color)FindResource("TextColorDrak")
            };
            Grid.SetRow(durationLabel, 2);
            Grid.SetColumn(durationLabel, 2);
            durationLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("VisitTimeSpanMinutes", converter: (IValueConverter)FindResource("NumberGreaterThanConverter"), converterParameter: "0"));
            var durationText = new FormattedString();
            // The minutes value sits between two fixed text spans, all inside one FormattedString
            // so they wrap as a single label.
            durationText.Spans.Add(new Span { Text = "用时" });
            var minutesSpan = new Span();
            // F1 keeps one decimal place: 12.34 shows as "12.3" and 5 as "5.0".
            minutesSpan.SetBinding(Span.TextProperty, new Binding("VisitTimeSpanMinutes", stringFormat: "{0:F1}"));
            durationText.Spans.Add(minutesSpan);
            durationText.Spans.Add(new Span { Text = "分钟" });
            durationLabel.FormattedText = durationText;
            grid.Children.Add(durationLabel);

            var intervieweeLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 8, 0, 0)
            };
            // This row spans every column and holds the interviewee text followed by the type
            // badge, laid out horizontally.
            Grid.SetColumnSpan(intervieweeLayout, 3);
            Grid.SetRow(intervieweeLayout, 3);

            var intervieweeLabel = new Label
            {
                Text = "",
                FontSize = (double)FindResource("TextSizeNormal"),
                TextColor = (Color)FindResource("TextColor666Gray")
            };
            var intervieweeText = new FormattedString();
            intervieweeText.Spans.Add(new Span { Text = "被拜访人：" });
            var intervieweeSpan = new Span();
            // Path names must match the item's property names exactly as spelled; an unmatched
            // path leaves the span empty without any error.
            intervieweeSpan.SetBinding(Span.TextProperty, "Intivewee");
            intervieweeText.Spans.Add(intervieweeSpan);
            intervieweeText.Spans.Add(new Span { Text = " | " });
            var intervieweeJobSpan = new Span();
            intervieweeJobSpan.SetBinding(Span.TextProperty, "IntiveweeJob");
            intervieweeText.Spans.Add(intervieweeJobSpan);
            intervieweeLabel.FormattedText = intervieweeText;
            intervieweeLayout.Children.Add(intervieweeLabel);

            // A small filled frame around the CruxTypeStr label draws it as a coloured badge.
            var cruxTypeFrame = new Frame
            {
                Padding = new Thickness(2),
                CornerRadius = 2,
                HasShadow = false,
                BackgroundColor = Color.FromHex("#FF9F00")
            };
            // NoFontPaddingLabel with zero padding keeps the badge text tight inside the two-unit
            // frame padding.
            var cruxTypeLabel = new NoFontPaddingLabel
            {
                Padding = new Thickness(0),
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 10
            };
            cruxTypeLabel.SetBinding(Label.TextProperty, "CruxTypeStr");
            cruxTypeFrame.Content = cruxTypeLabel;
            intervieweeLayout.Children.Add(cruxTypeFrame);

            grid.Children.Add(intervieweeLayout);

            // The grid is wrapped in a ViewCell because list views take cells, not plain views.
            return new ViewCell { View = grid };
        }

        /// <summary>
        /// Starts from this control rather than from the new cell, since the cell has no parent yet
        /// and could not reach any resources through its own ancestry.
        /// </summary>
        private object FindResource(string key)
        {
            for (Element element = this; element != null; element = element.Parent)
            {
                // The first element in the chain that defines the key wins, so a local resource
                // overrides one with the same key further up.
                if (element is VisualElement visual && visual.Resources != null && visual.Resources.TryGetValue(key, out var value))
                    return value;
            }
            // Fallback to the application dictionary; its indexer throws KeyNotFoundException when
            // the key exists nowhere.
            return Application.Current.Resources[key];
        }
    }
}

/*
 * Builds, in code, the list cell for a customer visit that is in progress: customer, visitor,
 * visit status with elapsed minutes, and the person visited with a key-type badge. Every font
 * size, colour and converter the cell needs is fetched through FindResource, which looks in this
 * view's resource dictionary first and then in the application's. CreateVisitItemCell wires each
 * label to a property path only, so the data shown comes from whatever BindingContext the returned
 * ViewCell receives. InitializeComponent must run before the cell is built, so that view-level
 * resources are available to the lookup.
 */
namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    using Acr.UserDialogs;
    using Base;
    using Component.Widget;
    using LanvoBex.Mobile.Core.Controls;
    using LanvoBex.Mobile.Core.Converters;
    using System;
    using ViewModels;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// 正在进行的客户列表
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerVisitActiveListView : Grid
	{
        public CustomerVisitActiveListView()
		{
			// Loads the XAML part of the view, including any Resources it declares; FindResource
			// only sees view-level keys after this has run.
			InitializeComponent();
        }

        /// <summary>
        /// 查找静态资源：先找本视图，再找应用程序
        /// </summary>
        private object FindResource(string key)
        {
            // A key defined on the view takes priority, so the view can override an
            // application-wide style value of the same name.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            // Fallback with no further check: a key absent from both dictionaries is not turned
            // into null here, and callers cast the result directly, so a missing key or a value of
            // the wrong type (for example a string where a double is expected) throws.
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// 列表项模板：客户、拜访人、拜访时长、被拜访人及关键类型
        /// </summary>
        private ViewCell CreateVisitItemCell()
        {
            var grid = new Grid
            {
                Padding = new Thickness(12, 0),
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            // Column layout: two auto-sized columns hold the status text and separator, and the
            // star column takes the remaining width for the elapsed time.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // Four auto rows: customer name, visitor, status/separator/time, and the interviewee
            // panel.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // 客户名称
            var customerNameLabel = new Label
            {
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 10, 0, 0),
                FontSize = (double)FindResource("TextSizeSubTitle")
            };
            // Spans all three columns so a long customer name is not squeezed into the first auto
            // column.
            Grid.SetColumnSpan(customerNameLabel, 3);
            customerNameLabel.SetBinding(Label.TextProperty, "CustomerName");
            grid.Children.Add(customerNameLabel);

            // 拜访人
            var visitorNameLabel = new Label
            {
                Margin = new Thickness(0, 10, 0, 0),
                FontSize = (double)FindResource("TextSizeNormal"),
                TextColor = (Color)FindResource("TextColorDrak"),
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetRow(visitorNameLabel, 1);
            Grid.SetColumn(visitorNameLabel, 0);
            visitorNameLabel.SetBinding(Label.TextProperty, "VisitorName");
            grid.Children.Add(visitorNameLabel);

            // 拜访状态
            var visitSustainLabel = new Label
            {
                Margin = new Thickness(0, 10, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = (double)FindResource("TextSizeNormal"),
                TextColor = (Color)FindResource("TextColorDrak")
            };
            Grid.SetRow(visitSustainLabel, 2);
            Grid.SetColumn(visitSustainLabel, 0);
            visitSustainLabel.SetBinding(Label.TextProperty, "VisitSustain");
            grid.Children.Add(visitSustainLabel);

            // 分隔线
            var separator = new BoxView
            {
                HeightRequest = 12,
                WidthRequest = 1,
                Margin = new Thickness(4, 12, 4, 0),
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.FromHex("#D8D8D8")
            };
            Grid.SetRow(separator, 2);
            Grid.SetColumn(separator, 1);
            // The separator and the time label use the same path, converter and parameter "0", so
            // they are always shown or hidden together.
            separator.SetBinding(VisualElement.IsVisibleProperty, new Binding("VisitTimeSpanMinutes",
                converter: (IValueConverter)FindResource("NumberGreaterThanConverter"),
                converterParameter: "0"));
            grid.Children.Add(separator);

            // 用时
            var timeSpanText = new FormattedString();
            timeSpanText.Spans.Add(new Span { Text = "用时" });
            var minutesSpan = new Span();
            // F1 keeps one decimal place, so a value of 12.34 renders the whole label as
            // "用时12.3分钟".
            minutesSpan.SetBinding(Span.TextProperty, new Binding("VisitTimeSpanMinutes", stringFormat: "{0:F1}"));
            timeSpanText.Spans.Add(minutesSpan);
            timeSpanText.Spans.Add(new Span { Text = "分钟" });

            var timeSpanLabel = new Label
            {
                Margin = new Thickness(0, 10, 0, 0),
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = (double)FindResource("TextSizeNormal"),
                TextColor = (Color)FindResource("TextColorDrak")
            };
            Grid.SetRow(timeSpanLabel, 2);
            Grid.SetColumn(timeSpanLabel, 2);
            timeSpanLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("VisitTimeSpanMinutes",
                converter: (IValueConverter)FindResource("NumberGreaterThanConverter"),
                converterParameter: "0"));
            // The label uses FormattedText only; each Span carries its own binding, so the fixed
            // prefix and suffix stay around the bound number.
            timeSpanLabel.FormattedText = timeSpanText;
            grid.Children.Add(timeSpanLabel);

            // 被拜访人及关键类型
            var intervieweePanel = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 8, 0, 0)
            };
            // Row 3 spanning all columns lets the interviewee text and badge sit side by side
            // across the full cell width.
            Grid.SetColumnSpan(intervieweePanel, 3);
            Grid.SetRow(intervieweePanel, 3);

            var intervieweeLabel = new Label
            {
                Text = "",
                FontSize = (double)FindResource("TextSizeNormal"),
                TextColor = (Color)FindResource("TextColor666Gray")
            };
            // Renders as "被拜访人：<Intivewee> | <IntiveweeJob>"; the prefix and the " | " separator
            // still appear when either bound value is empty.
            var intervieweeText = new FormattedString();
            intervieweeText.Spans.Add(new Span { Text = "被拜访人：" });
            var intervieweeSpan = new Span();
            intervieweeSpan.SetBinding(Span.TextProperty, "Intivewee");
            intervieweeText.Spans.Add(intervieweeSpan);
            intervieweeText.Spans.Add(new Span { Text = " | " });
            var intervieweeJobSpan = new Span();
            intervieweeJobSpan.SetBinding(Span.TextProperty, "IntiveweeJob");
            intervieweeText.Spans.Add(intervieweeJobSpan);
            // Assigning FormattedText supersedes the empty Text set above.
            intervieweeLabel.FormattedText = intervieweeText;
            intervieweePanel.Children.Add(intervieweeLabel);

            // Orange badge wrapping CruxTypeStr; its 2-unit padding and 2-unit corner radius form
            // a small tag.
            var cruxTypeFrame = new Frame
            {
                Padding = new Thickness(2),
                CornerRadius = 2f,
                HasShadow = false,
                BackgroundColor = Color.FromHex("#FF9F00")
            };
            // Font size is fixed at 10 here rather than taken from the resource lookup used
            // elsewhere.
            var cruxTypeLabel = new NoFontPaddingLabel
            {
                Padding = new Thickness(0),
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 10
            };
            cruxTypeLabel.SetBinding(Label.TextProperty, "CruxTypeStr");
            cruxTypeFrame.Content = cruxTypeLabel;
            intervieweePanel.Children.Add(cruxTypeFrame);

            grid.Children.Add(intervieweePanel);

            // A new visual tree is created on every call. Its bindings resolve against the
            // BindingContext given to the ViewCell, which the child elements inherit.
            return new ViewCell { View = grid };
        }
	}
}

/*
 * Builds, in code, the list cell for one customer visit and resolves its sizes, colours and
 * converter by resource key. CreateVisitItemCell lays out a four-row, three-column grid whose
 * labels and spans bind to properties of the cell's binding context. FindStaticResource serves
 * each lookup by walking from this view up through its parents and then to application resources.
 * Lookups run when the cell is built, so results depend on the view's ancestors at that moment.
 */
using System;

using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class CustomerVisitActiveListView : Grid
	{
		public CustomerVisitActiveListView ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// Row 0 holds the customer name across all columns and row 1 the visitor name. Row 2 holds
		/// the sustain text, a separator and the duration. Row 3 holds a horizontal strip with the
		/// interviewee text and a badge. Bound paths resolve against each cell's BindingContext, so
		/// a missing property just leaves that element at its default.
		/// </summary>
		private ViewCell CreateVisitItemCell ()
		{
			var itemGrid = new Grid
			{
				Padding = new Thickness (12, 0),
				RowSpacing = 0,
				ColumnSpacing = 0
			};
			// The two Auto columns size to the row-2 sustain label and separator, and the Star
			// column gives the duration label the remaining width.
			itemGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });
			itemGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });
			itemGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
			itemGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
			itemGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
			itemGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
			itemGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });

			var customerNameLabel = new Label
			{
				TextColor = Color.Black,
				FontAttributes = FontAttributes.Bold,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness (0, 10, 0, 0),
				FontSize = (double)FindStaticResource ("TextSizeSubTitle")
			};
			Grid.SetColumnSpan (customerNameLabel, 3);
			customerNameLabel.SetBinding (Label.TextProperty, "CustomerName");
			itemGrid.Children.Add (customerNameLabel);

			var visitorNameLabel = new Label
			{
				Margin = new Thickness (0, 10, 0, 0),
				FontSize = (double)FindStaticResource ("TextSizeNormal"),
				TextColor = (Color)FindStaticResource ("TextColorDrak"),
				MaxLines = 1,
				LineBreakMode = LineBreakMode.TailTruncation
			};
			Grid.SetRow (visitorNameLabel, 1);
			Grid.SetColumn (visitorNameLabel, 0);
			visitorNameLabel.SetBinding (Label.TextProperty, "VisitorName");
			itemGrid.Children.Add (visitorNameLabel);

			var visitSustainLabel = new Label
			{
				Margin = new Thickness (0, 10, 0, 0),
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				FontSize = (double)FindStaticResource ("TextSizeNormal"),
				TextColor = (Color)FindStaticResource ("TextColorDrak")
			};
			Grid.SetRow (visitSustainLabel, 2);
			Grid.SetColumn (visitSustainLabel, 0);
			visitSustainLabel.SetBinding (Label.TextProperty, "VisitSustain");
			itemGrid.Children.Add (visitSustainLabel);

			var separator = new BoxView
			{
				HeightRequest = 12,
				Margin = new Thickness (4, 12, 4, 0),
				WidthRequest = 1,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Color.FromHex ("#D8D8D8")
			};
			Grid.SetRow (separator, 2);
			Grid.SetColumn (separator, 1);
			// Visibility comes from VisitTimeSpanMinutes passed through the
			// NumberGreaterThanConverter resource with parameter "0". The duration label uses the
			// identical binding, so the separator and duration show or hide together.
			separator.SetBinding (VisualElement.IsVisibleProperty, new Binding ("VisitTimeSpanMinutes",
				converter: (IValueConverter)FindStaticResource ("NumberGreaterThanConverter"),
				converterParameter: "0"));
			itemGrid.Children.Add (separator);

			var durationLabel = new Label
			{
				Margin = new Thickness (0, 10, 0, 0),
				MaxLines = 1,
				LineBreakMode = LineBreakMode.TailTruncation,
				FontSize = (double)FindStaticResource ("TextSizeNormal"),
				TextColor = (Color)FindStaticResource ("TextColorDrak")
			};
			Grid.SetRow (durationLabel, 2);
			Grid.SetColumn (durationLabel, 2);
			durationLabel.SetBinding (VisualElement.IsVisibleProperty, new Binding ("VisitTimeSpanMinutes",
				converter: (IValueConverter)FindStaticResource ("NumberGreaterThanConverter"),
				converterParameter: "0"));
			var durationText = new FormattedString ();
			durationText.Spans.Add (new Span { Text = "用时" });
			var minutesSpan = new Span ();
			// The F1 format gives one decimal place, so a numeric 12.34 displays as "12.3" between
			// the fixed prefix and suffix spans.
			minutesSpan.SetBinding (Span.TextProperty, new Binding ("VisitTimeSpanMinutes", stringFormat: "{0:F1}"));
			durationText.Spans.Add (minutesSpan);
			durationText.Spans.Add (new Span { Text = "分钟" });
			// FormattedText takes precedence over Text for display, so only the three spans
			// render.
			durationLabel.FormattedText = durationText;
			itemGrid.Children.Add (durationLabel);

			var bottomLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Horizontal,
				Margin = new Thickness (0, 8, 0, 0)
			};
			Grid.SetColumnSpan (bottomLayout, 3);
			Grid.SetRow (bottomLayout, 3);

			var intervieweeLabel = new Label
			{
				Text = "",
				FontSize = (double)FindStaticResource ("TextSizeNormal"),
				TextColor = (Color)FindStaticResource ("TextColor666Gray")
			};
			var intervieweeText = new FormattedString ();
			intervieweeText.Spans.Add (new Span { Text = "被拜访人：" });
			var intervieweeSpan = new Span ();
			// Each bound span updates on its own; the literal " | " span stays even when either
			// bound value is empty.
			intervieweeSpan.SetBinding (Span.TextProperty, "Intivewee");
			intervieweeText.Spans.Add (intervieweeSpan);
			intervieweeText.Spans.Add (new Span { Text = " | " });
			var intervieweeJobSpan = new Span ();
			intervieweeJobSpan.SetBinding (Span.TextProperty, "IntiveweeJob");
			intervieweeText.Spans.Add (intervieweeJobSpan);
			intervieweeLabel.FormattedText = intervieweeText;
			bottomLayout.Children.Add (intervieweeLabel);

			var cruxTypeFrame = new Frame
			{
				Padding = new Thickness (2),
				CornerRadius = 2,
				HasShadow = false,
				BackgroundColor = Color.FromHex ("#FF9F00")
			};
			// The label sits inside a Frame with 2-unit padding and rounded corners, so the bound
			// CruxTypeStr text renders as a small coloured badge after the interviewee text.
			var cruxTypeLabel = new NoFontPaddingLabel
			{
				Padding = new Thickness (0),
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.Center,
				FontSize = 10
			};
			cruxTypeLabel.SetBinding (Label.TextProperty, "CruxTypeStr");
			cruxTypeFrame.Content = cruxTypeLabel;
			bottomLayout.Children.Add (cruxTypeFrame);
			itemGrid.Children.Add (bottomLayout);

			return new ViewCell { View = itemGrid };
		}

		/// <summary>
		/// The nearest element that defines the key wins, so a resource on this grid or an ancestor
		/// shadows an application-level one. An absent key at every level makes the final indexer
		/// throw. Callers cast the result to double, Color or IValueConverter, so a resource of
		/// another type throws InvalidCastException.
		/// </summary>
		private object FindStaticResource (string key)
		{
			for (Element element = this; element != null; element = element.Parent)
			{
				if (element is VisualElement visual && visual.Resources != null && visual.Resources.TryGetValue (key, out var value))
					return value;
			}
			return Application.Current.Resources[key];
		}
	}
}

/*
 * Builds the list-header row template: each time the returned DataTemplate is inflated, its
 * factory creates a fresh ViewCell holding a Grid of three auto-height rows. Row 0 shows
 * CustomerName; row 1 shows VisitorName, a thin divider and a caption with the VisitDate; row 2
 * shows a horizontal strip with the Intivewee and IntiveweeJob text and a CruxTypeStr badge. Most
 * sizes, colors and the date converter are read from App.Current.Resources, so those keys must
 * exist with matching types whenever a cell is created.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
	public partial class CustomerVisitActiveListView : Grid
	{
		/// <summary>
		/// The lambda runs once per cell, so no control is shared between rows; every binding
		/// resolves against the cell's BindingContext.
		/// </summary>
		private DataTemplate LoadKaCustomerHeaderTemplate() => new DataTemplate(() => {
			var viewCell = new ViewCell();
			// Column 0 fits its content, column 1 is fixed at width 1 to hold the divider, and
			// column 2 takes the remaining width.
			var grid = new Grid
			{
				Padding = new Thickness(12, 0, 12, 0),
				RowSpacing = 0,
				ColumnDefinitions =
				{
					new ColumnDefinition{ Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto")},
					new ColumnDefinition{ Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("1")},
					new ColumnDefinition{ Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*")},
				},
				RowDefinitions =
				{
					new RowDefinition{ Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto")},
					new RowDefinition{ Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto")},
					new RowDefinition{ Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto")},
				}
			};

			Label lblPatientName = new Label
			{
				TextColor = Color.Black,
				FontAttributes = FontAttributes.Bold,
				FontSize = (double)App.Current.Resources["TextSizeSubTitle"]
			};
			// No row is set, so the label sits in row 0 and, with this span, spans all three
			// columns.
			Grid.SetColumnSpan(lblPatientName, 3);

			lblPatientName.SetBinding(Label.TextProperty, new Binding("CustomerName"));

			grid.Children.Add(lblPatientName);

			var lbCustomerNo = new NoFontPaddingLabel()
			{
				Margin = new Thickness(0, 10, 8, 0),
				FontSize = (double)App.Current.Resources["TextSizeNormal"],
				TextColor = (Color)App.Current.Resources["TextColorDrak"]
			};
			Grid.SetRow(lbCustomerNo, 1);
			Grid.SetColumn(lbCustomerNo, 0);

			lbCustomerNo.SetBinding(Label.TextProperty, new Binding("VisitorName"));

			grid.Children.Add(lbCustomerNo);

			// The divider's width comes from column 1, giving a 1-wide, 12-high bar level with the
			// row-1 labels.
			BoxView line = new BoxView()
			{
				HeightRequest = 12,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 10, 0, 0),
				BackgroundColor = new Color(0.8470588, 0.8470588, 0.8470588, 1),
			};
			Grid.SetRow(line, 1);
			Grid.SetColumn(line, 1);

			grid.Children.Add(line);

			NoFontPaddingLabel lbName = new NoFontPaddingLabel()
			{
				Margin = new Thickness(8, 10, 8, 0),
				FontSize = (double)App.Current.Resources["TextSizeNormal"],
				TextColor = (Color)App.Current.Resources["TextColorDrak"]
			};
			Grid.SetRow(lbName, 1);
			Grid.SetColumn(lbName, 2);

			FormattedString fs = new FormattedString();

			fs.Spans.Add(new Span { Text = "拜访时间：" });
			Span span = new Span();
			// The format string goes to the DateConverter resource as its converter parameter; the
			// span shows whatever that converter returns.
			span.SetBinding(Span.TextProperty, new Binding("VisitDate",
										  converter: (IValueConverter)App.Current.Resources["DateConverter"], converterParameter: "yyyy/MM/dd"));
			fs.Spans.Add(span);
			lbName.FormattedText = fs;

			grid.Children.Add(lbName);

			StackLayout stackLayout = new StackLayout()
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Horizontal,
				Margin = new Thickness(0, 8, 0, 0),
			};
			// Row 2 spans all columns so the details and the badge share one full-width line.
			Grid.SetColumnSpan(stackLayout, 3);
			Grid.SetRow(stackLayout, 2);

			Label leftDetail = new Label
			{
				Text = "",
				FontSize = (double)App.Current.Resources["TextSizeNormal"],
				TextColor = (Color)App.Current.Resources["TextColor666Gray"]
			};
			FormattedString fsJob = new FormattedString();
			fsJob.Spans.Add(new Span { Text = "被拜访人：" });
			Span spanJobType = new Span();
			spanJobType.SetBinding(Span.TextProperty, new Binding("Intivewee"));
			fsJob.Spans.Add(spanJobType);
			Span spanLin = new Span { Text = " | " };
			fsJob.Spans.Add(spanLin);
			Span spanJob = new Span();
			spanJob.SetBinding(Span.TextProperty, new Binding("IntiveweeJob"));
			fsJob.Spans.Add(spanJob);
			leftDetail.FormattedText = fsJob;
			stackLayout.Children.Add(leftDetail);

			// The Frame wraps the badge label to give it a filled, slightly rounded background.
			Frame frameCruxType = new Frame()
			{
				Padding = new Thickness(2),
				CornerRadius = 2,
				HasShadow = false,
				BackgroundColor = new Color(1, 0.6235294, 0, 1)
			};

			NoFontPaddingLabel labelCrux = new NoFontPaddingLabel()
			{
				Padding = new Thickness(0),
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.Center,
				FontSize = 10
			};

			labelCrux.SetBinding(Label.TextProperty, new Binding("CruxTypeStr"));

			frameCruxType.Content = labelCrux;
			stackLayout.Children.Add(frameCruxType);
			grid.Children.Add(stackLayout);

			// The assembled grid becomes the cell's only view.
			viewCell.View = grid;
			return viewCell;
		});
	}
}

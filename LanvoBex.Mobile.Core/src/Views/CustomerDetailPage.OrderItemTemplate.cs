/*
 * Builds the row template for a customer's order list, where each row stacks a one-line user name,
 * a one-line order number and amount split by a gray separator, and a divider. Font size, gray
 * color and divider style come from FindResource, which checks the page's resources before the
 * application's.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
	public partial class CustomerDetailPage : BasePage
	{
		private DataTemplate CreateOrderItemTemplate()
		{
			// The factory runs once per row created, so each row gets its own controls, and
			// binding paths resolve against that row's item.
			return new DataTemplate(() =>
			{
				var layout = new StackLayout
				{
					Padding = new Thickness(24, 12, 12, 12),
					Orientation = StackOrientation.Vertical,
					Spacing = 0
				};

				var userNameLabel = new Label
				{
					Margin = new Thickness(0, 12, 0, 0),
					FontSize = (double)FindResource("TextSizeNormal"),
					LineBreakMode = LineBreakMode.TailTruncation,
					MaxLines = 1,
					TextColor = Color.Black
				};
				userNameLabel.SetBinding(Label.TextProperty, "OrderUserName");
				layout.Children.Add(userNameLabel);

				var orderNumberSpan = new Span();
				orderNumberSpan.SetBinding(Span.TextProperty, "OrderNumber");

				var separatorSpan = new Span
				{
					Text = " | ",
					TextColor = (Color)FindResource("TextColorGray")
				};

				var orderAmountSpan = new Span();
				orderAmountSpan.SetBinding(Span.TextProperty, "OrderAmountStr");

				var formattedText = new FormattedString();
				formattedText.Spans.Add(orderNumberSpan);
				formattedText.Spans.Add(separatorSpan);
				formattedText.Spans.Add(orderAmountSpan);

				var orderLabel = new Label
				{
					Margin = new Thickness(0, 10, 0, 12),
					FontSize = (double)FindResource("TextSizeNormal"),
					LineBreakMode = LineBreakMode.TailTruncation,
					MaxLines = 1,
					TextColor = Color.Black,
					FormattedText = formattedText
				};
				layout.Children.Add(orderLabel);

				var divider = new BoxView
				{
					Style = (Style)FindResource("StyleDivider")
				};
				layout.Children.Add(divider);

				return layout;
			});
		}

		private object FindResource(string key)
		{
			// Callers cast the result, so a value of the wrong type, such as a non-double
			// TextSizeNormal, throws at the cast.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			// A key missing from both dictionaries makes this indexer throw.
			return Application.Current.Resources[key];
		}
	}
}

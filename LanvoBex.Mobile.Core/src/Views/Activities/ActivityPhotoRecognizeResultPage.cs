/*
 * Builds the view for one photo result: a 100-unit image with rounded corners on the left and,
 * beside it, one label that lists captioned fields. Every value comes from a binding path, so the
 * view shows data only once a binding context with properties such as PhotoUrl and ShopName
 * reaches it.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    public partial class ActivityPhotoRecognizeResultPage : ContentPage{

		private static View CreatePhotoItemView() {
			// The fixed 100-unit first column matches the image size, and the star column gives
			// the label all the remaining width.
			Grid grid = new Grid {
				ColumnDefinitions = new ColumnDefinitionCollection {
					new ColumnDefinition { Width = new GridLength(100) },
					new ColumnDefinition { Width = GridLength.Star }
				},
				ColumnSpacing = 16.0
			};

			// AspectFill crops the photo to fill the whole 100 by 100 square instead of
			// letterboxing it.
			Image image = new Image {
				Aspect = Aspect.AspectFill,
				HeightRequest = 100.0,
				WidthRequest = 100.0,
				VerticalOptions = LayoutOptions.StartAndExpand
			};
			image.SetBinding(Image.SourceProperty, "PhotoUrl");

			// Zero padding and CornerRadius 4 let the frame clip the image to rounded corners
			// without adding a border gap.
			Frame frame = new Frame {
				Padding = new Thickness(0.0),
				CornerRadius = 4f,
				HasShadow = false,
				Content = image
			};
			grid.Children.Add(frame);

			// Caption spans and bound spans alternate within one label, and "\n" spans split it
			// into five lines. The user name and account share a line, separated by a space.
			FormattedString formattedString = new FormattedString();
			formattedString.Spans.Add(new Span { Text = "活动单号：" });
			formattedString.Spans.Add(CreateBoundSpan("ActivityNumber"));
			formattedString.Spans.Add(new Span { Text = "\n" });
			formattedString.Spans.Add(new Span { Text = "经销商：" });
			formattedString.Spans.Add(CreateBoundSpan("DistributorName"));
			formattedString.Spans.Add(new Span { Text = "\n" });
			formattedString.Spans.Add(new Span { Text = "门店名称：" });
			formattedString.Spans.Add(CreateBoundSpan("ShopName"));
			formattedString.Spans.Add(new Span { Text = "\n" });
			formattedString.Spans.Add(new Span { Text = "拍照人：" });
			formattedString.Spans.Add(CreateBoundSpan("UserName"));
			formattedString.Spans.Add(new Span { Text = " " });
			formattedString.Spans.Add(CreateBoundSpan("UserAccount"));
			formattedString.Spans.Add(new Span { Text = "\n" });
			formattedString.Spans.Add(new Span { Text = "拍照时间：" });
			formattedString.Spans.Add(CreateBoundSpan("CheckTime"));

			Label label = new Label {
				VerticalOptions = LayoutOptions.StartAndExpand,
				FormattedText = formattedString
			};
			// The frame was never given a column, so it stays in column 0. The label needs column
			// 1 explicitly.
			Grid.SetColumn(label, 1);
			grid.Children.Add(label);

			return grid;
		}

		/// <summary>
		/// Gives a span whose text follows the named property of whatever binding context reaches
		/// it.
		/// </summary>
		private static Span CreateBoundSpan(string path) {
			Span span = new Span();
			span.SetBinding(Span.TextProperty, path);
			return span;
		}

	}
}

/*
 * Builds the view tree for one visit entry in a list, as a vertical stack: a header line, the
 * visit description, an activity row with a thumbnail, and a divider. Every displayed value comes
 * from a binding, so nothing shows until the stack gets its binding context. Colours, converters
 * and styles are looked up by key through FindResource, which searches the elements in
 * parentValues before the application's resources. parentValues must therefore be assigned before
 * LoadDataTemplate is called.
 */
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Views.Base;
using System;
using System.Linq;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.KeyAccount.KaCondiment 
{
	public partial class KaCondimentDetailPage : BasePage 
	{
		private sealed partial class VisitInfoItemTemplate
		{
			/// <summary>
			/// Elements searched in order for resource keys; entries that are not VisualElement are
			/// skipped.
			/// </summary>
			internal object[] parentValues;

			/// <summary>
			/// Each call returns a new, independent stack, so every list item gets its own controls
			/// and bindings.
			/// </summary>
			internal object LoadDataTemplate() 
			{
				var stackLayout = new StackLayout
				{
					Orientation = StackOrientation.Vertical,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Padding = new Thickness (0, 10, 0, 0),
					Spacing = 0
				};

				var label = new Label ();
				label.FontSize = 12;
				label.TextColor = (Color)FindResource ("TextColor666Gray");
				// The header's visibility follows VisitDescribe, the same rule as the description
				// label below, so both appear or vanish together.
				label.SetBinding (VisualElement.IsVisibleProperty, new Binding
				{
					Converter = (IValueConverter)FindResource ("StringNotNullOrEmptyConverter"),
					Path = "VisitDescribe"
				});
				// Five spans are joined in order: name, divider, role, divider, crux text. Because
				// the dividers are bound to the item, the item controls the separators.
				var formattedText = new FormattedString ();
				var respondentNameSpan = new Span ();
				respondentNameSpan.SetBinding (Span.TextProperty, new Binding
				{
					Path = "RespondentName"
				});
				formattedText.Spans.Add (respondentNameSpan);
				var jobDividerSpan = new Span ();
				jobDividerSpan.SetBinding (Span.TextProperty, new Binding
				{
					Path = "JobDivider"
				});
				formattedText.Spans.Add (jobDividerSpan);
				var respondentRoleSpan = new Span ();
				respondentRoleSpan.SetBinding (Span.TextProperty, new Binding
				{
					Path = "RespondentRole"
				});
				formattedText.Spans.Add (respondentRoleSpan);
				var cruxDividerSpan = new Span ();
				cruxDividerSpan.SetBinding (Span.TextProperty, new Binding
				{
					Path = "CruxDivider"
				});
				formattedText.Spans.Add (cruxDividerSpan);
				var isCruxSpan = new Span ();
				isCruxSpan.SetBinding (Span.TextProperty, new Binding
				{
					Path = "IsCurxStr"
				});
				formattedText.Spans.Add (isCruxSpan);
				label.FormattedText = formattedText;
				stackLayout.Children.Add (label);

				var label1 = new Label ();
				label1.Margin = new Thickness (0, 10, 0, 0);
				label1.HorizontalOptions = LayoutOptions.FillAndExpand;
				// The description is cut to two lines and ends with an ellipsis when longer.
				label1.MaxLines = 2;
				label1.LineBreakMode = LineBreakMode.TailTruncation;
				label1.FontSize = 12;
				label1.TextColor = (Color)FindResource ("TextColorDrak");
				label1.SetBinding (Label.TextProperty, new Binding
				{
					Path = "VisitDescribe"
				});
				label1.SetBinding (VisualElement.IsVisibleProperty, new Binding
				{
					Converter = (IValueConverter)FindResource ("StringNotNullOrEmptyConverter"),
					Path = "VisitDescribe"
				});
				stackLayout.Children.Add (label1);

				var stackLayout1 = new StackLayout ();
				stackLayout1.HorizontalOptions = LayoutOptions.FillAndExpand;
				stackLayout1.Orientation = StackOrientation.Horizontal;
				stackLayout1.Spacing = 10;
				stackLayout1.Margin = new Thickness (0, 20, 0, 0);
				// The whole activity row, photo included, is hidden when ActivityDescribe is null
				// or empty.
				stackLayout1.SetBinding (VisualElement.IsVisibleProperty, new Binding
				{
					Converter = (IValueConverter)FindResource ("StringNotNullOrEmptyConverter"),
					Path = "ActivityDescribe"
				});

				var label2 = new Label ();
				label2.SetBinding (Label.TextProperty, new Binding
				{
					Path = "ActivityDescribe"
				});
				label2.FontSize = 12;
				label2.TextColor = (Color)FindResource ("TextColorDrak");
				label2.MaxLines = 2;
				label2.HorizontalOptions = LayoutOptions.FillAndExpand;
				label2.LineBreakMode = LineBreakMode.TailTruncation;
				stackLayout1.Children.Add (label2);

				var image = new CachedImage ();
				// Decoding at the 30x30 view size keeps the bitmap small.
				image.DownsampleToViewSize = true;
				image.LoadingPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter ().ConvertFromInvariantString ("IMAGE_PLACEHOLDER");
				image.WidthRequest = 30;
				image.HeightRequest = 30;
				image.HorizontalOptions = LayoutOptions.End;
				image.VerticalOptions = LayoutOptions.Center;
				image.Aspect = Aspect.AspectFill;
				// FirstPhoto goes through PhotoPathConverter, which receives the same placeholder
				// key as its parameter.
				image.SetBinding (CachedImage.SourceProperty, new Binding
				{
					Converter = (IValueConverter)FindResource ("PhotoPathConverter"),
					ConverterParameter = "IMAGE_PLACEHOLDER",
					Path = "FirstPhoto"
				});
				stackLayout1.Children.Add (image);
				stackLayout.Children.Add (stackLayout1);

				var boxView = new BoxView ();
				boxView.Margin = new Thickness (0, 10, 0, 0);
				// A divider line closes the entry, separating consecutive items.
				boxView.Style = (Style)FindResource ("StyleDivider");
				stackLayout.Children.Add (boxView);

				return stackLayout;
			}

			private object FindResource(string key)
			{
				// The first element whose own Resources contains the key wins, so the order of
				// parentValues sets the precedence.
				foreach (var parent in parentValues.OfType<VisualElement> ())
				{
					if (parent.Resources != null && parent.Resources.TryGetValue (key, out var value))
						return value;
				}
				// This is the fallback when no listed element defines the key.
				return Application.Current.Resources[key];
			}
		}
	}
}

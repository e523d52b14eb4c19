/*
 * Builds the visual tree for one sign record row in code: the employee name, then a row with the
 * sign-in and sign-out times joined by a tilde, a thin separator and a duration label, then a
 * divider. Texts are bound to properties of the row's binding context, font sizes go through
 * AutoZoom, and colors and converters come from FindResource.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Views.Base;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer {
	public partial class HighSeasCustomerDetailPage : ToolbarPage {
		private sealed partial class SignRecordTemplate {
			internal object LoadDataTemplate() {
				var root = new StackLayout {
					Orientation = StackOrientation.Vertical,
					Padding = new Thickness(24, 0)
				};

				var nameLabel = new Label {
					FontSize = AutoZoom("14"),
					TextColor = Color.Black,
					Margin = new Thickness(0, 20, 0, 0),
					MaxLines = 1,
					LineBreakMode = LineBreakMode.TailTruncation
				};
				nameLabel.SetBinding(Label.TextProperty, "EmpName");
				root.Children.Add(nameLabel);

				var timeRow = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					Margin = new Thickness(0, 10, 0, 0),
					Spacing = 8
				};

				var signInSpan = new Span();
				signInSpan.SetBinding(Span.TextProperty, "SignInTimeStr");
				var signOutSpan = new Span();
				signOutSpan.SetBinding(Span.TextProperty, "SignOutTimeStr");
				// Both times and the literal " ~ " are spans of one formatted string, so they
				// render in a single label.
				var periodText = new FormattedString();
				periodText.Spans.Add(signInSpan);
				periodText.Spans.Add(new Span { Text = " ~ " });
				periodText.Spans.Add(signOutSpan);

				var periodLabel = new Label {
					TextColor = Color.Black,
					FontSize = AutoZoom("14"),
					FormattedText = periodText
				};
				timeRow.Children.Add(periodLabel);

				var separator = new BoxView {
					WidthRequest = 1,
					HeightRequest = 10,
					BackgroundColor = (Color)FindResource("BorderColor")
				};
				// The separator and the duration label bind visibility to TimeSpanStr through the
				// same converter, so they show and hide together.
				separator.SetBinding(VisualElement.IsVisibleProperty, "TimeSpanStr",
					converter: (IValueConverter)FindResource("StringNotNullOrEmptyConverter"));
				timeRow.Children.Add(separator);

				var durationSpan = new Span();
				durationSpan.SetBinding(Span.TextProperty, "TimeSpanStr");
				var durationText = new FormattedString();
				durationText.Spans.Add(new Span { Text = "用时 " });
				durationText.Spans.Add(durationSpan);

				var durationLabel = new Label {
					TextColor = Color.Black,
					FontSize = AutoZoom("14"),
					FormattedText = durationText
				};
				durationLabel.SetBinding(VisualElement.IsVisibleProperty, "TimeSpanStr",
					converter: (IValueConverter)FindResource("StringNotNullOrEmptyConverter"));
				timeRow.Children.Add(durationLabel);

				root.Children.Add(timeRow);
				root.Children.Add(new DividerLayout { Margin = new Thickness(0, 20, 0, 0) });
				return root;
			}

			private static double AutoZoom(string value) {
				// ProvideValue is called with a null service provider and its result is cast to
				// double, so the extension must return a double for this input or the cast throws.
				return (double)((IMarkupExtension)new AutoZoomExtension { Value = value }).ProvideValue(null);
			}

			private object FindResource(string key) {
				// Entries of parentValues are searched in order and the first match wins; entries
				// that are not a VisualElement are skipped.
				if (parentValues != null) {
					foreach (var parent in parentValues) {
						if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
							return value;
					}
				}
				if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
					return appValue;
				// A missing key throws, so LoadDataTemplate fails instead of getting a null color
				// or converter.
				throw new KeyNotFoundException($"StaticResource not found for key {key}");
			}
		}
	}
}

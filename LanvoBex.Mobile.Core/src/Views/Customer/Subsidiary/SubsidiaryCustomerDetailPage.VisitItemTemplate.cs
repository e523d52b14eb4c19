/*
 * Builds, in code, the view for one visit row of a list, with each bound value read from the row's
 * binding context at runtime. LoadDataTemplate stacks three parts vertically: the employee name, a
 * horizontal row of sign-in and sign-out times plus an optional duration, and a divider.
 * ZoomedFontSize supplies every font size through AutoZoomExtension instead of a fixed number.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
#pragma warning disable AvoidPublicMembers // Consider removing the 'public' modifier, as the item is not used by any project.

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	[EventTrack("SubsidiaryCustomerDetailPage")]
    public partial class SubsidiaryCustomerDetailPage : Base.BasePage
    {
        private sealed partial class VisitItemTemplate
        {
            /// <summary>
            /// Returns a new view tree on each call, so rows never share controls. The bindings are
            /// string paths, so renaming a view-model property will not break the build; the value
            /// just stops showing.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var container = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Padding = new Thickness(24d, 0d),
                    Spacing = 0d
                };

                // A single line cut off at the end keeps long names from pushing the time row
                // down.
                var nameLabel = new Label
                {
                    FontSize = ZoomedFontSize("14"),
                    TextColor = Color.Black,
                    Margin = new Thickness(0d, 20d, 0d, 0d),
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                nameLabel.SetBinding(Label.TextProperty, "EmpName");
                container.Children.Add(nameLabel);

                var timeRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 8d
                };

                var signTimeLabel = new Label
                {
                    TextColor = Color.Black,
                    FontSize = ZoomedFontSize("14")
                };
                // Three spans in one label render as "in ~ out". If either time is empty, the
                // tilde is still shown.
                var signTimeText = new FormattedString();
                var signInSpan = new Span();
                signInSpan.SetBinding(Span.TextProperty, "SignInTimeStr");
                signTimeText.Spans.Add(signInSpan);
                signTimeText.Spans.Add(new Span { Text = " ~ " });
                var signOutSpan = new Span();
                signOutSpan.SetBinding(Span.TextProperty, "SignOutTimeStr");
                signTimeText.Spans.Add(signOutSpan);
                signTimeLabel.FormattedText = signTimeText;
                timeRow.Children.Add(signTimeLabel);

                // Looking up a key that is not in the application resources throws
                // KeyNotFoundException when the template is built.
                var separator = new BoxView
                {
                    WidthRequest = 1d,
                    HeightRequest = 10d,
                    BackgroundColor = (Color)Application.Current.Resources["BorderColor"]
                };
                // The separator and the duration label bind to the same path with the same
                // converter, so they appear and disappear together. An empty TimeSpanStr leaves
                // only the sign times in the row.
                separator.SetBinding(VisualElement.IsVisibleProperty, "TimeSpanStr",
                    converter: (IValueConverter)Application.Current.Resources["StringNotNullOrEmptyConverter"]);
                timeRow.Children.Add(separator);

                var durationLabel = new Label
                {
                    TextColor = Color.Black,
                    FontSize = ZoomedFontSize("14")
                };
                durationLabel.SetBinding(VisualElement.IsVisibleProperty, "TimeSpanStr",
                    converter: (IValueConverter)Application.Current.Resources["StringNotNullOrEmptyConverter"]);
                var durationText = new FormattedString();
                // The fixed prefix sits in its own span, so only the duration value is bound.
                durationText.Spans.Add(new Span { Text = "用时 " });
                var durationSpan = new Span();
                durationSpan.SetBinding(Span.TextProperty, "TimeSpanStr");
                durationText.Spans.Add(durationSpan);
                durationLabel.FormattedText = durationText;
                timeRow.Children.Add(durationLabel);

                container.Children.Add(timeRow);

                // The top margin matches the name label's, spacing the divider evenly between
                // rows.
                container.Children.Add(new Base.DividerLayout
                {
                    Margin = new Thickness(0d, 20d, 0d, 0d)
                });

                return container;
            }

            private static double ZoomedFontSize(string value)
            {
                // The boxed result is unboxed to double, so this throws InvalidCastException
                // unless the extension returns a double.
                return (double)((IMarkupExtension)new AutoZoomExtension { Value = value }).ProvideValue(null);
            }
        }
    }
}

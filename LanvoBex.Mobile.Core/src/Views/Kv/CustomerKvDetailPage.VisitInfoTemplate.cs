/*
 * Builds the view tree for one visit-information item in code: a vertical stack with a respondent
 * line, a visit description, a row of activity text plus a thumbnail, and a divider. Every element
 * binds to paths on the binding context it inherits, so the tree shows whatever item it is given.
 * Colours, converters and styles come from FindResource, which searches the elements in
 * parentValues before the application resources, so parentValues must be set before
 * LoadDataTemplate runs for those elements' resources to take effect.
 */
using Xamarin.Forms;
using FFImageLoading.Forms;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    public partial class CustomerKvDetailPage
    {
        private sealed partial class VisitInfoItemTemplate
        {
            /// <summary>
            /// Elements searched in array order for resource keys; entries that are not
            /// VisualElements, or that have no Resources, are skipped.
            /// </summary>
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0, 10, 0, 0),
                    Spacing = 0
                };

                var respondentLabel = new Label
                {
                    FontSize = 12,
                    TextColor = (Color)FindResource("TextColor666Gray")
                };
                // Visibility depends only on RespondentName, so the whole line is hidden when it
                // is empty, even if the role or other spans have text.
                respondentLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("RespondentName", converter: (IValueConverter)FindResource("StringNotNullOrEmptyConverter")));
                // Each span is bound on its own, so the line is built from five bound values; the
                // divider spans take their text from the bound item rather than literals.
                var formattedText = new FormattedString();
                formattedText.Spans.Add(CreateBoundSpan("RespondentName"));
                formattedText.Spans.Add(CreateBoundSpan("JobDivider"));
                formattedText.Spans.Add(CreateBoundSpan("RespondentRole"));
                formattedText.Spans.Add(CreateBoundSpan("CruxDivider"));
                formattedText.Spans.Add(CreateBoundSpan("IsCurxStr"));
                respondentLabel.FormattedText = formattedText;
                layout.Children.Add(respondentLabel);

                var visitLabel = new Label
                {
                    Margin = new Thickness(0, 10, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    MaxLines = 2,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontSize = 12,
                    TextColor = (Color)FindResource("TextColorDrak")
                };
                // Text and visibility both follow VisitDescribe, so an empty description removes
                // the label and its top margin from the layout.
                visitLabel.SetBinding(Label.TextProperty, "VisitDescribe");
                visitLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("VisitDescribe", converter: (IValueConverter)FindResource("StringNotNullOrEmptyConverter")));
                layout.Children.Add(visitLabel);

                var activityLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 10,
                    Margin = new Thickness(0, 20, 0, 0)
                };
                // Binding visibility on the row rather than the label hides the photo too whenever
                // ActivityDescribe is empty, even if FirstPhoto is set.
                activityLayout.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("ActivityDescribe", converter: (IValueConverter)FindResource("StringNotNullOrEmptyConverter")));

                var activityLabel = new Label
                {
                    FontSize = 12,
                    TextColor = (Color)FindResource("TextColorDrak"),
                    MaxLines = 2,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                activityLabel.SetBinding(Label.TextProperty, "ActivityDescribe");
                activityLayout.Children.Add(activityLabel);

                var photo = new CachedImage
                {
                    DownsampleToViewSize = true,
                    LoadingPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"),
                    WidthRequest = 30,
                    HeightRequest = 30,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    Aspect = Aspect.AspectFill
                };
                // The same key as the loading placeholder is passed as the converter parameter.
                photo.SetBinding(CachedImage.SourceProperty,
                    new Binding("FirstPhoto", converter: (IValueConverter)FindResource("PhotoPathConverter"), converterParameter: "IMAGE_PLACEHOLDER"));
                activityLayout.Children.Add(photo);

                layout.Children.Add(activityLayout);

                var divider = new BoxView
                {
                    Margin = new Thickness(0, 10, 0, 0),
                    Style = (Style)FindResource("StyleDivider")
                };
                layout.Children.Add(divider);

                return layout;
            }

            /// <summary>
            /// The path is resolved against the span's inherited binding context, so it names a
            /// property of the item.
            /// </summary>
            private static Span CreateBoundSpan(string path)
            {
                var span = new Span();
                span.SetBinding(Span.TextProperty, path);
                return span;
            }

            /// <summary>
            /// First match wins: if a key exists in the first parent element and in the
            /// application, the parent's value is returned. With parentValues null, only
            /// application resources are searched.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                            return value;
                    }
                }

                // The null-conditional guards against no current Application; falling through
                // returns null.
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;

                return null;
            }
        }
    }
}

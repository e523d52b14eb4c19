/*
 * Builds in code the item view for a customer's visit list. It stacks the visit name, a line
 * reading sign-in ~ sign-out | localized duration label and duration, and a divider. The bindings
 * resolve against each item's binding context, and sizes and colors come from resources looked up
 * on the page first, then on the application.
 */
using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    public partial class CustomerDetailPage
    {
        /// <summary>
        /// Each call creates a new view tree, so items never share controls or bindings.
        /// </summary>
        private object LoadDataTemplate()
        {
            // One line only, so a long name ends in an ellipsis and each row keeps the same
            // height.
            var visitNameLabel = new Label { Margin = new Thickness(0, 12, 0, 0), FontSize = GetStaticResource<double>("TextSizeNormal"), HorizontalOptions = LayoutOptions.FillAndExpand, LineBreakMode = LineBreakMode.TailTruncation, MaxLines = 1, TextColor = Color.Black };
            visitNameLabel.SetBinding(Label.TextProperty, "VisitName");

            // Separate spans let three bound values share one label and one line.
            var signInSpan = new Span();
            signInSpan.SetBinding(Span.TextProperty, "SignInTimeStr");
            var signOutSpan = new Span();
            signOutSpan.SetBinding(Span.TextProperty, "SignOutTimeStr");
            var durationSpan = new Span();
            durationSpan.SetBinding(Span.TextProperty, "VisitDuartionStr");

            // Spacing is zero, so the gaps come only from padding and the child margins.
            return new StackLayout
            {
                Padding = new Thickness(24, 12, 12, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                Children =
                {
                    visitNameLabel,
                    new Label
                    {
                        Margin = new Thickness(0, 10, 0, 12),
                        FontSize = GetStaticResource<double>("TextSizeNormal"),MaxLines = 1,TextColor = Color.Black,
                        FormattedText = new FormattedString
                        {
                            Spans =
                            {
                                signInSpan,new Span { Text= " ~ "},signOutSpan,new Span{Text = " | ", TextColor = GetStaticResource<Color>("TextColorGray")},
                                new Span { Text = (string)((IMarkupExtension)new LocalizationExtension { Text = "VisitDuartion" }).ProvideValue(null) },new Span{Text = " "},durationSpan
                            }
                        }
                    },
                    new BoxView {Style = GetStaticResource<Style>("StyleDivider")}
                }
            };
        }

        /// <summary>
        /// Page resources override application ones. A key missing from both makes the application
        /// indexer throw, and a value of the wrong type fails the cast.
        /// </summary>
        private T GetStaticResource<T>(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return (T)value;
            return (T)Application.Current.Resources[key];
        }
    }
}

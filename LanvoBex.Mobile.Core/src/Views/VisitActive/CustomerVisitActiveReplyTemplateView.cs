using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    /// <summary>
    /// A reply row: "author：text", or "author 回复 person：text" when it answers someone; a tap
    /// answers it through the page's OpenReplyToReplyCommand.
    /// </summary>
    public class CustomerVisitActiveReplyTemplateView : ViewCell
    {
        public CustomerVisitActiveReplyTemplateView()
        {
            var author = new Span { TextColor = (Color)Application.Current.Resources["PrimaryColor"] };
            author.SetBinding(Span.TextProperty, "ReplyName");
            var to = new Span { TextColor = (Color)Application.Current.Resources["PrimaryColor"] };
            to.SetBinding(Span.TextProperty, "ReplyToName", converter: new ReplyToConverter());
            var text = new Span();
            text.SetBinding(Span.TextProperty, "ReplyContent");
            var label = new NoFontPaddingLabel { FontSize = 14, FormattedText = new FormattedString { Spans = { author, to, new Span { Text = "：" }, text } } };
            var layout = new StackLayout { Padding = new Thickness(12, 0, 12, 10), BackgroundColor = (Color)Application.Current.Resources["BackgroundF8"], Children = { label } };
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, CustomerVisitActiveHeaderTemplateView.PageCommand("OpenReplyToReplyCommand"));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            layout.GestureRecognizers.Add(tap);
            View = layout;
        }

        /// <summary>" 回复 person" for a reply to someone, nothing otherwise.</summary>
        private class ReplyToConverter : IValueConverter
        {
            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return string.IsNullOrEmpty(value as string) ? string.Empty : " 回复 " + value;
            }

            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return Binding.DoNothing;
            }
        }
    }
}

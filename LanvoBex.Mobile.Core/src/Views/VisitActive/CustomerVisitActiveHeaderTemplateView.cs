using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Base;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    /// <summary>
    /// An activity row of a customer's visit and activity list: name, content, its photos (a tap
    /// opens them through the page's CheckPhotosCommand), date and a reply button.
    /// </summary>
    public class CustomerVisitActiveHeaderTemplateView : ViewCell
    {
        public CustomerVisitActiveHeaderTemplateView()
        {
            var name = new NoFontPaddingLabel { TextColor = Color.Black, FontAttributes = FontAttributes.Bold, FontSize = 14 };
            name.SetBinding(Label.TextProperty, "ActiveName");
            var content = new NoFontPaddingLabel { FontSize = 14 };
            content.SetBinding(Label.TextProperty, "ActiveContent");
            var photos = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 8 };
            photos.SetBinding(BindableLayout.ItemsSourceProperty, "Photos");
            BindableLayout.SetItemTemplate(photos, new DataTemplate(() =>
            {
                var image = new CachedImage { WidthRequest = 72, HeightRequest = 72, Aspect = Aspect.AspectFill, DownsampleToViewSize = true };
                image.SetBinding(CachedImage.SourceProperty, "PhotoPath");
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, PageCommand("CheckPhotosCommand"));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                image.GestureRecognizers.Add(tap);
                return image;
            }));
            View = CreateNote(name, content, photos, "ActiveDate");
        }

        /// <summary>A command of the page's view model (the list's binding context).</summary>
        internal static Binding PageCommand(string path)
        {
            return new Binding(path, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ListView)));
        }

        /// <summary>
        /// The note layout shared by visit and activity rows: name, content, optional photos, then
        /// the date and the reply button, which runs OpenReplyToVisitCommand with the row.
        /// </summary>
        internal static View CreateNote(View name, View content, View photos, string datePath)
        {
            var date = new NoFontPaddingLabel { FontSize = 14, TextColor = Color.Gray, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Center };
            date.SetBinding(Label.TextProperty, new Binding(datePath, stringFormat: "{0:yyyy/MM/dd}"));
            var reply = new Label { Text = "回复", FontSize = 12, TextColor = (Color)Application.Current.Resources["PrimaryColor"], VerticalOptions = LayoutOptions.Center };
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, PageCommand("OpenReplyToVisitCommand"));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            reply.GestureRecognizers.Add(tap);
            var footer = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { date, reply } };
            var layout = new StackLayout { Padding = new Thickness(12), Spacing = 12, BackgroundColor = (Color)Application.Current.Resources["BackgroundF8"] };
            layout.Children.Add(name);
            layout.Children.Add(content);
            if (photos != null)
            {
                layout.Children.Add(photos);
            }
            layout.Children.Add(footer);
            return layout;
        }
    }
}

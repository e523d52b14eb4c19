/*
 * Builds the row template for a list of visit entries in code. Each row shows a bold name, the
 * content text, a formatted date and a tappable reply button, all bound to properties of the row's
 * binding context. Colours and sizes come from GetStaticResource, which looks in this view's
 * resources first and then in the application's. Tapping reply runs a command taken from the
 * binding context of the element named "rootView", and passes the row's own item as the parameter.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerVisitActiveListView : Grid
    {
        /// <summary>
        /// Each call creates new controls, so every cell gets its own labels, frame and gesture
        /// recognizer.
        /// </summary>
        private ViewCell CreateVisitActiveItemCell()
        {
            var nameLabel = new NoFontPaddingLabel
            {
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = GetStaticResource<double>("TextSizeNormal")
            };
            nameLabel.SetBinding(Label.TextProperty, "VisitName");

            var contentLabel = new NoFontPaddingLabel
            {
                TextColor = GetStaticResource<Color>("TextColorDrak"),
                FontSize = GetStaticResource<double>("TextSizeNormal")
            };
            contentLabel.SetBinding(Label.TextProperty, "VisitContent");

            var dateLabel = new NoFontPaddingLabel
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                TextColor = GetStaticResource<Color>("TextColorGray"),
                FontSize = GetStaticResource<double>("TextSizeNormal")
            };
            // The date goes through the DateConverter resource, which receives the pattern
            // "yyyy/MM/dd" as its converter parameter.
            dateLabel.SetBinding(Label.TextProperty, new Binding("VisitDate",
                converter: GetStaticResource<IValueConverter>("DateConverter"),
                converterParameter: "yyyy/MM/dd"));

            var replyTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            // The row's binding context is the item, so the command is read from rootView's
            // binding context instead. FindByName runs when the cell is built, so the named
            // element must already be in this view's name scope.
            replyTap.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.ReplyVisitActiveCommand", source: FindByName("rootView")));
            // Binding to "." passes the whole row item, so the command knows which entry was
            // tapped.
            replyTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

            var replyLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 5,
                Margin = new Thickness(6, 0)
            };
            replyLayout.Children.Add(new Image
            {
                Source = "REPLY_ICON",
                VerticalOptions = LayoutOptions.CenterAndExpand
            });
            replyLayout.Children.Add(new Label
            {
                Text = (string)((IMarkupExtension)new LocalizationExtension { Text = "Reply" }).ProvideValue(null),
                TextColor = GetStaticResource<Color>("PrimaryColor"),
                FontSize = 12,
                VerticalOptions = LayoutOptions.CenterAndExpand
            });

            var replyFrame = new Frame
            {
                BackgroundColor = Color.White,
                HeightRequest = 24,
                CornerRadius = 2,
                HorizontalOptions = LayoutOptions.End,
                Padding = new Thickness(0),
                HasShadow = false,
                Content = replyLayout
            };
            // The tap is attached to the frame, so both the icon and the text respond to it.
            replyFrame.GestureRecognizers.Add(replyTap);

            var footerLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            footerLayout.Children.Add(dateLabel);
            // The date label fills and expands, which pushes the end-aligned reply frame to the
            // right edge.
            footerLayout.Children.Add(replyFrame);

            var itemLayout = new StackLayout
            {
                BackgroundColor = GetStaticResource<Color>("BackgroundF8"),
                Margin = new Thickness(0, 12, 0, 0),
                Padding = new Thickness(12, 12),
                Spacing = 12,
                Orientation = StackOrientation.Vertical
            };
            itemLayout.Children.Add(nameLabel);
            itemLayout.Children.Add(contentLabel);
            itemLayout.Children.Add(footerLayout);
            itemLayout.Children.Add(new DividerLayout());

            return new ViewCell { View = itemLayout };
        }

        /// <summary>
        /// A key missing from both dictionaries makes the application indexer throw. A stored value
        /// of the wrong type makes the cast throw, so "TextSizeNormal" must be stored as a double.
        /// </summary>
        private T GetStaticResource<T>(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (T)value;
            return (T)Application.Current.Resources[key];
        }
    }
    

}

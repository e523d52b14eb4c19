/*
 * Builds in code the list cell for one visit activity: a padded card with a bold name, body text,
 * a four-column photo strip, a footer with the formatted date and a reply button, and a divider.
 * Each label and the photo grid bind to properties of the row item (ActiveName, ActiveContent,
 * Photos, ActiveDate). The reply tap reaches past the row into rootView's binding context for its
 * command and passes the row item along. Colors, sizes and the date converter come from
 * FindStaticResource.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    public partial class CustomerVisitActiveListView : Grid
    {
        /// <summary>
        /// Each call builds a fresh tree of views, so no view instance is shared between cells;
        /// only the looked-up resources are common to all of them.
        /// </summary>
        private ViewCell CreateVisitActiveCell()
        {
            var content = new StackLayout
            {
                BackgroundColor = (Color)FindStaticResource("BackgroundF8"),
                Margin = new Thickness(0, 12, 0, 0),
                Padding = new Thickness(12, 12),
                Spacing = 12,
                Orientation = StackOrientation.Vertical
            };

            var nameLabel = new NoFontPaddingLabel
            {
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = (double)FindStaticResource("TextSizeNormal")
            };
            nameLabel.SetBinding(Label.TextProperty, "ActiveName");
            content.Children.Add(nameLabel);

            var contentLabel = new NoFontPaddingLabel
            {
                TextColor = (Color)FindStaticResource("TextColorDrak"),
                FontSize = (double)FindStaticResource("TextSizeNormal")
            };
            contentLabel.SetBinding(Label.TextProperty, "ActiveContent");
            content.Children.Add(contentLabel);

            var photoGrid = new AutoFillGrid
            {
                ColumnSpacing = 8
            };
            // Four equal star columns and one star row give the strip its shape; each item from
            // Photos is turned into a view by LoadActivePhotoTemplate.
            photoGrid.SetBinding(BindableLayout.ItemsSourceProperty, "Photos");
            photoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            photoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            photoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            photoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            photoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            BindableLayout.SetItemTemplate(photoGrid, new DataTemplate(LoadActivePhotoTemplate));
            content.Children.Add(photoGrid);

            var footer = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var dateLabel = new NoFontPaddingLabel
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                TextColor = (Color)FindStaticResource("TextColorGray"),
                FontSize = (double)FindStaticResource("TextSizeNormal")
            };
            // The "yyyy/MM/dd" string reaches the DateConverter resource as its parameter rather
            // than being applied here.
            dateLabel.SetBinding(Label.TextProperty, new Binding("ActiveDate",
                converter: (IValueConverter)FindStaticResource("DateConverter"),
                converterParameter: "yyyy/MM/dd"));
            footer.Children.Add(dateLabel);

            // A borderless, shadowless Frame with zero padding serves as the button, and the tap
            // recognizer added below makes it respond to touch.
            var replyButton = new Frame
            {
                BackgroundColor = Color.White,
                HeightRequest = 24,
                CornerRadius = 2,
                HorizontalOptions = LayoutOptions.End,
                Padding = new Thickness(0),
                HasShadow = false
            };

            var replyTap = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            // The cell's own binding context is the row item, so the command is bound through
            // rootView's binding context instead, while "." sends the row item itself as the
            // parameter so the command knows which activity to reply to.
            replyTap.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.ReplyVisitActiveCommand", source: rootView));
            replyTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            replyButton.GestureRecognizers.Add(replyTap);

            var replyContent = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 5,
                Margin = new Thickness(6, 0)
            };

            var replyIcon = new Image
            {
                Source = "REPLY_ICON",
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            replyContent.Children.Add(replyIcon);

            // The localization extension is called directly with a null service provider, so the
            // text is fixed when the cell is built and does not follow a later language change.
            var replyLabel = new Label
            {
                Text = (string)((IMarkupExtension)new LocalizationExtension { Text = "Reply" }).ProvideValue(null),
                TextColor = (Color)FindStaticResource("PrimaryColor"),
                FontSize = 12,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            replyContent.Children.Add(replyLabel);

            replyButton.Content = replyContent;
            footer.Children.Add(replyButton);
            content.Children.Add(footer);
            // Added last so each card ends with a separator below its footer.
            content.Children.Add(new DividerLayout());

            return new ViewCell { View = content };
        }

        /// <summary>
        /// Looks in this view's own Resources first, then in Application.Current.Resources; a key
        /// missing from both makes the application indexer throw, and callers' casts throw if the
        /// resource has another type.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}

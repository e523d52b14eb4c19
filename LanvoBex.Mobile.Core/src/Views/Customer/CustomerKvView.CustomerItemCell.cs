/*
 * Builds, entirely in code, the list cell that shows one customer: a photo with a reply badge,
 * then name, cooperation state and type, main contact, address and last visit, plus a call button
 * and a next-visit badge. Data-driven values bind by property name to the cell's BindingContext,
 * the customer item, except the badge image and the call command, which bind through rootView to
 * the view's own BindingContext. Colours, sizes, styles and converters are fetched by key through
 * FindResource, so each key must exist in this view's or the application's resources before the
 * cell is built. CreateNextVisitTrigger supplies the NextVisitType triggers that recolour and
 * relabel the next-visit badge.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Stores;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public partial class CustomerKvView : ContentView
    {

        /// <summary>
        /// Resolves a resource key with a fallback, so keys defined on this view override
        /// application-wide keys of the same name.
        /// </summary>
        private object FindResource(string key)
        {
            // Resources can be null when the view defines no dictionary, so it is checked before
            // lookup.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // The application dictionary's indexer throws when the key is missing there too, and
            // callers cast the result directly, so a wrong key or a value of the wrong type fails
            // while the cell is being built.
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Each call returns a fresh cell with its own controls and triggers, so no control is
        /// shared between rows.
        /// </summary>
        private ViewCell CreateCustomerItemCell()
        {
            // The 0.5 bottom margin stops the white background just short of the cell's bottom,
            // leaving a thin strip between rows.
            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(16, 20),
                RowSpacing = 0,
                BackgroundColor = Color.White,
                ColumnSpacing = 12,
                Margin = new Thickness(0, 0, 0, 0.5)
            };
            // Column 0 holds the photo and badge at a fixed 61, column 1 takes the remaining width
            // for the text, and column 2 sizes to the call button.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(61) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // Row 0 matches the photo column at 61, and the info stack spans rows 0 and 1, so its
            // extra lines push row 1 taller. Row 2 holds only the next-visit badge.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(61) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Customer photo
            var photo = new FFImageLoading.Forms.CachedImage
            {
                HeightRequest = 56,
                WidthRequest = 56,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.End,
                Aspect = Aspect.AspectFill,
                LoadingPlaceholder = ImageSource.FromFile("IMAGE_PLACEHOLDER"),
                DownsampleToViewSize = true
            };
            // The 56-unit photo sits at the bottom of the 61-unit cell, which leaves room above it
            // for the badge that shares this cell.
            Grid.SetColumn(photo, 0);
            Grid.SetRow(photo, 0);
            // The converter also receives the placeholder file name as its parameter, the same
            // file used while loading. DownsampleToViewSize decodes the image at the 56-unit size
            // instead of full resolution.
            photo.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty,
                new Binding("FullPhotoPath", converter: (IValueConverter)FindResource("PhotoPathConverter"), converterParameter: "IMAGE_PLACEHOLDER"));
            grid.Children.Add(photo);

            // Reply badge
            var badge = new Image
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = 12,
                WidthRequest = 12,
                Aspect = Aspect.Fill
            };
            // The badge shares the photo's grid cell and is aligned top-right, so it draws over
            // the photo's upper corner because it is added later.
            Grid.SetColumn(badge, 0);
            Grid.SetRow(badge, 0);
            // The image comes from the parent view model through rootView, while visibility comes
            // from each item's IsShowReply.
            badge.SetBinding(Image.SourceProperty, new Binding("BindingContext.BageImageSource", source: rootView));
            badge.SetBinding(VisualElement.IsVisibleProperty, "IsShowReply");
            grid.Children.Add(badge);

            var infoStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Spacing = 0,
                Margin = new Thickness(12, 0, 0, 0)
            };
            // The text column starts in row 0 and spans two rows, so long content grows rows 0 and
            // 1 instead of overlapping the next-visit badge in row 2.
            Grid.SetColumn(infoStack, 1);
            Grid.SetRow(infoStack, 0);
            Grid.SetRowSpan(infoStack, 2);

            var nameLabel = new NoFontPaddingLabel
            {
                FontSize = (double)FindResource("TextSizeTitle"),
                TextColor = (Color)FindResource("TextColorDrak"),
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            nameLabel.SetBinding(Label.TextProperty, "ShowCustomerName");
            infoStack.Children.Add(nameLabel);

            // Cooperation state and customer type
            var stateStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 8, 0, 0),
                VerticalOptions = LayoutOptions.Start
            };

            var stateFrame = new Frame
            {
                CornerRadius = 2,
                Padding = new Thickness(4, 2),
                HasShadow = false,
                BackgroundColor = (Color)FindResource("CooperatedColor")
            };
            // The frame's background is set directly and also by the IsConsociation triggers. When
            // neither trigger matches, the frame keeps the direct value.
            var cooperatedTrigger = new DataTrigger(typeof(Frame))
            {
                Binding = new Binding("IsConsociation"),
                Value = "True"
            };
            cooperatedTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("CooperatedColor") });
            stateFrame.Triggers.Add(cooperatedTrigger);
            var unCooperatedTrigger = new DataTrigger(typeof(Frame))
            {
                Binding = new Binding("IsConsociation"),
                Value = "False"
            };
            unCooperatedTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("UnCooperatColor") });
            stateFrame.Triggers.Add(unCooperatedTrigger);

            var stateLabel = new Label
            {
                TextColor = Color.White,
                FontSize = 10
            };
            // The pill's text and colour both follow IsConsociation, the text through the keyed
            // converter.
            stateLabel.SetBinding(Label.TextProperty,
                new Binding("IsConsociation", converter: (IValueConverter)FindResource("CooperationStateToStringConverter")));
            stateFrame.Content = stateLabel;
            stateStack.Children.Add(stateFrame);

            var typeLabel = new NoFontPaddingLabel
            {
                FontSize = 12,
                TextColor = (Color)FindResource("TextColor666Gray"),
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.Center
            };
            // Visibility and text both bind to CustTypeName, with visibility routed through the
            // keyed converter.
            typeLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("CustTypeName", converter: (IValueConverter)FindResource("StringNotNullOrEmptyConverter")));
            typeLabel.SetBinding(Label.TextProperty, "CustTypeName");
            stateStack.Children.Add(typeLabel);
            infoStack.Children.Add(stateStack);

            // Main contact
            var contactStack = new StackLayout
            {
                Margin = new Thickness(0, 8, 0, 0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0)
            };
            contactStack.Children.Add(new Image
            {
                Source = ImageSource.FromFile("ICON_CUST_CONTACT"),
                HeightRequest = 12,
                Aspect = Aspect.AspectFit
            });
            var contactLabel = new NoFontPaddingLabel
            {
                Margin = new Thickness(6, 0, 0, 0),
                FontSize = 12,
                TextColor = (Color)FindResource("TextColor666Gray")
            };
            // The name, a literal space and the phone are separate spans, so each updates on its
            // own and the label still wraps them as one line of text.
            var contactText = new FormattedString();
            var mainNameSpan = new Span();
            mainNameSpan.SetBinding(Span.TextProperty, "ShowMainName");
            contactText.Spans.Add(mainNameSpan);
            contactText.Spans.Add(new Span { Text = " " });
            var mainPhoneSpan = new Span();
            mainPhoneSpan.SetBinding(Span.TextProperty, "ShowMainPhone");
            contactText.Spans.Add(mainPhoneSpan);
            contactLabel.FormattedText = contactText;
            contactStack.Children.Add(contactLabel);
            infoStack.Children.Add(contactStack);

            // Address
            var addressStack = new StackLayout
            {
                Margin = new Thickness(0, 8, 0, 0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            addressStack.Children.Add(new Image
            {
                Source = ImageSource.FromFile("ICON_CUST_LOCATION"),
                HeightRequest = 12,
                Aspect = Aspect.AspectFit
            });
            // The address is cut to one line with a trailing ellipsis, so a long address never
            // makes the row taller.
            var addressLabel = new NoFontPaddingLabel
            {
                Margin = new Thickness(6, 0, 0, 0),
                FontSize = 12,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = (Color)FindResource("TextColor666Gray"),
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            addressLabel.SetBinding(Label.TextProperty, "CustAddress");
            addressStack.Children.Add(addressLabel);
            infoStack.Children.Add(addressStack);

            // Last visit
            var visitStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 4,
                Margin = new Thickness(0, 8, 0, 0)
            };
            // HasVisit drives the stack, the flag and the label separately. Any one of them false
            // hides that part.
            visitStack.SetBinding(VisualElement.IsVisibleProperty, "HasVisit");
            var visitFlag = new Image
            {
                Source = ImageSource.FromFile("ICON_VISIT_FLAG"),
                WidthRequest = 14,
                HeightRequest = 14,
                Aspect = Aspect.AspectFit
            };
            visitFlag.SetBinding(VisualElement.IsVisibleProperty, "HasVisit");
            visitStack.Children.Add(visitFlag);
            var visitLabel = new Label
            {
                TextColor = (Color)FindResource("TextColorDrak"),
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            visitLabel.SetBinding(VisualElement.IsVisibleProperty, "HasVisit");
            var visitText = new FormattedString();
            var visitTimeSpan = new Span();
            // The keyed DateTimeConverter formats VisitTime as year/month/day, and a fixed span is
            // appended after the date.
            visitTimeSpan.SetBinding(Span.TextProperty,
                new Binding("VisitTime", converter: (IValueConverter)FindResource("DateTimeConverter"), converterParameter: "yyyy/MM/dd"));
            visitText.Spans.Add(visitTimeSpan);
            visitText.Spans.Add(new Span { Text = " 拜访" });
            visitLabel.FormattedText = visitText;
            visitStack.Children.Add(visitLabel);
            infoStack.Children.Add(visitStack);
            grid.Children.Add(infoStack);

            // Call button
            var callImage = new Image
            {
                HeightRequest = 32,
                WidthRequest = 32,
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Start,
                Source = ImageSource.FromFile("ICON_CALL")
            };
            // The call button spans rows downward from row 0 in the auto-width column, so its
            // width sets the width of column 2.
            Grid.SetColumn(callImage, 2);
            Grid.SetRowSpan(callImage, 4);
            // The button shows only when the keyed converter reports that the item's Contactor
            // collection has entries.
            callImage.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Contactor", converter: (IValueConverter)FindResource("ICollectionIsNotNullOrEmptyConverter")));
            var callTap = new TapGestureRecognizer();
            // The command comes from the parent view model through rootView, because the cell's
            // own context is the customer item. The item's Contactor collection is passed as the
            // command parameter.
            callTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.CallTelephoneCommand", source: rootView));
            callTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "Contactor");
            callImage.GestureRecognizers.Add(callTap);
            grid.Children.Add(callImage);

            // The label starts hidden, and nothing in this method makes it visible or binds its
            // text.
            var distanceLabel = new Label
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.End,
                TextColor = (Color)FindResource("TextColor666Gray"),
                MaxLines = 1,
                FontSize = 12,
                Text = "18km",
                IsVisible = false
            };
            Grid.SetColumn(distanceLabel, 2);
            Grid.SetRow(distanceLabel, 1);
            grid.Children.Add(distanceLabel);

            // Next visit badge
            var nextVisitFrame = new Frame
            {
                HasShadow = false,
                CornerRadius = 2,
                BackgroundColor = Color.White,
                Padding = new Thickness(0),
                HeightRequest = 16,
                Margin = new Thickness(12, 5, 0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = 60
            };
            // Row 2 of the text column holds the badge, and its 12 left margin lines it up with
            // the info stack's 12 margin.
            Grid.SetColumn(nextVisitFrame, 1);
            Grid.SetRow(nextVisitFrame, 2);
            nextVisitFrame.SetBinding(VisualElement.IsVisibleProperty, "ShowNextVisitTime");
            // The three triggers give the border a colour for NextVisitType "1", "2" or "3". Any
            // other value leaves the default border.
            nextVisitFrame.Triggers.Add(CreateNextVisitTrigger(typeof(Frame), "1", Frame.BorderColorProperty, Color.FromHex("#FFDADD")));
            nextVisitFrame.Triggers.Add(CreateNextVisitTrigger(typeof(Frame), "2", Frame.BorderColorProperty, Color.FromHex("#B7D8FD")));
            nextVisitFrame.Triggers.Add(CreateNextVisitTrigger(typeof(Frame), "3", Frame.BorderColorProperty, Color.FromHex("#CBEEB2")));

            var nextVisitGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0),
                ColumnSpacing = 0
            };
            // Two equal star columns split the badge into a day half and a word half.
            nextVisitGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            nextVisitGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // The box has no column set, so it fills column 0 behind the day label and tints only
            // the day half. It is added before the label so the label draws on top.
            var dayBox = new BoxView();
            dayBox.Triggers.Add(CreateNextVisitTrigger(typeof(BoxView), "1", VisualElement.BackgroundColorProperty, Color.FromHex("#FFEEEF")));
            dayBox.Triggers.Add(CreateNextVisitTrigger(typeof(BoxView), "2", VisualElement.BackgroundColorProperty, Color.FromHex("#E2F0F1")));
            dayBox.Triggers.Add(CreateNextVisitTrigger(typeof(BoxView), "3", VisualElement.BackgroundColorProperty, Color.FromHex("#DAF6C7")));
            nextVisitGrid.Children.Add(dayBox);

            var dayLabel = new Label
            {
                Margin = new Thickness(3, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Style = (Style)FindResource("CustomerInfoLabelStyle"),
                FontSize = 10
            };
            // The label has no text of its own, so it stays empty unless NextVisitType is "1", "2"
            // or "3". For example, "2" applies tomorrowTrigger, which sets both its colour and its
            // text.
            Grid.SetColumn(dayLabel, 0);
            // The helper's trigger gets an extra Setter here, so a single match changes both
            // colour and text.
            var todayTrigger = CreateNextVisitTrigger(typeof(Label), "1", Label.TextColorProperty, Color.FromHex("#E90019"));
            todayTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "今天" });
            dayLabel.Triggers.Add(todayTrigger);
            var tomorrowTrigger = CreateNextVisitTrigger(typeof(Label), "2", Label.TextColorProperty, Color.FromHex("#008DF9"));
            tomorrowTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "明天" });
            dayLabel.Triggers.Add(tomorrowTrigger);
            var dayAfterTrigger = CreateNextVisitTrigger(typeof(Label), "3", Label.TextColorProperty, Color.FromHex("#38B000"));
            dayAfterTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "后天" });
            dayLabel.Triggers.Add(dayAfterTrigger);
            nextVisitGrid.Children.Add(dayLabel);

            // This label starts with the same colour as value "1" and is recoloured by the
            // triggers for values "2" and "3". Any other value keeps this starting colour.
            var visitWordLabel = new Label
            {
                Margin = new Thickness(3, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Style = (Style)FindResource("CustomerInfoLabelStyle"),
                FontSize = 10,
                TextColor = Color.FromHex("#E90019"),
                Text = "拜访"
            };
            Grid.SetColumn(visitWordLabel, 1);
            visitWordLabel.Triggers.Add(CreateNextVisitTrigger(typeof(Label), "1", Label.TextColorProperty, Color.FromHex("#E90019")));
            visitWordLabel.Triggers.Add(CreateNextVisitTrigger(typeof(Label), "2", Label.TextColorProperty, Color.FromHex("#008DF9")));
            visitWordLabel.Triggers.Add(CreateNextVisitTrigger(typeof(Label), "3", Label.TextColorProperty, Color.FromHex("#38B000")));
            nextVisitGrid.Children.Add(visitWordLabel);

            nextVisitFrame.Content = nextVisitGrid;
            grid.Children.Add(nextVisitFrame);

            // The grid becomes the view of a new cell.
            return new ViewCell { View = grid };
        }

        /// <summary>
        /// Builds a trigger that fires while the item's NextVisitType equals visitType and, while
        /// it applies, sets property to color on an element of targetType. For example, visitType
        /// "3" with Frame.BorderColorProperty turns the badge border green-tinted only while
        /// NextVisitType is "3".
        /// </summary>
        private static DataTrigger CreateNextVisitTrigger(Type targetType, string visitType, BindableProperty property, Color color)
        {
            // visitType is a string and is compared with the bound NextVisitType value, which is
            // why the callers pass "1", "2" and "3" as strings.
            var trigger = new DataTrigger(targetType)
            {
                Binding = new Binding("NextVisitType"),
                Value = visitType
            };
            // The setter holds only the colour. Callers that also need text add their own setter
            // to the returned trigger.
            trigger.Setters.Add(new Setter { Property = property, Value = color });
            return trigger;
        }
    }
}

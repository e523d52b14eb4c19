/*
 * Builds in code the list cell for one customer. The cell has a fixed 56-unit photo column and an
 * info column, and each view is bound to a property of the row's binding context: Name, Photo,
 * IsChecked, SourceTypeName, CustomerTypeName, AddressName and Distance. LoadDataTemplate creates
 * and returns the whole tree. It takes converters and colors from FindResource and the navigation
 * command's source from FindByName. Both helpers walk the parentValues sequence in order, so it
 * must hold the containing elements before LoadDataTemplate runs.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    public partial class CpCustomerListView : ContentView
    {
        private sealed partial class CustomerItemTemplate
        {
            /// <summary>
            /// Each call builds a new cell with its own views, so rows share no view instances.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();
                // Gives each cell a separate, empty name scope, so names registered inside one row
                // cannot collide with those of another row.
                NameScope.SetNameScope(cell, new NameScope());

                // Column 0 is fixed at 56 to match the 56x56 photo, and the star column takes the
                // rest. The single Auto row takes the height of the taller of the photo and the
                // info block.
                var rootGrid = new Grid
                {
                    ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("56, *"),
                    RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto"),
                    Padding = new Thickness(16.0, 20.0),
                    ColumnSpacing = 12.0,
                    RowSpacing = 0.0
                };

                // Corner radius 2 with clipping rounds the photo's corners, and zero padding keeps
                // the frame at exactly 56x56.
                var photoFrame = new Frame
                {
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Start,
                    CornerRadius = 2f,
                    IsClippedToBounds = true,
                    HasShadow = false,
                    BackgroundColor = Color.Transparent,
                    Padding = new Thickness(0.0)
                };

                // With no rows or columns defined, the photo and the verified badge share one cell
                // and overlap. VerticalOptions.End pins the 16-high badge to the photo's bottom
                // edge.
                var photoGrid = new Grid();

                var photo = new FFImageLoading.Forms.CachedImage
                {
                    ErrorPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"),
                    LoadingPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"),
                    WidthRequest = 56.0,
                    HeightRequest = 56.0,
                    VerticalOptions = LayoutOptions.Start,
                    Aspect = Aspect.AspectFill
                };
                // The Photo value passes through PhotoPathConverter with the placeholder key as
                // its parameter. The converter is looked up once, while the cell is built.
                photo.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty,
                    new Binding("Photo", converter: (IValueConverter)FindResource("PhotoPathConverter"), converterParameter: "IMAGE_PLACEHOLDER"));
                photoGrid.Children.Add(photo);

                var verifiedImage = new Image
                {
                    VerticalOptions = LayoutOptions.End,
                    WidthRequest = 56.0,
                    HeightRequest = 16.0,
                    Source = ImageSource.FromFile("ICON_SHOP_VERIFIED"),
                    Aspect = Aspect.AspectFill
                };
                // The badge is shown only when ValueEqualsConverter matches IsChecked against the
                // string parameter "True".
                verifiedImage.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("IsChecked", converter: (IValueConverter)FindResource("ValueEqualsConverter"), converterParameter: "True"));
                photoGrid.Children.Add(verifiedImage);

                photoFrame.Content = photoGrid;
                rootGrid.Children.Add(photoFrame);

                var infoGrid = new Grid
                {
                    ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*, Auto"),
                    RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,Auto,Auto"),
                    ColumnSpacing = 12.0,
                    RowSpacing = 10.0
                };
                // Places the info block in column 1, beside the photo.
                Grid.SetColumn(infoGrid, 1);
                Grid.SetRow(infoGrid, 0);

                // FindResource returns null when the key exists nowhere, and unboxing null to
                // Color throws. So TextColorDrak, like the other color keys, must be defined.
                var nameLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    TextColor = (Color)FindResource("TextColorDrak"),
                    FontSize = 18.0
                };
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                infoGrid.Children.Add(nameLabel);

                var typeLabel = new Label
                {
                    FontSize = 12.0
                };
                // Row 1, column 0: the type line sits under the name, and column 1 is left for the
                // navigation icon.
                Grid.SetRow(typeLabel, 1);

                var sourceTypeSpan = new Span
                {
                    TextColor = Color.Red
                };
                sourceTypeSpan.SetBinding(Span.TextProperty, new Binding("SourceTypeName"));

                var separatorSpan = new Span
                {
                    Text = " | ",
                    TextColor = Color.FromHex("#EEEEEE")
                };

                var customerTypeSpan = new Span();
                customerTypeSpan.SetBinding(Span.TextProperty, new Binding("CustomerTypeName"));

                // One label shows three runs: the source type in red, a light-gray " | "
                // separator, then the customer type.
                var formattedText = new FormattedString();
                formattedText.Spans.Add(sourceTypeSpan);
                formattedText.Spans.Add(separatorSpan);
                formattedText.Spans.Add(customerTypeSpan);
                typeLabel.FormattedText = formattedText;
                infoGrid.Children.Add(typeLabel);

                var naviImage = new Image
                {
                    WidthRequest = 32.0,
                    HeightRequest = 32.0,
                    Source = ImageSource.FromFile("ICON_NAVI"),
                    VerticalOptions = LayoutOptions.Center,
                    Aspect = Aspect.Fill
                };
                Grid.SetColumn(naviImage, 1);
                // Spanning rows 0 and 1 centers the icon vertically across the name and type
                // lines.
                Grid.SetRowSpan(naviImage, 2);

                var naviTap = new TapGestureRecognizer();
                // The command comes from the element registered as "pageRef", so it resolves
                // against that element's binding context rather than the row's. Binding the
                // parameter to "." passes the row's own item to NaviCommand.
                naviTap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.MisControlViewModel.NaviCommand", source: FindByName("pageRef")));
                naviTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                naviImage.GestureRecognizers.Add(naviTap);
                infoGrid.Children.Add(naviImage);

                var addressGrid = new Grid
                {
                    ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*,Auto"),
                    ColumnSpacing = 4.0
                };
                // Row 2, spanning both columns, gives the address line the full info width below
                // the icon.
                Grid.SetRow(addressGrid, 2);
                Grid.SetColumnSpan(addressGrid, 2);

                var locationImage = new Image
                {
                    Source = ImageSource.FromFile("ICON_CUST_LOCATION"),
                    WidthRequest = 12.0,
                    HeightRequest = 12.0,
                    Aspect = Aspect.AspectFill,
                    VerticalOptions = LayoutOptions.Center
                };
                addressGrid.Children.Add(locationImage);

                // A single line with tail truncation in the star column keeps a long address from
                // pushing the distance out of view. The 8-unit right margin separates the two.
                var addressLabel = new Label
                {
                    FontSize = 12.0,
                    TextColor = (Color)FindResource("TextColor666Gray"),
                    VerticalOptions = LayoutOptions.Center,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(0.0, 0.0, 8.0, 0.0)
                };
                addressLabel.SetBinding(Label.TextProperty, new Binding("AddressName"));
                Grid.SetColumn(addressLabel, 1);
                addressGrid.Children.Add(addressLabel);

                var distanceLabel = new Label
                {
                    FontSize = 12.0,
                    Margin = new Thickness(4.0, 0.0, 0.0, 0.0),
                    TextColor = (Color)FindResource("TextColor666Gray"),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                Grid.SetColumn(distanceLabel, 2);
                // The Distance value is shown in text formatted by DistanceConverter, in the Auto
                // column at the right.
                distanceLabel.SetBinding(Label.TextProperty,
                    new Binding("Distance", converter: (IValueConverter)FindResource("DistanceConverter")));
                addressGrid.Children.Add(distanceLabel);

                infoGrid.Children.Add(addressGrid);
                rootGrid.Children.Add(infoGrid);

                cell.View = rootGrid;
                return cell;
            }

            /// <summary>
            /// Precedence follows the order of parentValues: the first VisualElement whose own
            /// Resources holds the key wins. Application resources are the fallback, and the method
            /// returns null when neither has the key.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        return value;
                }

                object appValue = null;
                // The null-conditional calls skip the lookup when there is no current application
                // or it has no resources, which leaves appValue null.
                Application.Current?.Resources?.TryGetValue(key, out appValue);
                return appValue;
            }

            /// <summary>
            /// Only parents that are BindableObjects with an attached name scope are searched. The
            /// first non-null match is returned, or null if no scope knows the name.
            /// </summary>
            private object FindByName(string name)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is BindableObject bindable && NameScope.GetNameScope(bindable) is INameScope scope)
                    {
                        var found = scope.FindByName(name);
                        if (found != null)
                            return found;
                    }
                }

                return null;
            }
        }
    }
}

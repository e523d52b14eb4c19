/*
 * Builds, in code, the layout for one unit row of ProductItemSpecialView. The layout is a two-row
 * grid. The first row holds a horizontal strip: name, price-type icon, currency sign, price entry,
 * minus button, quantity entry and plus button. The second row holds a divider. Most bindings
 * resolve against the row's inherited BindingContext, while the quantity controls also bind
 * IsQuantityChangeEnabled on the view itself. Colours and converters come from
 * FindTemplateResource, and font sizes go through AutoZoom.
 */
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Product
{
    public partial class ProductItemSpecialView : ContentView
    {
        private View LoadItemTemplate()
        {
            // Row 0 sizes to the control strip, and row 1 is fixed at 0.5 units so the divider
            // stays a hairline whatever it requests.
            var grid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(0.5) }
                },
                RowSpacing = 6
            };
            // Each grid gets its own NameScope, so "ViewPriceType" is registered once per built
            // row rather than in one shared scope where repeated rows would register the same
            // name.
            var nameScope = new NameScope();
            NameScope.SetNameScope(grid, nameScope);

            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Orientation = StackOrientation.Horizontal
            };

            var nameLabel = new Label
            {
                TextColor = (Color)FindTemplateResource("PrimaryColor"),
                FontSize = AutoZoom("14"),
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(0, 0, 6, 0)
            };
            // Shows the item's Name in bold; it is the leftmost item in the strip and sits before
            // the price-type icon.
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
            // Tapping the name runs the same PriceSetClicked handler as tapping the price-type
            // icon, giving two targets for one action.
            var nameTap = new TapGestureRecognizer();
            nameTap.Tapped += PriceSetClicked;
            nameLabel.GestureRecognizers.Add(nameTap);
            layout.Children.Add(nameLabel);

            var priceTypeImage = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 16,
                WidthRequest = 16,
                Aspect = Aspect.AspectFit
            };
            ((INameScope)nameScope).RegisterName("ViewPriceType", priceTypeImage);
            // Copies the registered name into StyleId only when none is set, so an existing
            // StyleId is kept.
            if (priceTypeImage.StyleId == null)
            {
                priceTypeImage.StyleId = "ViewPriceType";
            }
            // PriceTypeConverter turns the bound PriceType value into the icon's image source.
            priceTypeImage.SetBinding(Image.SourceProperty, new Binding("PriceType", converter: (IValueConverter)FindTemplateResource("PriceTypeConverter")));
            var priceTypeTap = new TapGestureRecognizer();
            priceTypeTap.Tapped += PriceSetClicked;
            priceTypeImage.GestureRecognizers.Add(priceTypeTap);
            layout.Children.Add(priceTypeImage);

            var currencyLabel = new Label
            {
                FontSize = AutoZoom("14"),
                TextColor = Color.Black,
                Text = "￥",
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(4, 0)
            };
            layout.Children.Add(currencyLabel);

            var priceEntry = new BorderlessEntry
            {
                FontSize = AutoZoom("14"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Keyboard = Keyboard.Numeric,
                TextColor = (Color)FindTemplateResource("TextColorDrak"),
                Placeholder = "价格"
            };
            // Price text is two-way editable through PriceText, with a numeric keyboard.
            priceEntry.SetBinding(Entry.TextProperty, new Binding("PriceText"));
            // IsChangePriceEnabled is inverted into IsReadOnly, so a true flag leaves the price
            // editable and a false flag locks it.
            priceEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding("IsChangePriceEnabled", converter: (IValueConverter)FindTemplateResource("BooleanInverseConverter")));
            layout.Children.Add(priceEntry);

            var minusImage = new Image
            {
                HeightRequest = 32,
                WidthRequest = 32,
                Source = ImageSource.FromFile("ICON_PRODUCT_MINUSE"),
                Margin = new Thickness(4, 0, 0, 0)
            };
            // Enablement combines four inputs through AllEqualConverter: the view's
            // IsQuantityChangeEnabled, the inverted IsTargetBoundType, ChangeQuantityEnabled, and
            // OrderItemType compared against Gift by NotEqualConverter. The plus button uses the
            // identical set.
            minusImage.SetBinding(VisualElement.IsEnabledProperty, new MultiBinding
            {
                Converter = (IMultiValueConverter)FindTemplateResource("AllEqualConverter"),
                Bindings =
                {
                    new Binding("IsQuantityChangeEnabled", source: this),
                    new Binding("IsTargetBoundType", converter: (IValueConverter)FindTemplateResource("BooleanInverseConverter")),
                    new Binding("ChangeQuantityEnabled"),
                    new Binding("OrderItemType", converter: (IValueConverter)FindTemplateResource("NotEqualConverter"), converterParameter: OrderItemType.Gift)
                }
            });
            var minusTap = new TapGestureRecognizer();
            // The tap's command comes from the row context, so decrement logic lives there and not
            // in this view.
            minusTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("DecreaseQuantityCommand"));
            minusImage.GestureRecognizers.Add(minusTap);
            // While the view's IsQuantityChangeEnabled reads False, the minus icon swaps to its
            // forbidden image.
            var minusForbiddenTrigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding("IsQuantityChangeEnabled", source: this),
                Value = "False"
            };
            minusForbiddenTrigger.Setters.Add(new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ICON_MINUS_FORBIDDEN") });
            minusImage.Triggers.Add(minusForbiddenTrigger);
            layout.Children.Add(minusImage);

            var quantityEntry = new BorderlessEntry
            {
                Margin = new Thickness(6, 0),
                FontSize = AutoZoom("16"),
                TextColor = Color.Black,
                Keyboard = Keyboard.Numeric,
                WidthRequest = 40,
                HorizontalTextAlignment = TextAlignment.Center,
                Placeholder = "数量"
            };
            quantityEntry.SetBinding(Entry.TextProperty, new Binding("QuantityText"));
            // Focus changes on the quantity field are routed to QuantityFocused and
            // QuantityUnFocused on this view.
            quantityEntry.Focused += QuantityFocused;
            quantityEntry.Unfocused += QuantityUnFocused;
            // Read-only state uses AnyEqualConverter over the mirror of the buttons' inputs:
            // inverted IsQuantityChangeEnabled, raw IsTargetBoundType, OrderItemType compared
            // against Gift by ValueEqualsConverter, and inverted ChangeQuantityEnabled. Any edit
            // to one binding list likely needs the matching edit in the others.
            quantityEntry.SetBinding(InputView.IsReadOnlyProperty, new MultiBinding
            {
                Converter = (IMultiValueConverter)FindTemplateResource("AnyEqualConverter"),
                Bindings =
                {
                    new Binding("IsQuantityChangeEnabled", converter: (IValueConverter)FindTemplateResource("BooleanInverseConverter"), source: this),
                    new Binding("IsTargetBoundType"),
                    new Binding("OrderItemType", converter: (IValueConverter)FindTemplateResource("ValueEqualsConverter"), converterParameter: OrderItemType.Gift),
                    new Binding("ChangeQuantityEnabled", converter: (IValueConverter)FindTemplateResource("BooleanInverseConverter"))
                }
            });
            // Caps typed quantities at four decimal places; for example, typing past 1.2345 is
            // held to that length by the behavior.
            var decimalLengthBehavior = new NumberDecimalLengthLimitBehavior();
            decimalLengthBehavior.SetValue(NumberDecimalLengthLimitBehavior.DecimalLengthProperty, 4);
            quantityEntry.Behaviors.Add(decimalLengthBehavior);
            layout.Children.Add(quantityEntry);

            var addImage = new Image
            {
                HeightRequest = 32,
                WidthRequest = 32,
                Source = ImageSource.FromFile("ICON_PRODUCT_ADD_WHITE")
            };
            addImage.SetBinding(VisualElement.IsEnabledProperty, new MultiBinding
            {
                Converter = (IMultiValueConverter)FindTemplateResource("AllEqualConverter"),
                Bindings =
                {
                    new Binding("IsQuantityChangeEnabled", source: this),
                    new Binding("IsTargetBoundType", converter: (IValueConverter)FindTemplateResource("BooleanInverseConverter")),
                    new Binding("ChangeQuantityEnabled"),
                    new Binding("OrderItemType", converter: (IValueConverter)FindTemplateResource("NotEqualConverter"), converterParameter: OrderItemType.Gift)
                }
            });
            var addTap = new TapGestureRecognizer();
            addTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("IncreaseQuantityCommand"));
            addImage.GestureRecognizers.Add(addTap);
            // With Quantity at 0 the plus icon shows ICON_PRODUCT_ADD instead of the white
            // variant.
            var emptyQuantityTrigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding("Quantity"),
                Value = "0"
            };
            emptyQuantityTrigger.Setters.Add(new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ICON_PRODUCT_ADD") });
            addImage.Triggers.Add(emptyQuantityTrigger);
            // A second trigger swaps the plus icon to the forbidden image whenever the view
            // disallows quantity changes.
            var addForbiddenTrigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding("IsQuantityChangeEnabled", source: this),
                Value = "False"
            };
            addForbiddenTrigger.Setters.Add(new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ICON_ADD_FORBIDDEN") });
            addImage.Triggers.Add(addForbiddenTrigger);
            layout.Children.Add(addImage);

            grid.Children.Add(layout);

            var divider = new DividerLayout();
            // The strip stays in the default row 0, and the divider goes into the 0.5-unit row
            // below it.
            Grid.SetRow(divider, 1);
            grid.Children.Add(divider);

            return grid;
        }

        private static double AutoZoom(string value)
        {
            // Runs AutoZoomExtension directly with a null service provider and unboxes the result
            // as double. If ProvideValue returns anything other than a boxed double, the cast
            // throws InvalidCastException.
            return (double)((IMarkupExtension)new AutoZoomExtension { Value = value }).ProvideValue(null);
        }

        private object FindTemplateResource(string key)
        {
            // Resources from this view win over application resources with the same key, so a
            // local override changes only this template.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            // Falls back to application-wide resources. The ResourceDictionary indexer throws
            // KeyNotFoundException when the key is absent there too. Callers also cast the result,
            // so a value of the wrong type fails at the cast.
            return Application.Current.Resources[key];
        }
    }
}

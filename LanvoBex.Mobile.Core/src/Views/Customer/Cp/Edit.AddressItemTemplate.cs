/*
 * Builds, in code, the template for each item in an address list: a bold address that runs the
 * bound edit command when tapped, a contact line, and a remove button. Font sizes and the button
 * width come from AutoZoom, which runs the AutoZoomExtension markup extension by hand. The button
 * colour comes from FindResource.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Constants;
using LanvoBex.Mobile.Data.Models.Customer;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    public partial class Edit : ContentPage
    {
        private DataTemplate CreateAddressItemTemplate()
        {
            // The factory runs once for each displayed item, so each item gets fresh controls
            // whose bindings resolve against that item.
            return new DataTemplate(() =>
            {
                // Column 0 takes the remaining width for the text, and column 1 sizes to the
                // remove button.
                var grid = new Grid
                {
                    Padding = new Thickness(12),
                    ColumnSpacing = 12,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };

                var stack = new StackLayout { Spacing = 12 };

                var addressLabel = new Label { FontAttributes = FontAttributes.Bold };
                addressLabel.FontSize = AutoZoom(addressLabel, Label.FontSizeProperty, "16");
                addressLabel.SetBinding(Label.TextProperty, "Address");
                var editTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                editTap.SetBinding(TapGestureRecognizer.CommandProperty, "EditCommand");
                // The path "." passes the bound item itself, so the edit command receives the
                // tapped address.
                editTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                addressLabel.GestureRecognizers.Add(editTap);
                stack.Children.Add(addressLabel);

                var contactLabel = new Label { TextColor = Color.FromHex("#333333") };
                contactLabel.FontSize = AutoZoom(contactLabel, Label.FontSizeProperty, "12");
                // Shows contactor, a light grey separator, then telephone on one line, and only
                // the outer two spans are bound.
                var contactorSpan = new Span();
                contactorSpan.SetBinding(Span.TextProperty, "Contactor");
                var separatorSpan = new Span { Text = "  |  ", TextColor = Color.FromHex("#DDDDDD") };
                var telephoneSpan = new Span();
                telephoneSpan.SetBinding(Span.TextProperty, "Telephone");
                var formattedText = new FormattedString();
                formattedText.Spans.Add(contactorSpan);
                formattedText.Spans.Add(separatorSpan);
                formattedText.Spans.Add(telephoneSpan);
                contactLabel.FormattedText = formattedText;
                stack.Children.Add(contactLabel);

                // With no Grid.SetColumn call, the stack lands in column 0.
                grid.Children.Add(stack);

                var removeButton = new Button
                {
                    Padding = new Thickness(0),
                    BackgroundColor = Color.Transparent,
                    HeightRequest = 16,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Text = "删除"
                };
                Grid.SetColumn(removeButton, 1);
                removeButton.SetBinding(Button.CommandProperty, "RemoveCommand");
                removeButton.FontSize = AutoZoom(removeButton, Button.FontSizeProperty, "12");
                removeButton.TextColor = (Color)FindResource("PrimaryColor");
                // Only this call passes true, so only the width sets IncludeAndroid on the
                // extension.
                removeButton.WidthRequest = AutoZoom(removeButton, VisualElement.WidthRequestProperty, "32", true);
                grid.Children.Add(removeButton);

                return grid;
            });
        }

        /// <summary>
        /// Mimics XAML evaluation by giving the extension an IProvideValueTarget that reports the
        /// target and property. The result is cast to double, so ProvideValue must return a double.
        /// </summary>
        private static double AutoZoom(BindableObject target, BindableProperty property, string value, bool includeAndroid = false)
        {
            var extension = new AutoZoomExtension { Value = value };
            if (includeAndroid)
                extension.SetValue(AutoZoomExtension.IncludeAndroidProperty, true);

            var serviceProvider = new XamlServiceProvider();
            serviceProvider.Add(typeof(IProvideValueTarget), new SimpleValueTargetProvider(new object[] { target }, property, null));
            return (double)((IMarkupExtension)extension).ProvideValue(serviceProvider);
        }

        /// <summary>
        /// Page resources win over application resources. A key missing from both yields null, and
        /// the caller's (Color) cast would then throw.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return value;
            Application.Current.Resources.TryGetValue(key, out value);
            return value;
        }
    }
}

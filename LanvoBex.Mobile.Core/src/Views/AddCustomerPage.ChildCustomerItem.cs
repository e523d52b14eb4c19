/*
 * Builds, in code, the view for one child customer row: a two-column grid whose left cell stacks
 * the name, code and address labels, whose right cell holds a delete button, and whose second row
 * is a thin divider. The labels bind to the row's own binding context, while the button's command
 * is read through pageRef. AutoZoom turns size strings into doubles by running AutoZoomExtension
 * outside XAML.
 */
using Xamarin.CommunityToolkit;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Reactive;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Localizations;

namespace LanvoBex.Mobile.Core.Views
{
    public partial class AddCustomerPage : ContentPage
    {
        private View CreateChildCustomerItem()
        {
            var grid = new Grid { Padding = new Thickness(0, 16, 0, 0) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // Row 0 takes the content at its natural height, and row 1 is fixed at 0.5 units to
            // hold only the divider.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.5) });

            var infoStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.Start
            };

            var nameLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = AutoZoom("18"),
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1,
                TextColor = Color.Black
            };
            nameLabel.SetBinding(Label.TextProperty, "ChildCustName");
            infoStack.Children.Add(nameLabel);

            var tipLabel = new Label
            {
                StyleId = "Label_Tip",
                Margin = new Thickness(0, 12, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1
            };
            tipLabel.SetBinding(Label.TextProperty, "ChildCustCode");
            infoStack.Children.Add(tipLabel);

            var addressLabel = new Label
            {
                Margin = new Thickness(0, 8, 0, 0),
                FontSize = AutoZoom("12"),
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1,
                TextColor = (Color)FindResource("TextColor666Gray")
            };
            addressLabel.SetBinding(Label.TextProperty, "ChildCustAddr");
            infoStack.Children.Add(addressLabel);

            // With no row or column set, the stack goes to row 0, column 0, the Star column that
            // gets the width left over after the button.
            grid.Children.Add(infoStack);

            var deleteButton = new Button
            {
                Padding = new Thickness(0, 0),
                BackgroundColor = Color.Transparent,
                FontSize = AutoZoom("12"),
                HeightRequest = AutoZoom("16", true),
                Text = Localize("Delete"),
                TextColor = (Color)FindResource("PrimaryColor"),
                VerticalOptions = LayoutOptions.End,
                WidthRequest = AutoZoom("36", true)
            };
            Grid.SetColumn(deleteButton, 1);
            // The path starts at BindingContext with pageRef as source, so the command comes from
            // pageRef's binding context rather than from the row item that the labels bind to.
            deleteButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.DeleteDalviTorTerminalCommand", source: pageRef));
            // The "." path binds the whole row context, so the command receives the item this row
            // displays.
            deleteButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
            grid.Children.Add(deleteButton);

            var divider = new BoxView
            {
                Margin = new Thickness(0, 18, 0, 0),
                Style = (Style)FindResource("StyleDivider")
            };
            Grid.SetRow(divider, 1);
            // Spanning both columns makes the divider run under the button as well as the text.
            Grid.SetColumnSpan(divider, 2);
            grid.Children.Add(divider);

            return grid;
        }

        /// <summary>
        /// IncludeAndroidProperty is set only when includeAndroid is true. ProvideValue is called
        /// with a null service provider, and its result is cast to double, which throws
        /// InvalidCastException if the extension returns any other type.
        /// </summary>
        private static double AutoZoom(string value, bool includeAndroid = false)
        {
            var extension = new AutoZoomExtension { Value = value };
            if (includeAndroid)
            {
                extension.SetValue(AutoZoomExtension.IncludeAndroidProperty, true);
            }
            return (double)((IMarkupExtension)extension).ProvideValue(null);
        }


    }
}

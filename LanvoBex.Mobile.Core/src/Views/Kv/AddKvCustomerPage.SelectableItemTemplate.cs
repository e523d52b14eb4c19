/*
 * Builds the row template for a list of selectable items on the customer page, where each row is a
 * horizontal layout holding a check icon and a text label. The template binds to each item's
 * ItemSelectCommand, IsChecked and Text, so a tap on the row runs the item's command and two data
 * triggers switch the icon to match the item's checked state. The label's font size comes from a
 * page resource and falls back to the application resource.
 */
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv;

public partial class AddKvCustomerPage : ToolbarPage
{
    /// <summary>
    /// The factory runs each time the list creates a row, so every row gets its own layout, gesture
    /// recognizer and triggers.
    /// </summary>
    private DataTemplate CreateSelectableItemTemplate()
    {
        return new DataTemplate(() =>
        {
            var itemLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Spacing = 0d,
                Padding = new Thickness(0d, 12d),
                VerticalOptions = LayoutOptions.Start
            };

            var tapGesture = new TapGestureRecognizer();
            // This binding resolves against the row's binding context, which is the list item, not
            // the page.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ItemSelectCommand"));
            itemLayout.GestureRecognizers.Add(tapGesture);

            // The unchecked icon is the initial source and stays until a trigger matches the bound
            // IsChecked value.
            var checkImage = new Image
            {
                Margin = new Thickness(8d, 0d, 0d, 0d),
                WidthRequest = 16d,
                HeightRequest = 16d,
                BackgroundColor = Color.Transparent,
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Source = "ICON_UNCHECK"
            };

            var uncheckedTrigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding("IsChecked"),
                Value = "False"
            };
            uncheckedTrigger.Setters.Add(new Setter
            {
                Property = Image.SourceProperty,
                Value = ImageSource.FromFile("ICON_UNCHECK")
            });
            checkImage.Triggers.Add(uncheckedTrigger);

            var checkedTrigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding("IsChecked"),
                Value = "True"
            };
            checkedTrigger.Setters.Add(new Setter
            {
                Property = Image.SourceProperty,
                Value = ImageSource.FromFile("ICON_CHECKED")
            });
            checkImage.Triggers.Add(checkedTrigger);

            itemLayout.Children.Add(checkImage);

            var textLabel = new NoFontPaddingLabel
            {
                Padding = new Thickness(5d, 0d, 0d, 0d),
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = GetSubTitleTextSize(),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            textLabel.SetBinding(Label.TextProperty, new Binding("Text"));

            itemLayout.Children.Add(textLabel);

            return itemLayout;
        });
    }

    private double GetSubTitleTextSize()
    {
        // The page resources are checked first, so a page-level TextSizeSubTitle overrides the
        // application value.
        if (Resources != null && Resources.TryGetValue("TextSizeSubTitle", out var pageValue))
        {
            return (double)pageValue;
        }

        // This throws if the application dictionary lacks the key or holds a value that is not a
        // boxed double.
        return (double)Application.Current.Resources["TextSizeSubTitle"];
    }
}

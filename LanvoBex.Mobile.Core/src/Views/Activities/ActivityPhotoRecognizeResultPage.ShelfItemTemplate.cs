/*
 * Builds the item template for a shelf selector: each item is a fixed-size grey cell with a
 * centred label showing the item's Data, and tapping the cell runs that item's SelectCommand. Two
 * data triggers watch IsSelected and turn the cell white and the label bold and coloured while the
 * item is selected.
 */
using LanvoBex.Mobile.Core.ViewModels.Activities.Recognition;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    public partial class ActivityPhotoRecognizeResultPage : ContentPage
    {
        private static DataTemplate CreateShelfItemTemplate()
        {
            // The factory lambda runs for each realised item, so every item gets its own grid,
            // gesture and triggers bound to that item's context.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    BackgroundColor = Color.FromHex("#f6f6f6"),
                    HeightRequest = 56d,
                    WidthRequest = 72d
                };

                // Trigger setters are undone when IsSelected stops matching, so the grey
                // background returns on deselection.
                var gridSelectedTrigger = new DataTrigger(typeof(Grid))
                {
                    Binding = new Binding("IsSelected"),
                    Value = "True"
                };
                gridSelectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = Color.White
                });
                grid.Triggers.Add(gridSelectedTrigger);

                var tapGesture = new TapGestureRecognizer
                {
                    NumberOfTapsRequired = 1
                };
                // The binding resolves against the item, so each cell invokes its own command
                // without a parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(ShelfItemModel.SelectCommand)));
                grid.GestureRecognizers.Add(tapGesture);

                var label = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // The format wraps Data, so Data 3 is shown as 第3层.
                label.SetBinding(Label.TextProperty, new Binding(nameof(ShelfItemModel.Data), stringFormat: "第{0}层"));

                var labelSelectedTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("IsSelected"),
                    Value = "True"
                };
                labelSelectedTrigger.Setters.Add(new Setter
                {
                    Property = Label.FontAttributesProperty,
                    Value = FontAttributes.Bold
                });
                labelSelectedTrigger.Setters.Add(new Setter
                {
                    Property = Label.TextColorProperty,
                    Value = Color.FromHex("#1b766c")
                });
                label.Triggers.Add(labelSelectedTrigger);

                grid.Children.Add(label);
                return grid;
            });
        }
    }
}

/*
 * Builds in code a rounded chip for one batch: a frame holding a grid with a bold batch-number
 * label and a small close image button. Every binding resolves against the inherited
 * BindingContext, which needs BatchNo, IsSelected, SelectCommand and DeleteCommand. Tapping the
 * frame runs SelectCommand, and the button runs DeleteCommand. Three triggers on IsSelected tint
 * the frame and label and swap the button image.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Product {
    public partial class ProductItemSpecialView : ContentView {
        private static View CreateBatchItemView() {
            var frame = new Frame {
                CornerRadius = 8,
                HeightRequest = 40,
                Padding = new Thickness(12, 0, 0, 0),
                HasShadow = false,
                BackgroundColor = Color.FromHex("#f6f6f8")
            };

            var tap = new TapGestureRecognizer();
            // Bound by path rather than set directly, so each chip runs the command of whatever
            // item it is bound to.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectCommand");
            frame.GestureRecognizers.Add(tap);

            // When IsSelected no longer matches, the setters undo and the frame returns to the
            // background color set above.
            var frameSelectedTrigger = new DataTrigger(typeof(Frame)) {
                Binding = new Binding("IsSelected"),
                Value = "True"
            };
            frameSelectedTrigger.Setters.Add(new Setter {
                Property = VisualElement.BackgroundColorProperty,
                Value = Color.FromHex("#eaf6f5")
            });
            frame.Triggers.Add(frameSelectedTrigger);

            var grid = new Grid { ColumnSpacing = 0 };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // With both columns Auto and no spacing, the button sits right after the text, so the
            // chip's width follows the batch number's length.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var batchLabel = new Label {
                FontSize = 12,
                TextColor = Color.FromHex("#666666"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            };
            batchLabel.SetBinding(Label.TextProperty, "BatchNo");

            var labelSelectedTrigger = new DataTrigger(typeof(Label)) {
                Binding = new Binding("IsSelected"),
                Value = "True"
            };
            labelSelectedTrigger.Setters.Add(new Setter {
                Property = Label.TextColorProperty,
                Value = Application.Current.Resources["PrimaryColor"]
            });
            batchLabel.Triggers.Add(labelSelectedTrigger);
            grid.Children.Add(batchLabel);

            var deleteButton = new ImageButton {
                WidthRequest = 28,
                HeightRequest = 28,
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(9),
                Source = "ICON_CLOSE_BATCH"
            };
            Grid.SetColumn(deleteButton, 1);
            deleteButton.SetBinding(ImageButton.CommandProperty, "DeleteCommand");

            var buttonSelectedTrigger = new DataTrigger(typeof(ImageButton)) {
                Binding = new Binding("IsSelected"),
                Value = "True"
            };
            buttonSelectedTrigger.Setters.Add(new Setter {
                Property = ImageButton.SourceProperty,
                Value = (ImageSource)"ICON_CLOSE_BATCH_SELECTED"
            });
            deleteButton.Triggers.Add(buttonSelectedTrigger);
            grid.Children.Add(deleteButton);

            frame.Content = grid;
            return frame;
        }
    }
}

/*
 * Builds in code the item view for a vertical list of flow steps. The first row holds a round
 * marker, a bold title and a time; the second holds a connector line and a description box.
 * CreateFlowStatusItemTemplate wraps CreateFlowStatusItemView in a DataTemplate. Each control
 * reads the item's Processing, IsCompleted, IsLast, Title, Time and Description through bindings
 * and data triggers, which recolour or hide parts when those values change.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    public partial class SedoFlowStatusPage : ContentPage
    {
        public SedoFlowStatusPage()
        {
            InitializeComponent();
        }

        private DataTemplate CreateFlowStatusItemTemplate()
        {
            // Passing the method rather than a built view lets the template call it for each item
            // it realises, so no control instance is shared between rows.
            return new DataTemplate(CreateFlowStatusItemView);
        }

        private object CreateFlowStatusItemView()
        {
            // Column 0 is a fixed 20-unit track sized to the 20x20 marker, column 1 takes the
            // remaining width for the title, and column 2 fits the time text. Row 0 is fixed at 20
            // so the title and time centre against the marker, while row 1 grows with the
            // description.
            var grid = new Grid
            {
                ColumnSpacing = 12d,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(20d) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(20d) },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            // Step marker
            var markerFrame = new Frame
            {
                Padding = new Thickness(0d),
                BackgroundColor = Color.FromHex("#cbcbcb"),
                CornerRadius = 10f,
                HasShadow = false,
                HeightRequest = 20d,
                WidthRequest = 20d
            };

            // While Processing matches "True" the marker takes the primary colour. When the
            // condition stops holding, the trigger reverts to the #cbcbcb set above.
            var markerProcessingTrigger = new DataTrigger(typeof(Frame))
            {
                Binding = new Binding("Processing"),
                Value = "True"
            };
            markerProcessingTrigger.Setters.Add(new Setter
            {
                Property = VisualElement.BackgroundColorProperty,
                Value = FindStaticResource("PrimaryColor")
            });
            markerFrame.Triggers.Add(markerProcessingTrigger);

            // A step whose IsCompleted matches "False" gets the lighter #ddd fill.
            var markerNotCompletedTrigger = new DataTrigger(typeof(Frame))
            {
                Binding = new Binding("IsCompleted"),
                Value = "False"
            };
            markerNotCompletedTrigger.Setters.Add(new Setter
            {
                Property = VisualElement.BackgroundColorProperty,
                Value = Color.FromHex("#ddd")
            });
            markerFrame.Triggers.Add(markerNotCompletedTrigger);

            // The 14-unit icon plus a 3-unit margin on each side totals 20, filling the marker
            // exactly. The glyph code is drawn with the font family looked up by resource key.
            var markerImage = new Image
            {
                Margin = new Thickness(3d),
                Aspect = Aspect.AspectFit,
                HeightRequest = 14d,
                WidthRequest = 14d,
                Source = new FontImageSource
                {
                    Glyph = "\uF12C",
                    FontFamily = FindStaticResource("MaterialDesignIcons") as string,
                    Color = Color.White
                }
            };
            markerFrame.Content = markerImage;
            // With no row or column set, the marker sits in row 0, column 0.
            grid.Children.Add(markerFrame);

            // Step title
            var titleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 14d,
                TextColor = Color.FromHex("#666"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));

            // Against the #666 default, the title turns black while processing and pales to #ccc
            // when not completed.
            var titleProcessingTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("Processing"),
                Value = "True"
            };
            titleProcessingTrigger.Setters.Add(new Setter
            {
                Property = Label.TextColorProperty,
                Value = Color.Black
            });
            titleLabel.Triggers.Add(titleProcessingTrigger);

            var titleNotCompletedTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsCompleted"),
                Value = "False"
            };
            titleNotCompletedTrigger.Setters.Add(new Setter
            {
                Property = Label.TextColorProperty,
                Value = Color.FromHex("#ccc")
            });
            titleLabel.Triggers.Add(titleNotCompletedTrigger);
            grid.Children.Add(titleLabel);

            // Step time
            var timeLabel = new Label
            {
                FontSize = 12d,
                TextColor = Color.FromHex("#999"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(timeLabel, 2);
            // If the looked-up resource is not an IValueConverter, the as cast yields null and the
            // binding runs without a converter.
            timeLabel.SetBinding(Label.TextProperty, new Binding("Time", converter: FindStaticResource("DateTimeConverter") as IValueConverter));
            grid.Children.Add(timeLabel);

            // Connector line to the next step
            var connectorLine = new BoxView
            {
                BackgroundColor = Color.FromHex("#cbcbcb"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 1d
            };
            // The connector goes in row 1, column 0, under the marker. It is 1 unit wide and
            // centred in the 20-unit column, and it runs the height of the description row down
            // towards the next item.
            Grid.SetRow(connectorLine, 1);

            // The final step hides its connector, so no line trails below the list.
            var lastStepTrigger = new DataTrigger(typeof(BoxView))
            {
                Binding = new Binding("IsLast"),
                Value = "True"
            };
            lastStepTrigger.Setters.Add(new Setter
            {
                Property = VisualElement.IsVisibleProperty,
                Value = false
            });
            connectorLine.Triggers.Add(lastStepTrigger);
            grid.Children.Add(connectorLine);

            // Step description
            var descriptionFrame = new Frame
            {
                Margin = new Thickness(0d, 0d, 0d, 20d),
                Padding = new Thickness(0d),
                BackgroundColor = Color.FromHex("#f6f6f6"),
                CornerRadius = 8f,
                HasShadow = false
            };
            Grid.SetRow(descriptionFrame, 1);
            Grid.SetColumn(descriptionFrame, 1);
            // Spanning columns 1 and 2 gives the description the combined width of the title and
            // time.
            Grid.SetColumnSpan(descriptionFrame, 2);
            // The description box shows only for completed steps.
            descriptionFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCompleted"));

            var descriptionLabel = new Label
            {
                Margin = new Thickness(12d, 8d),
                FontSize = 12d,
                TextColor = Color.FromHex("#666")
            };
            descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
            descriptionFrame.Content = descriptionLabel;
            grid.Children.Add(descriptionFrame);

            // The returned grid becomes the item's view, and its bindings resolve against the
            // item.
            return grid;
        }
    }
}

/*
 * Builds in code the visual tree for one row of the photo inspection list. The tree is a padded
 * grid holding a borderless rounded frame, whose vertical stack shows product line and brand,
 * breed, customer, activity with a flag icon, and an order number. All text except the fixed
 * separator and prefix comes from bindings resolved against the row's binding context, so one tree
 * shape serves any item. LoadDataTemplate builds a new tree on every call, so no controls are
 * shared between rows.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.PhotoInspection
{
    public partial class PhotoInspectionListPage : ContentPage
    {
        // The page itself under the name the code-built InitializeComponent (PhotoInspectionListPage.Layout) sets.
        private PhotoInspectionListPage pageRef;

        private sealed partial class ItemTemplateLoader
        {
            internal object[] parentValues;
            internal PhotoInspectionListPage root;

            internal object LoadDataTemplate()
            {
                Grid grid = new Grid();
                // Padding is 8 left, 8 top, 12 right and 0 bottom, so stacked rows are separated
                // only by each row's 8-point top gap.
                grid.Padding = new Thickness(8.0, 8.0, 12.0, 0.0);

                Frame frame = new Frame();
                frame.HasShadow = false;
                frame.CornerRadius = 6f;
                frame.Padding = new Thickness(0.0);
                frame.HorizontalOptions = LayoutOptions.FillAndExpand;

                StackLayout stackLayout2 = new StackLayout();
                stackLayout2.Margin = new Thickness(12.0, 0.0, 12.0, 16.0);
                stackLayout2.Orientation = StackOrientation.Vertical;

                // The recognizer is attached to the inner stack, not the frame, so taps on the
                // stack's margin (12 at the sides, 16 at the bottom) do not fire the command.
                TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.NumberOfTapsRequired = 1;
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "TapCommand");
                // The path "." binds the parameter to the binding context itself, so TapCommand
                // receives the whole tapped item rather than one of its properties.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                stackLayout2.GestureRecognizers.Add(tapGestureRecognizer);

                Label label = new Label();
                // This is an opaque gray at 0.6 per channel, the same color used for the other
                // 12-point secondary texts in the row.
                label.TextColor = new Color(0.6000000238418579, 0.6000000238418579, 0.6000000238418579, 1.0);
                label.FontSize = 12;
                label.Margin = new Thickness(0.0, 12.0, 0.0, 0.0);
                label.VerticalOptions = LayoutOptions.CenterAndExpand;
                FormattedString formattedString = new FormattedString();
                // These three spans concatenate with no spaces, for example "A-B"; if either bound
                // value is empty, the "-" still shows on its own.
                Span span = new Span();
                span.SetBinding(Span.TextProperty, "ProdLineName");
                formattedString.Spans.Add(span);
                Span span2 = new Span();
                span2.Text = "-";
                formattedString.Spans.Add(span2);
                Span span3 = new Span();
                span3.SetBinding(Span.TextProperty, "BrandName");
                formattedString.Spans.Add(span3);
                label.FormattedText = formattedString;
                stackLayout2.Children.Add(label);

                Label label2 = new Label();
                label2.SetBinding(Label.TextProperty, "BreedName");
                label2.FontSize = 18;
                label2.TextColor = Color.Black;
                label2.FontAttributes = FontAttributes.Bold;
                stackLayout2.Children.Add(label2);

                Label label3 = new Label();
                label3.SetBinding(Label.TextProperty, "CustName");
                label3.FontSize = 14;
                label3.TextColor = Color.Black;
                label3.FontAttributes = FontAttributes.Bold;
                stackLayout2.Children.Add(label3);

                StackLayout stackLayout = new StackLayout();
                stackLayout.Orientation = StackOrientation.Horizontal;
                Image image = new Image();
                // The converter turns the fixed name into an image source at build time; it is not
                // bound, so every row shows the same flag.
                image.Source = (ImageSource)new ImageSourceConverter().ConvertFromInvariantString("redFlag");
                image.Aspect = Aspect.AspectFit;
                stackLayout.Children.Add(image);
                Label label4 = new Label();
                label4.SetBinding(Label.TextProperty, "ActivityName");
                label4.FontSize = 12;
                label4.TextColor = new Color(0.6000000238418579, 0.6000000238418579, 0.6000000238418579, 1.0);
                stackLayout.Children.Add(label4);
                stackLayout2.Children.Add(stackLayout);

                Label label5 = new Label();
                label5.TextColor = new Color(0.6000000238418579, 0.6000000238418579, 0.6000000238418579, 1.0);
                label5.FontSize = 12;
                FormattedString formattedString2 = new FormattedString();
                Span span4 = new Span();
                // This span is a fixed prefix, and the next span appends the bound BGAactapplyNo
                // value on the same line.
                span4.Text = "单号：";
                formattedString2.Spans.Add(span4);
                Span span5 = new Span();
                span5.SetBinding(Span.TextProperty, "BGAactapplyNo");
                formattedString2.Spans.Add(span5);
                label5.FormattedText = formattedString2;
                stackLayout2.Children.Add(label5);

                frame.Content = stackLayout2;
                grid.Children.Add(frame);
                // The grid is the template root, so the list sets the item as its binding context
                // and all the bindings above inherit it.
                return grid;
            }
        }
    }
}

using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// The named view InitializeComponent (CustomerClientView.xaml.designer.cs) sets, and the
    /// loader of its customer row: name, code, address, contact and distance of a customer, with
    /// the product-line tags of CustomerClientView.ProdlineTagTemplate.cs under them.
    /// </summary>
    public partial class CustomerClientView
    {
        private ContentView rootView;

        private sealed class CustomerItemTemplate
        {
            internal object[] parentValues;
            internal CustomerClientView root;

            internal object LoadDataTemplate() => CreateCustomerCell();
        }

        /// <summary>One customer (a CustomerQueryRetDto) of a customer list.</summary>
        internal static ViewCell CreateCustomerCell()
        {
            var name = new Label { FontAttributes = FontAttributes.Bold, TextColor = Color.Black, LineBreakMode = LineBreakMode.TailTruncation };
            name.SetBinding(Label.TextProperty, "DisplayName");

            var code = new Label();
            code.SetBinding(Label.TextProperty, "Code");

            var address = new Label { LineBreakMode = LineBreakMode.TailTruncation };
            address.SetBinding(Label.TextProperty, "CustAddr");

            var contact = new Label { LineBreakMode = LineBreakMode.TailTruncation };
            contact.SetBinding(Label.TextProperty, "EmployeeAndContactorDesc");

            var distance = new Label { HorizontalOptions = LayoutOptions.End };
            distance.SetBinding(Label.TextProperty, new Binding("Distance", converter: new LanvoBex.Mobile.Core.Converter.DistanceConverter()));

            var prodlines = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
            prodlines.SetBinding(BindableLayout.ItemsSourceProperty, "ProdlineLables");
            BindableLayout.SetItemTemplate(prodlines, CreateProdlineTagTemplate());

            return new ViewCell
            {
                View = new StackLayout
                {
                    Padding = new Thickness(16, 12),
                    Spacing = 4,
                    BackgroundColor = Color.White,
                    Children = { name, code, address, contact, distance, prodlines }
                }
            };
        }
    }
}

using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    /// <summary>
    /// The row of the subsidiary (restaurant) customer list that InitializeComponent
    /// (SubsidiaryCustomerListView.InitializeComponent.cs) builds: name, code, address, contact and distance.
    /// </summary>
    public partial class SubsidiaryCustomerListView
    {
        private object CreateCustomerItemTemplate()
        {
            var name = new Label { FontAttributes = FontAttributes.Bold, TextColor = Color.Black, LineBreakMode = LineBreakMode.TailTruncation };
            name.SetBinding(Label.TextProperty, "Name");

            var code = new Label();
            code.SetBinding(Label.TextProperty, "Code");

            var address = new Label { LineBreakMode = LineBreakMode.TailTruncation };
            address.SetBinding(Label.TextProperty, "CustAddr");

            var contact = new Label();
            contact.SetBinding(Label.TextProperty, "Contact");

            var distance = new Label { HorizontalOptions = LayoutOptions.End };
            distance.SetBinding(Label.TextProperty, new Binding("Distance", converter: new LanvoBex.Mobile.Core.Converter.DistanceConverter()));

            return new ViewCell
            {
                View = new StackLayout
                {
                    Padding = new Thickness(16, 12),
                    Spacing = 4,
                    BackgroundColor = Color.White,
                    Children = { name, code, address, contact, distance }
                }
            };
        }
    }
}

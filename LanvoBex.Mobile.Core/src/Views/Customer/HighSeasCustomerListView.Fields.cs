using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// The named view InitializeComponent (HighSeasCustomerListView.InitializeComponent.cs) sets, and its row: one
    /// high-seas (pool) customer with its branch, category, address and whether it is taken.
    /// </summary>
    public partial class HighSeasCustomerListView
    {
        private ContentView rootView;

        private object CreateItemTemplate()
        {
            var title = new Label { FontAttributes = FontAttributes.Bold, TextColor = Color.Black };
            title.SetBinding(Label.TextProperty, "Title");

            var branch = new Label();
            branch.SetBinding(Label.TextProperty, "BranchTitle");

            var category = new Label();
            category.SetBinding(Label.TextProperty, "CatName2");

            var address = new Label { LineBreakMode = LineBreakMode.TailTruncation };
            address.SetBinding(Label.TextProperty, "Address");

            var relate = new Label();
            relate.SetBinding(Label.TextProperty, "IsRelateName");

            return new ViewCell
            {
                View = new StackLayout
                {
                    Padding = new Thickness(16, 12),
                    Spacing = 4,
                    BackgroundColor = Color.White,
                    Children = { title, branch, category, address, relate }
                }
            };
        }
    }
}

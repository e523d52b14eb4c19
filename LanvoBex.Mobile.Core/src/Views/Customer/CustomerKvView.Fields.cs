using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// The named view InitializeComponent (CustomerKvView.InitializeComponent.cs) sets, and the loader of its customer
    /// row template: the row CreateCustomerItemCell builds.
    /// </summary>
    public partial class CustomerKvView
    {
        private ContentView rootView;

        private sealed class CustomerItemTemplate
        {
            internal object[] parentValues;
            internal CustomerKvView root;

            internal object LoadDataTemplate() => root.CreateCustomerItemCell();
        }
    }
}

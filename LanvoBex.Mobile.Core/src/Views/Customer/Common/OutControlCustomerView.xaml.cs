/*
 * A Xamarin.Forms content view whose layout is defined in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Common
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OutControlCustomerView : ContentView
	{
		public OutControlCustomerView()
		{
			// Builds the XAML-declared elements, which must exist before they are used.
			InitializeComponent();
		}
	}
}

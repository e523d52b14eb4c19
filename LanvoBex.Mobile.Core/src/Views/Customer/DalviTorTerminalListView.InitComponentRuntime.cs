/*
 * Loads this view's XAML markup at runtime into the current instance, then fetches the element
 * named "rootView" into a field for code access.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
	[XamlFilePath("Views/Customer/DalviTorTerminalListView.xaml")]
	public partial class DalviTorTerminalListView : ContentView
	{
		private ContentView rootView;

		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<global::LanvoBex.Mobile.Core.Views.Customer.DalviTorTerminalListView>(this, typeof(global::LanvoBex.Mobile.Core.Views.Customer.DalviTorTerminalListView));
			// Must run after LoadFromXaml, which registers the markup's named elements this lookup
			// searches.
			rootView = NameScopeExtensions.FindByName<ContentView>(this, "rootView");
		}
	}
}

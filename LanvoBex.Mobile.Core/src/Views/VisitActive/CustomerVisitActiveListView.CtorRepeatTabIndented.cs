/*
 * Grid view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CustomerVisitActiveListView : Grid
	{
		public CustomerVisitActiveListView()
		{
			// Builds the XAML-declared children into this grid.
			InitializeComponent();
		}
	}
}

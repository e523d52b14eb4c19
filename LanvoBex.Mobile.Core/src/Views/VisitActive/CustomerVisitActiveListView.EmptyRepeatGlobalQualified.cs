using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
	[global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class CustomerVisitActiveListView : global::Xamarin.Forms.Grid
	{
	}
}

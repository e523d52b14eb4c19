/*
 * Builds this page's view from its XAML markup, which is compiled at build time.
 */
using LanvoBex.Mobile.Core.ViewModels.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Sales
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProductListBasePage : Base.BasePage
	{
		public ProductListBasePage()
		{
			// Creates the XAML-declared elements; named ones stay null until this runs.
			InitializeComponent();
		}
	}
}

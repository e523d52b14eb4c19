/*
 * A compiled XAML content view that builds its layout when constructed and lets callers reach its
 * Container stack layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Views.AddCustomer;
namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]

	public partial class ExhibitionView : ContentView
	{
		public ExhibitionView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the Container element itself, so callers can add or remove its children.
		/// </summary>
		public StackLayout ContainerLayout { get => Container; }
	}
}

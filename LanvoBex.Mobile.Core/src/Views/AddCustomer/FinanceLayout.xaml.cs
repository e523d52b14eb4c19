/*
 * Code-behind for a XAML view; its constructor only loads the markup.
 */
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.AddCustomer
{
	public partial class FinanceLayout
	{
		public FinanceLayout()
		{
			// Builds controls declared in the paired XAML before any use.
			this.InitializeComponent();
		}
	}
}

/*
 * Code-behind for a XAML-compiled page that builds its interface from markup in the constructor
 * and leaves sizing and layout to the inherited toolbar page.
 */
using LanvoBex.Mobile.Core.ViewModels.QRCodeReceived;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.QRCodeRecivie
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AllQRCodeReceivedPage : ToolbarPage
	{
		public AllQRCodeReceivedPage()
		{
			// Creates the controls declared in this page's XAML; the page has no content until
			// this runs.
			InitializeComponent();
		}

		/// <summary>
		/// Passes the constraints straight to the base class, so measuring behaves exactly as
		/// inherited.
		/// </summary>
		public override SizeRequest GetSizeRequest(double widthConstraint, double heightConstraint) => base.GetSizeRequest(widthConstraint, heightConstraint);

		/// <summary>
		/// Layout is likewise left unchanged from the base class.
		/// </summary>
		protected override void LayoutChildren(double x, double y, double width, double height) => base.LayoutChildren(x, y, width, height);
	}
}

/*
 * Shows a popup page with a message passed in by the caller, and closes it when OK is clicked.
 */
using Rg.Plugins.Popup.Pages;
using System.Runtime.CompilerServices;
using System;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NotInShopFencePopup : PopupPage
	{
		public NotInShopFencePopup(string text)
		{
			// This must run before TextLabel is set, because the XAML creates the label here.
			InitializeComponent();
			TextLabel.Text = text;
		}
		private void OkClicked(object sender, EventArgs e)
		{
			NavigationHelper.PopPopupAsync(true);
		}
	}
}

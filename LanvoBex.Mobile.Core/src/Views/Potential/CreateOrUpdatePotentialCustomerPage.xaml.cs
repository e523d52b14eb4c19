/*
 * Screen for creating or editing a potential customer: the constructor stores an optional customer
 * id and hands callbacks to the view model taken from the page's BindingContext. While the page is
 * visible, the Android soft keyboard resizes the window instead of panning it.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using LanvoBex.Mobile.Core.ViewModels.Customer.Potential;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Controls.AddPhoto;

namespace LanvoBex.Mobile.Core.Views.Potential {
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CreateOrUpdatePotentialCustomerPage : ToolbarPage
	{
		public CreateOrUpdatePotentialCustomerPage (long? updateCustomerId = null, 
												   Action createOrUpdateCompleted = null,
												   Action backCallback = null)
		{
			InitializeComponent ();
			UpdateCustomerId = updateCustomerId;

			// The view model comes from the BindingContext set up by InitializeComponent, so this
			// lookup must follow that call.
			var vm = BindingContext as CreateOrUpdatePotentialCustomerViewModel;
			vm.CreateOrUpdateCompleted = createOrUpdateCompleted;
			if (backCallback != null)
			{
				// The back callback runs each time the view model raises DetailPagePoped; sender
				// and arguments are ignored.
				vm.DetailPagePoped += (sender, arg) =>
				{
					backCallback.Invoke ();
				};
			}
		}
		private long? _updateCustomerId;

		public long? UpdateCustomerId
		{
			get { return _updateCustomerId; }
			set {
				_updateCustomerId = value;
				// Raising the change notification lets bindings on UpdateCustomerId pick up the
				// new id.
				OnPropertyChanged (nameof(UpdateCustomerId));
			}
		}

		protected override void OnAppearing ()
        {
            base.OnAppearing ();
			// Resize shrinks the Android window above the keyboard instead of sliding the content
			// up.
			Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android> ()
				.UseWindowSoftInputModeAdjust (Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
		}

		protected override void OnDisappearing ()
        {
            base.OnDisappearing ();
			// The mode lives on the shared Application, so Pan is restored here, or Resize would
			// stay in effect for later pages.
			Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust (Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android> (), Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Pan);
        }
	}

}

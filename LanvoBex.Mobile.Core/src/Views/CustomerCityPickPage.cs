/*
 * A city picker page that hands its work to its view model: a chosen city arrives through
 * SelectAction and is re-raised as OnChanged, and an optional back callback runs on
 * DetailPagePoped. Appearing and disappearing run the view model's add and remove commands.
 */
using System.Linq;

namespace LanvoBex.Mobile.Core.Views {
	
	public partial class CustomerCityPickPage : global::LanvoBex.Mobile.Core.Views.Base.BasePage {
		private readonly global::LanvoBex.Mobile.Core.ViewModels.CustomerCityPickViewModel _viewmodel;
		public event global::System.EventHandler<global::Xamarin.Forms.Internals.EventArg<global::LanvoBex.Mobile.Core.ViewModels.City>> OnChanged;
		public CustomerCityPickPage (global::System.Action backCallback = null) {
			this.InitializeComponent ();
			// Runs after InitializeComponent because it reads the binding context left by that
			// call; any other context type throws InvalidCastException.
			this._viewmodel = (global::LanvoBex.Mobile.Core.ViewModels.CustomerCityPickViewModel)base.BindingContext;
			this._viewmodel.SelectAction = new global::System.Action<global::LanvoBex.Mobile.Core.ViewModels.City> (this.SendOnChangedRequest);
			if (backCallback != null) {
				this._viewmodel.DetailPagePoped += (object sender, global::System.EventArgs arg) => {
					backCallback();
				};
			}
		}
		void SendOnChangedRequest (global::LanvoBex.Mobile.Core.ViewModels.City city) {
			if (this.OnChanged != null) {
				this.OnChanged (this, new global::Xamarin.Forms.Internals.EventArg<global::LanvoBex.Mobile.Core.ViewModels.City> (city));
			}
		}
		protected override void OnAppearing () {
			base.OnAppearing ();
			this._viewmodel.OnPageAddedCommand.Execute (null);
		}
		protected override void OnDisappearing () {
			base.OnDisappearing ();
			this._viewmodel.OnPageRemovedCommand.Execute (null);
		}
		void ItemTapped (object sender, global::Xamarin.Forms.ItemTappedEventArgs args) {
			var letter = args.Item as string;
			// The tapped item is a heading letter, matched against each group's Heading; the list
			// then scrolls to that group's first entry.
			var city = this._viewmodel.Cities.FirstOrDefault (t => t.Heading == letter);
			this.CityListView.ScrollTo (city[0], global::Xamarin.Forms.ScrollToPosition.Start, animated: true);
		}
	}
}

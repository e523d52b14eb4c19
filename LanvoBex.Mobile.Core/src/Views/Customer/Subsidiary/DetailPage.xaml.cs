/*
 * Shows one subsidiary's detail in an embedded web view, loaded from a URL that carries the id and
 * the stored token. The constructor sets up the view model and makes both its sign-in and sign-out
 * hooks evaluate the same getSignInfo script in the page. Lifecycle events are passed to the web
 * view, the first appearance initializes the view model, and back presses go to web history before
 * the page closes.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;
using System;
using System.Web;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Page = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
	/// <summary>详情</summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DetailPage : Base.BasePage
	{
		private readonly DetailViewModel _viewmodel;

		public DetailPage(Int64 id)
		{
			InitializeComponent();

			WebContentView.ViewModel = _viewmodel = new DetailViewModel();

			_viewmodel.CustomerId = id;
			var url = $"{ApiConstants.SubsidiaryPageUrl}/index?id={id}&token={Services.PreferenceService.Token}";
			// InitSource gets two extra true flags here that the edit page does not pass.
			_viewmodel.InitSource(url, true, true);
			_viewmodel.OnSignedIn = async () => await WebContentView.WebView.EvaluateJavaScriptAsync("window:getSignInfo()");
			_viewmodel.OnSignedOut = async () => await WebContentView.WebView.EvaluateJavaScriptAsync("window:getSignInfo()");
		}

		internal Views.Common.WebContentView WebContentView => webContentView;

		/// <summary>显示的回调</summary>
		internal Action AppearingCallback { get; set; }

		/// <summary>隐藏的回调</summary>
		internal Action DisappearingCallback { get; set; }

		protected override void OnCreate()
		{
			base.OnCreate();
			WebContentView.OnCreate();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			WebContentView.OnDestory();
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			// Only InitializeAsync runs on the first appearance; unlike the catering detail page,
			// no LoadCommand follows it.
			if (!Initialized)
			{
				await _viewmodel.InitializeAsync(() =>
				{
					Initialized = true;
				});
			}
			AppearingCallback?.Invoke();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			DisappearingCallback?.Invoke();
		}

		protected override bool OnBackButtonPressed()
		{
			// Web history is tried first; the page closes only when Back() returns false.
			if (WebContentView.Back()) return true;
			return base.OnBackButtonPressed();
		}
	}
}

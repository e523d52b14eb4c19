/*
 * Shows one customer's page in an embedded web view, loaded from a URL built from the customer id
 * and the stored token. The constructor gives the view model that URL plus delegates that run
 * script in the web view and reload it. Later lifecycle events are passed to the web view, the
 * view model is loaded on the first appearance, and the back button uses web history first.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer.Fb;
using System;
using System.Collections.Generic;
using System.Web;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Fb
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DetailPage : Base.BasePage
	{
		private readonly DetailViewModel _viewmodel;
		
		public DetailPage(Int64 id)
		{
			InitializeComponent();

			// One instance is both the web view's ViewModel and this page's field, so both talk to
			// the same state.
			WebContentView.ViewModel = _viewmodel = new DetailViewModel();

			_viewmodel.CustomerId = id;
			var options = new Dictionary<String, Object>
			{
				["id"] = id,
				["token"] = Services.PreferenceService.Token,
			};
			var url = ApiConstants.GeneralDistributionPath("/appWeb/pages/terminalCustomerForCatering/index", options);
			_viewmodel.InitSource(url);
			_viewmodel.EvaluateJavaScriptDelegate = async (js) => await WebContentView.WebView.EvaluateJavaScriptAsync(js);
			_viewmodel.ReloadWebView = () => WebContentView.WebView.Reload();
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
			// Disposed last, after the web view's own teardown has run.
			_viewmodel.Dispose();
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			// In this class, Initialized is set only by the callback given to InitializeAsync.
			// LoadCommand runs after that await, and only on an appearance where the flag was
			// still false.
			if(!Initialized)
			{
				await _viewmodel.InitializeAsync(() =>
				{
					Initialized = true;
				});
				_viewmodel.LoadCommand.Execute(null);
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
			// When Back() returns true, the press is consumed and the page stays open.
			if (WebContentView.Back()) return true;
			return base.OnBackButtonPressed();
		}
	}
}

/*
 * Opens a web page for editing an existing subsidiary or adding a new one, chosen by the id. The
 * constructor picks the URL, hands it to the view model, and sets the commit-success action to
 * call the caller's callback and then leave the page. Lifecycle events are passed to the web view,
 * the first appearance initializes the view model, and back presses go to web history first.
 */
using LanvoBex.Mobile.Core.Helpers;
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
	/// <summary>编辑</summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EditPage : Base.BasePage
	{
		private readonly EditViewModel _viewmodel;

		/// <summary>
		/// Both arguments are optional, so new EditPage() opens the add flow with no callback.
		/// </summary>
		public EditPage(Int64 id = 0, Action commitCallback = null)
		{
			InitializeComponent();

			WebContentView.ViewModel = _viewmodel = new EditViewModel();

			string url;
			// Any id above zero edits that record; for example, 42 gives edit/index?id=42. An id
			// of 0 or a negative id opens the add flow at add/selectPoi, with only the token in
			// the query.
			if (id > 0)
			{
				url = $"{ApiConstants.SubsidiaryPageUrl}/edit/index?id={id}&token={Services.PreferenceService.Token}";
			}
			else
			{
				url = $"{ApiConstants.SubsidiaryPageUrl}/add/selectPoi/index?token={Services.PreferenceService.Token}";
			}
			_viewmodel.InitSource(url);
			// A null callback is skipped. Otherwise the callback runs before the page is popped,
			// so it acts while this page is still on the stack.
			_viewmodel.CommitSucceedAction = async () =>
			{
				commitCallback?.Invoke();
				await NavigationHelper.PopPageAsync();
			};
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
			// Initialized is set here only from the InitializeAsync callback, so a later
			// appearance tries again if that callback has not run.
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
			if (WebContentView.Back()) return true;
			return base.OnBackButtonPressed();
		}
	}
}

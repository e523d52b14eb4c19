/*
 * Hosts an achievement board whose results show in a web view, linking view-model events to page
 * actions. Choices from a reused date popup are written back before a new search, and each search
 * is pushed to page script. While visible, Android input uses Pan mode, and the previous mode is
 * restored on leaving.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels.Achivement;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using Newtonsoft.Json;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace LanvoBex.Mobile.Core.Views.Achievement
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AchivementBoardPage : ToolbarPage, IHasStatusBarEffect
	{
		private readonly AchivementBoardViewModel _viewmodel;

		private PickMonthOrDatePopPage pickMonthOrDatePopPage;
		private WindowSoftInputModeAdjust _lastAjust;
		public AchivementBoardPage()
		{
			InitializeComponent();
			// BindingContext comes from the XAML, so this cast works only after
			// InitializeComponent.
			_viewmodel = (AchivementBoardViewModel) BindingContext;
			_viewmodel.DateFilterIsOpened += async (sender, obj) =>
			{
				// Built once and reused, so its starting show type and date are those of the first
				// opening.
				if (pickMonthOrDatePopPage == null)
				{
					pickMonthOrDatePopPage = new PickMonthOrDatePopPage(_viewmodel.ShowType, _viewmodel.SelectedDate, result =>
					{
						_viewmodel.SelectedDate = result.SelectedDate;
						_viewmodel.ShowType = result.ShowType;
						_viewmodel.RequestSearch();
					});
				}

				await this.ShowAsDownAsync(ViewFilter, pickMonthOrDatePopPage, paddAnchorTop: SearchEntry.Height + ViewFilter.Height + ContainerLayout.RowSpacing);
			};

			_viewmodel.SearchRequested += async (_, args) =>
			{
				var json = JsonConvert.SerializeObject(args.Data);
				// Serializing the JSON text again makes it a quoted JavaScript string, so goSearch
				// receives a string, not an object.
				await webview.EvaluateJavaScriptAsync("window.goSearch(" + JsonConvert.SerializeObject(json) + ")");
			};
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Saved so OnDisappearing can restore the mode used elsewhere.
			_lastAjust = Xamarin.Forms.Application.Current.On<Android>()
										.GetWindowSoftInputModeAdjust();
			Xamarin.Forms.Application.Current.On<Android>()
					.UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Pan);
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			Xamarin.Forms.Application.Current.On<Android>()
					.UseWindowSoftInputModeAdjust(_lastAjust);
		}
		public Color StatusBarColor => Color.White;
		public Xamarin.CommunityToolkit.Effects.StatusBarStyle StatusBarStyle => Xamarin.CommunityToolkit.Effects.StatusBarStyle.DarkContent;
	}
}

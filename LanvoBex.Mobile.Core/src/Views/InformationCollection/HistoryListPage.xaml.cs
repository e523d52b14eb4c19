/*
 * Shows a customer's history list: the constructor passes the transport arguments to the view
 * model created by the XAML, and the first appearance runs its asynchronous initialization.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels.InformationCollection;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Sfa;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class HistoryListPage : BasePage
	{
		private readonly HistoryListViewModel _viewmodel;

		public HistoryListPage (InformationCollectionTransportArgs args, bool hasSaleStandard = true)
		{
			InitializeComponent();

			// BindingContext is only available after InitializeComponent has built the XAML, and
			// this cast throws if it is not a HistoryListViewModel.
			_viewmodel = (HistoryListViewModel)BindingContext;
			_viewmodel.HasSaleStandard = hasSaleStandard;
			_viewmodel.Argument = args;
			_viewmodel.CustomerCode = args.CustomerCode;
			_viewmodel.CustomerName = args.CustomerName;
		}

		protected override async void OnAppearing()
		{
			// Later appearances skip reloading, because Initialized is set once initialization
			// finishes.
			if (Initialized)
			{
				return;
			}
			
			await _viewmodel.Initialize();
			Initialized = true;
		}
	}
}

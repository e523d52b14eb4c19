/*
 * Shows a customer's detail page. It builds its view model from the constructor arguments and
 * binds to it, but runs the view model's full initialization only on the first appearance. Later
 * appearances refresh visit info only when the selected date is today. On load it runs the bind
 * command and subscribes to the "VisitInfoLoaded" message, which adds a lazily loaded visit-record
 * view once, when permitted. On unload it runs the unbind command, invokes the back callback and
 * drops the subscription. The hardware back button is routed to the view model's back command.
 */
using System;
using LanvoBex.Mobile.Core.Effects;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Customer.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Printer;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
	[EventTrack("CpCustomerDetailPage")]
	public partial class ConsumerGoodsCustomerDetailPage : BasePage
	{
		private readonly CpCustomerDetailViewModel _viewmodel;
		private bool Initialized { get; set; }
		private readonly LazyView<VisitRecordView> _visitRecordViewLazy = new LazyView<VisitRecordView>();
		private long CustomerId { get; }
		private bool IsDownloaded { get; }
		private BusinessCustomerType CustomerType { get; }
		private Action UnloadedCallback { get; }
		private bool IsFromEdit { get; set; }

		public ConsumerGoodsCustomerDetailPage(long id,
			bool isDownloaded,
			Action backCallback = null,
			BusinessCustomerType customerType = BusinessCustomerType.Cp,
			bool popSelf = false,
			bool fromEdit = false)
		{
            IsFromEdit = fromEdit;
			CustomerId = id;
			IsDownloaded = isDownloaded;
			CustomerType = customerType;
			_viewmodel = new CpCustomerDetailViewModel(id, isDownloaded, customerType)
			{
				PopSelf = popSelf
			};
			InitializeComponent();
			BindingContext = _viewmodel;
			UnloadedCallback = backCallback;
			// Besides running on unload, the callback is also attached to the view model's
			// DetailPagePoped event.
			if (backCallback != null) _viewmodel.DetailPagePoped += (_, _) => backCallback();
		}

		protected override bool OnBackButtonPressed()
		{
			_viewmodel.BackCommand.Execute(null);
			// Returning true stops the platform from popping the page itself, leaving navigation
			// to BackCommand.
			return true;
		}

		public Action ClearUnreadCallback { set => _viewmodel.ClearUreadCallback = value; }

		#region 事件回调
		private void OnUnitTapped(object sender, EventArgs args)
		{
			TooltipEffect.SetTooltipVisible(sender as Element, true);
		}
		private void OnLoaded(object sender, EventArgs e)
		{
			_viewmodel.OnBindCommand?.Execute(null);
			MessagingCenter.Instance.Subscribe<CpCustomerDetailViewModel>(this, "VisitInfoLoaded", VisitInfoCallback);
		}
		private async void VisitInfoCallback(CpCustomerDetailViewModel a)
		{
			// Skips when visit records aren't granted or the view was already added, so repeated
			// messages never add it twice.
			if (!_viewmodel.IsVisitRecordGranted || _visitRecordViewLazy.IsLoaded) return;
			try
			{
				await _visitRecordViewLazy.LoadViewAsync();
				InfoLayout.Children.Add(_visitRecordViewLazy);
			}
			catch (Exception ex)
			{
				ex.Track();
			}
		}
		private void OnUnloaded(object sender, EventArgs e)
		{
			_viewmodel.OnUnBindCommand?.Execute(null);
			UnloadedCallback?.Invoke();
			// Undoes the OnLoaded subscription so the page stops receiving visit-info messages
			// once unloaded.
			MessagingCenter.Instance.Unsubscribe<CpCustomerDetailViewModel>(this, "VisitInfoLoaded");
		}
		protected override void OnAppearing()
		{
			if (Initialized)
			{
				// On return visits only today's date is re-requested, with true as the second
				// argument.
				if (_viewmodel.SelectDate.Date == DateTime.Today)
				{
					_viewmodel.RequestVisitInfo(_viewmodel.SelectDate, true);
				}
			}
			else
			{
				// Set before Initialize so that only the first appearance runs the full
				// initialization.
				Initialized = true;
				_viewmodel.Initialize(CustomerId, IsDownloaded, CustomerType, IsFromEdit);
			}
		}
		#endregion
	}
}

/*
 * Backs a popup where the user picks one standard customer label, with the choices set by the
 * label type passed to Initialize. The caller sets CustId and calls Initialize before submitting.
 * Each item's selection callback clears the other items. Submit requires exactly one selected
 * label, sends it to the customer service, copies the same text into the local customer row and
 * any detail row, then closes the popup. Failures are tracked and shown as an alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;
using SQLite;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
	/// <summary>
	/// 标准客户标签设置弹窗 ViewModel
	/// </summary>
	public class StandardCustomerLabelSetDialogViewModel : ViewModelBase
	{
		private readonly ICustomerService _service = DependencyService.Resolve<ICustomerService>();
		private readonly ILocalDataService _localDataService = DependencyService.Resolve<ILocalDataService>();

		public ObservableRangeCollection<SelectableItemModel<string>> Labels { get; } =
			new ObservableRangeCollection<SelectableItemModel<string>>();

		private StandardCustomerLabelType Type { get; set; }

		internal long CustId { get; set; }

		internal void Initialize(StandardCustomerLabelType type)
		{
			Type = type;

			// Any other label type gives an empty list, so Submit can only report that no label
			// was chosen.
			var labels = type switch
			{
				StandardCustomerLabelType.FarmersMarketAttr => new List<string> { "一贸一店", "普通" },
				StandardCustomerLabelType.InvestType => new List<string> { "半包", "全包", "普通" },
				_ => new List<string>()
			};

			var items = new List<SelectableItemModel<string>>();
			foreach (var label in labels)
			{
				var item = new SelectableItemModel<string>(label, false, OnLabelSelected);
				items.Add(item);
			}
			Labels.ReplaceRange(items);
		}

		private void OnLabelSelected(bool isSelected, string label)
		{
			foreach (var item in Labels)
			{
				// Items are matched by label text and the isSelected flag is ignored, so choosing
				// "全包" clears "半包" and "普通".
				if (!string.Equals(item.Data, label))
				{
					item.IsSelected = false;
				}
			}
		}

		public ICommand CancelCommand => new AsyncCommand(async () =>
		{
			await NavigationHelper.PopPopupAsync();
		});

		public ICommand SubmitCommand => new AsyncCommand(async () =>
		{
			var selectedItems = Labels.Where(t => t.IsSelected).ToList();
			if (selectedItems.Count == 0)
			{
				await DialogService.AlertAsync("请选择标签");
				return;
			}

			// Rejects several selections here as well, without relying on the callback.
			if (selectedItems.Count > 1)
			{
				await DialogService.AlertAsync("只能选择一个标签");
				return;
			}

			var labelText = selectedItems[0].Data;

			try
			{
				// The server is called first, so if it throws, the local rows stay unchanged and
				// the popup stays open.
				await _service.SetStandardCustomerLabelAsync(CustId, (int)Type, labelText);

				await _localDataService.RunTruncationAsync(connection =>
				{
					var customer = connection.Table<CustomerEntity>().FirstOrDefault(t => t.Id == CustId);
					// The detail row may be absent and is only written when found.
					var detail = connection.Table<CustomerCpDetailEntity>().FirstOrDefault(t => t.Id == CustId);

					// For a type outside these cases, the rows are written back without changes.
					switch (Type)
					{
						case StandardCustomerLabelType.FarmersMarketAttr:
							customer.StdCustFarmersMarketAttr = labelText;
							if (detail != null)
								detail.StdCustFarmersMarketAttr = labelText;
							break;
						case StandardCustomerLabelType.InvestType:
							customer.StdCustInvestType = labelText;
							if (detail != null)
								detail.StdCustInvestType = labelText;
							break;
					}

					connection.Update(customer);
					if (detail != null)
						connection.Update(detail);
				});

				await NavigationHelper.PopPopupAsync();
			}
			catch (Exception ex)
			{
				ex.Track();
				await DialogService.AlertAsync("设置标签失败");
			}
		});

		~StandardCustomerLabelSetDialogViewModel()
		{
			Labels.Clear();
		}
	}
}

/*
 * Hosts the price approval screen with two tabbed lists, one for Sedo orders and one for orders.
 * Changing TabIndex moves IsActive from the old list to the new one, and each command acts on
 * whichever list CurrentViewModel resolves to. Approve and reject both open an AlertApprovalPage
 * whose commit callback runs CommitApprovalAsync, which submits through the current list. Init
 * activates the first tab and selects position 0 in each list's own tabs.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Component.Widget.TabView;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PriceAudit
{
  public class PriceAuditMainViewModel : ViewModelBase
  {
    /// <summary>
    /// Starts at -1 so that the first assignment of 0 in Init gets past the equality check.
    /// </summary>
    int _tabIndex = -1;
    public BasePriceAuditListViewModel[] ViewModels { get; } =
      { new SedoAuditListViewModel(), new OrderAuditListViewModel() };

    public PriceAuditMainViewModel()
    {
    }

    public Action BackAction { get; set; }

    public int TabIndex
    {
      get => _tabIndex;
      set
      {
        if (value == _tabIndex) return;
        // Deactivates the list for the old index before the field changes; while _tabIndex is -1
        // this is the first list.
        CurrentViewModel.IsActive = false;
        SetProperty(ref _tabIndex, value);
        CurrentViewModel.IsActive = true;
      }
    }

    /// <summary>
    /// Clamps the index into range: -1 gives ViewModels[0], and 5 with two lists gives
    /// ViewModels[1].
    /// </summary>
    public BasePriceAuditListViewModel CurrentViewModel => ViewModels[Math.Max(0, Math.Min(TabIndex, ViewModels.Length - 1))];

    public override ICommand BackCommand => new Command(() =>
    {
      BackAction?.Invoke();
      OnBackClick();
    });

    public ICommand ShowMoreProductCommand => new AsyncCommand<PriceAuditItemModel>(async model =>
    {
      await NavigationHelper.PushPopupAsync<PriceAuditDetailPage>(new PriceAuditDetailPage(model, CurrentViewModel.OrderType)
      {
        ApprovedCallback = CurrentViewModel.RefreshDatas
      });
    });

    public ICommand ShowCustomerInfoCommand => new AsyncCommand<long>(async (custId) =>
    {
      var page = new StoreInfoPopPage(custId);
      await page.ShowAsync();
    });

    public ICommand ShowApprovalProcessInfoCommand => new AsyncCommand<long>(async (id) =>
    {
      var page = new PriceApprovalProcessAlertPage(id,CurrentViewModel.OrderType);
      await page.ShowAsync();
    });

    public ICommand BillDetailCommand => new AsyncCommand<PriceAuditItemModel>(item =>
    {
      return CurrentViewModel.BillDetailAsync(item,()=>{
        CurrentViewModel.RefreshPendingItemsCommand.Execute(null);
      });
    });

    public ICommand ShowApproveCommand => new AsyncCommand<PriceAuditItemModel>(async item =>
    {
      // Declared as null first so the commit callback can refer to the page it belongs to.
      AlertApprovalPage submitAlert = null;
      submitAlert = new AlertApprovalPage("审批意见", item.Justification, ApprovalAlertType.Agree,item.ApprovalTypeName)
      {
        CommitCallback = () =>
        {
          CommitApprovalAsync(item.Id, submitAlert);
        }
      };
      await submitAlert.ShowAsync();
    });

    public ICommand ShowRejectCommand => new AsyncCommand<PriceAuditItemModel>(async item =>
    {
      AlertApprovalPage submitAlert = null;
      submitAlert = new AlertApprovalPage("审批意见", item.Justification, ApprovalAlertType.Refused,item.ApprovalTypeName)
      {
        CommitCallback = () =>
        {
          // A rejection needs a written reason; with empty text the page stays open and only a
          // toast is shown.
          if (string.IsNullOrEmpty(submitAlert.EditContent))
          {
            DialogService.Toast("请填写原因");
            return;
          }
          CommitApprovalAsync(item.Id, submitAlert);
        }
      };
      await submitAlert.ShowAsync();
    });

    public void Init()
    {
      TabIndex = 0;
      foreach (var viewModel in ViewModels)
      {
        viewModel.TabChangedCommand.Execute(new TabSelectionChangedEventArgs { NewPosition = 0 });
      }
    }

    /// <summary>
    /// Runs unawaited from the page callback. A true result refreshes the list, and the alert page
    /// closes whenever no exception is thrown. On an exception only a toast is shown and the page
    /// stays open.
    /// </summary>
    private async void CommitApprovalAsync(long orderId, AlertApprovalPage alertPage)
    {
      DialogService.ShowLoading();
      await Invoker.GuardAsync(async () =>
      {
        var result = await CurrentViewModel.CommitApprovalAsync(orderId, alertPage);
        DialogService.HideLoading();
        if (result)
        {
          await DialogService.AlertAsync("提交成功");
          CurrentViewModel.RefreshDatas();
        }
        await alertPage.HideAsync();
      }, async (exception) =>
      {
        DialogService.HideLoading();
        DialogService.Toast(exception.GetPromptMessage());
        await Task.CompletedTask;
      });
    }
  }
}

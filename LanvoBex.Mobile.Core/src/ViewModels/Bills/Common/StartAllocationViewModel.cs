/*
 * Drives the allocation of a subsidiary order to a distributor branch.
 * SelectDistributorBranchCommand opens a picker fed by SearchDistributorAsync, and the pick
 * callback copies the branch id and name plus its customer id and name into bindable properties.
 * AllocationOrderAsync then sends those ids with SubsidiaryOrderId and calls allocationAction on
 * success. The caller sets SubsidiaryId and SubsidiaryOrderId before the picker or the allocation
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
  public class StartAllocationViewModel: ViewModelBase
  {
    string _distributorName;
    string _custName;
    long _distributorId;
    long _custId;
    public string DistributorName
    {
      get { return _distributorName; }
      set
      {
        SetProperty(ref _distributorName, value);
      }
    }

    public long DistributorId
    {
      get { return _distributorId; }
      set
      {
        SetProperty(ref _distributorId, value);
      }
    }

    public string CustName
    {
      get { return _custName; }
      set
      {
        SetProperty(ref _custName, value);
      }
    }

    public long CustId
    {
      get { return _custId; }
      set
      {
        SetProperty(ref _custId, value);
      }
    }
    public long SubsidiaryId { get; set; }
    public long SubsidiaryOrderId { get; set; }

    IBaseDataService _baseService = new BaseDataService();
    ISubsidiaryOrderService _subsidiaryOrderService = new SubsidiaryOrderService();

    public Action allocationAction { get; set; }

    public StartAllocationViewModel()
    {
    }

    //选择经销商分公司
    public ICommand SelectDistributorBranchCommand => new Command(async () =>
    {
      await NavigationHelper.PushPopupAsync(new GeneralDataPickPage("选择经销商", SearchDistributorAsync, 50, false)
      {
        SelectCallback = async (result) =>
        {
          DistributorName = result.Name;
          DistributorId = result.Id;
          CustName = result.Extends["CustName"] as string;
          // Convert.ToInt64 turns a null value into 0 and accepts boxed numbers or numeric
          // strings.
          CustId = Convert.ToInt64(result.Extends["CustId"]);
          await NavigationHelper.PopPopupAsync();
        }
      });
    });

    private async Task<List<GeneralPickDataModel>> SearchDistributorAsync(string keyword, int pageNumber, int pageSize, CancellationToken cancellationToken = default)
    {
      // Each call returns the full branch list for SubsidiaryId whatever keyword or page is
      // passed, and the customer id and name ride along in Properties.
      var list = await _baseService.QuerySubCustDistributorsAsync(SubsidiaryId, default);
      return list.Select(t => new GeneralPickDataModel()
      {
        Id = t.BranchId,
        Name = t.BranchName,
        Properties = new Dictionary<string, object>
        {
          ["CustId"] = t.CustId,
          ["CustName"] = t.CustName,
        }
      }).ToList();
    }

    public async Task AllocationOrderAsync()
    {
      try
      {
        // Zero or a negative value means no branch has been picked yet, so nothing is sent.
        if (DistributorId <= 0L)
        {
          DialogService.Toast("请选择经销商");
          return;
        }
        DialogService.ShowLoading("正在分配客户");
        await _subsidiaryOrderService.AllocationAsync(new SubsidiaryOrderAllotDto
        {
          CustomerId = CustId,
          SubsidiaryOrderId = SubsidiaryOrderId,
          BranchId = DistributorId
        });
        DialogService.HideLoading();
        // Waits 300 ms after hiding the loading dialog before the success toast, then 400 ms more
        // before handing control to allocationAction.
        await Task.Delay(300);
        DialogService.Toast("分配成功");
        await Task.Delay(400);
        allocationAction();
      }
      catch (Exception exn)
      {
        // A failure anywhere in the try block closes the loading dialog and shows a message built
        // from the exception.
        DialogService.HideLoading();
        await DialogService.AlertAsync(HttpHelper.ConvertMessageForHttpException(exn));
      }
    }
  }
}

/*
 * Loads sales routes page by page for a picker, filtered by distributor and by a name-or-code
 * search. Setting DistributorId or SearchText starts a refresh without awaiting it. Each result is
 * wrapped as a SheetItemObj titled with its sale line name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.Views.Common;

namespace LanvoBex.Mobile.Core.ViewModels.BaseData
{
  public class PickSalesRouteViewModel : BaseListPagingViewModel<SheetItemObj>
  {
    private IBaseDataService _baseDataService;
    
    string _searchText;
    public string SearchText
    {
      get => _searchText;
      set
      {
        _searchText = value;
        RefreshAsync();
      }
    }

    long _distributorId;
    public long DistributorId
    {
      get => _distributorId;
      set
      {
        _distributorId = value;
        RefreshEnabled = true;
        RefreshAsync();
      }
    }

    public PickSalesRouteViewModel()
    {
      _baseDataService = GetService<IBaseDataService>();
    }

    protected override Task<List<SheetItemObj>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
    {
      return _baseDataService.QuerySalesRouteAsync(new SalesRouteQueryDto
      {
        DistributorId = DistributorId,
        NameOrCodeLike = SearchText
      }, new Data.Request.Query.QueryPageParams(pageNumber, PageSize), cancellationToken).ContinueWith(task =>
      {
        // task.Result rethrows a failed or cancelled query as an AggregateException, and a null
        // service result yields null instead of an empty list.
        var res = task.Result;
        if (res == null) return null;
        var list = res.Select(item => new SheetItemObj(item, item.SaleLineName));
        if (list == null) return null;
        return list.ToList();
      }, cancellationToken);
    }
  }
}

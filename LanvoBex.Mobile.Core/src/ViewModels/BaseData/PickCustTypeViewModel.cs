/*
 * Supplies a single-select list of customer types. Init stores the title and the preselected id.
 * Refersh fetches one page of up to 100 terminal customer types and puts a placeholder entry in
 * front. GetSelectItem maps a tapped row back to the cached item by its index.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.BaseData
{
  public class PickCustTypeViewModel : BaseSingleSlectViewModel<Data.Models.BaseData.CustTypeItemDto>
  {
    const int PageSize = 100;
    IBaseDataService _baseDataService;

    string _selectTitle;
    string _selectedId;

    public string SelectTitle
    {
      get => _selectTitle;
      set => SetProperty(ref _selectTitle, value);
    }

    List<Data.Models.BaseData.CustTypeItemDto> _items = new List<Data.Models.BaseData.CustTypeItemDto>();

    public PickCustTypeViewModel()
    {
      ShowSearchBar = false;
      _baseDataService = GetService<IBaseDataService>();
      // With load-more disabled, the list holds at most the first PageSize (100) results plus the
      // placeholder.
      LoadMoreEnable = false;
    }

    public void Init(string title, string selectedId)
    {
      SelectTitle = title;
      _selectedId = selectedId;
    }

    public override async Task<IEnumerable<SingleSelectItem>> Refersh()
    {
      _items = await _baseDataService.QueryCustTypeItemsAsync(new CustTypeItemQueryDto()
      {
        CustChannelTypeId = 1,
        IsOnlyTerminalCustomerType = true,
        PageNumber = 1,
        PageSize = PageSize,
      });
      // The placeholder sits at index 0, so row positions match _items: position 0 returns the
      // placeholder and position 1 returns the first fetched type.
      _items.Insert(0, new Data.Models.BaseData.CustTypeItemDto
      {
        Code = "none",
        Name = "请选择"
      });
      return _items?.Select(item => new SingleSelectItem
      {
        Content = item.Name,
        IsSelected = string.Equals(_selectedId, item.Id)
      });
    }

    public override Data.Models.BaseData.CustTypeItemDto GetSelectItem(int position)
    {
      return _items[position];
    }
  }
}

/*
 * Supplies channel types for a single-choice list, fetched for the Cp business line and kept for
 * later refreshes, and marks as selected the entry whose Code equals the code passed in. A picked
 * position maps back to its DTO by index into the kept sequence.
 */
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.PhotoInspection
{
    public class SelecteChangelTypesViewModel : BaseSingleSlectViewModel<CustomerChannelTypeLookupDto>
    {
        IEnumerable<CustomerChannelTypeLookupDto> _changelTypes;
        IBaseDataService _baseService;
        public SelecteChangelTypesViewModel(string selectCode = null)
        {
            SelectCode = selectCode;
            _baseService = GetService<IBaseDataService>();
            OnRefresh();
        }
        public string SelectTitle => "选择渠道";
        public string SelectCode { get; set; }

        public override CustomerChannelTypeLookupDto GetSelectItem(int position) =>
            _changelTypes.ElementAt(position);
        public override async Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            return await Task.Run(async () =>
             {
                 IEnumerable<CustomerChannelTypeLookupDto> channelTypeLookupDtos;


                 // A null or empty cache triggers a fresh fetch, so an empty result is fetched
                 // again on the next refresh; the ContinueWith stores the result in the cache as
                 // it passes it on.
                 if (_changelTypes == null || !_changelTypes.Any())
                     channelTypeLookupDtos = await _baseService.LookupPhotoChuckCustomerChannelTypeAsync(bussLineId: (long)BusinessLineEnum.Cp).ContinueWith(task =>
                        {
                            return _changelTypes = task.Result;
                        });
                 else
                     channelTypeLookupDtos = _changelTypes;
                 // A null lookup result makes Refersh return null; otherwise each entry keeps the
                 // cache's order, which GetSelectItem relies on.
                 var result = channelTypeLookupDtos?.Select(item => new SingleSelectItem()
                 {
                     Content = item.Name,
                     IsSelected = string.Equals(SelectCode, item.Code)
                 });
                 return result;
             });
        }
    }
}

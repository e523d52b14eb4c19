/*
 * Builds a fixed list of activity check statuses for a multi-select picker and maps the user's
 * picks back to status lookups. Refersh creates one lookup for each enum value from 1 to 3 and
 * stores it in _statusList. It turns each lookup into a picker item, pre-ticking those in the list
 * given to the constructor. GetSelectedItems then matches ticked items back to lookups by display
 * text, so Refersh must run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;

namespace LanvoBex.Mobile.Core.ViewModels.PhotoInspection
{
    public class PhotoCheckStatusViewModel : BaseMultiSelectViewModel<PhotoCheckStatusLookupDto>
    {
        /// <summary>
        /// Set only by Refersh and read by GetSelectedItems to map picker text back to lookups.
        /// </summary>
        private IEnumerable<PhotoCheckStatusLookupDto> _statusList;
        private List<ActivityCheckStatusEnum> _selectedStatusList;

        public PhotoCheckStatusViewModel(List<ActivityCheckStatusEnum> StatusList = null)
        {
            // A null argument becomes an empty list, so Refersh can loop over it without a check.
            _selectedStatusList = StatusList ?? new List<ActivityCheckStatusEnum>();
        }
        public string SelectTitle
        {
            get
            {
                return "选择执行状态";
            }
        }

        public override List<PhotoCheckStatusLookupDto> GetSelectedItems()
        {
            // Items comes from the base class and holds the picker rows currently shown.
            var selectedItems = new List<SingleSelectItem>();
            foreach (var item in Items)
            {
                if (item.IsSelected)
                {
                    selectedItems.Add(item);
                }
            }

            var list = new List<PhotoCheckStatusLookupDto>();
            foreach (var item in selectedItems)
            {
                foreach (var statusLookupDto in _statusList)
                {
                    // Matching is by display name only: a lookup is returned once for each ticked
                    // item whose Content equals its Name.
                    if (item.Content == statusLookupDto.Name)
                    {
                        list.Add(statusLookupDto);
                    }
                }
            }

            return list;
        }

        public override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            var list = new List<PhotoCheckStatusLookupDto>();

            for (int i = 1; i <= 3; i++)
            {
                PhotoCheckStatusLookupDto dto = new PhotoCheckStatusLookupDto();
                // Casting 1, 2 and 3 gives exactly three entries.
                dto.photoCheckStatusEnum = (ActivityCheckStatusEnum)i;
                dto.Name = dto.photoCheckStatusEnum.GetDescription();
                list.Add(dto);
            }
            _statusList = list;
            // Select is lazy, so each enumeration of the returned sequence builds new
            // SingleSelectItem objects.
            return Task.FromResult(_statusList.Select(item =>
            {
                var model = new SingleSelectItem() { Content = item.Name };
                foreach (var status in _selectedStatusList)
                {
                    // The break keeps a true result: with pre-selection [2], item 2 ends true and
                    // items 1 and 3 end false.
                    model.IsSelected = status == item.photoCheckStatusEnum;
                    if (model.IsSelected)
                    {
                        break;
                    }
                }
                return model;
            }));
        }
    }
}

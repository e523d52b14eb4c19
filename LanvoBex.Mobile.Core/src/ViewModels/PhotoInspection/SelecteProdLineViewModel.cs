/*
 * Offers a fixed list of product lines for a single choice, marks the one whose Id equals the
 * given id as selected, and maps a picked position back to the list by index.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Core.ViewModels.PhotoInspection
{
    /// <summary>
    /// 选择产品线VM
    /// </summary>
    public class SelecteProdLineViewModel : BaseSingleSlectViewModel<BaseLookUpDto>
    {

        /// <summary>
        /// 标题
        /// </summary>
        public string SelectTitle => "选择产品线";
        /// <summary>
        /// OKR推送业务线
        /// </summary>
        private List<BaseLookUpDto> BusinessLines { get; set; }
        private long AlreadySelect { get; }

        public SelecteProdLineViewModel(List<BaseLookUpDto> businessLines, long businessLineId)
        {
            // A null list becomes empty, so Refersh yields no items.
            BusinessLines = businessLines ?? new List<BaseLookUpDto>();
            AlreadySelect = businessLineId;
        }

        public override BaseLookUpDto GetSelectItem(int position) =>
            BusinessLines[position];

        /// <summary>
        /// Built synchronously; item order matches BusinessLines, which keeps positions valid for
        /// GetSelectItem.
        /// </summary>
        public override Task<IEnumerable<SingleSelectItem>> Refersh() =>
            Task.FromResult(BusinessLines.Select(businessLine => new SingleSelectItem() { Content = businessLine.Name, IsSelected = AlreadySelect == businessLine.Id }));
    }
}

/*
 * Offers a given list of customer sub-types for single selection, marking the entry whose Id
 * equals the id passed in. Refersh turns each sub-type into a display item in list order.
 * GetSelectItem maps a picked position back to the entry at the same index, so the two stay
 * aligned only while the list is unchanged.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// 小类型选择
    /// </summary>
    public class SelectCustomerSmallTypeViewModel : BaseSingleSlectViewModel<CustomerChildTypeDto>
    {
        /// <summary>
        /// 数据源
        /// </summary>
        private List<CustomerChildTypeDto> _dataSource;

        /// <summary>
        /// 选择id
        /// </summary>
        private long _selectId;

        /// <summary>
        /// 标题
        /// </summary>
        public string SelectTitle { get; set; }

        /// <summary>
        /// 空数据
        /// </summary>
        private IEnumerable<SingleSelectItem> _empty = new List<SingleSelectItem>();

        /// <summary>
        /// 构造
        /// </summary>
        public SelectCustomerSmallTypeViewModel(List<CustomerChildTypeDto> data,long selectId)
        {
            _dataSource = data;
            _selectId = selectId;
        }

        /// <summary>
        /// 返回绑定数据
        /// </summary>
        /// <returns></returns>
        public override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            if (_dataSource == null)
            {
                return Task.FromResult(_empty);
            }
            // Select is deferred, so items are built when the caller enumerates them. Example: ids
            // 3, 5, 8 with a selected id of 5 mark only the second item.
            return Task.FromResult(_dataSource.Select(smallType =>
            {
                return new SingleSelectItem()
                {
                    Content = smallType.Name,
                    IsSelected=(_selectId==smallType.Id)
                };
            }));
        }

        /// <summary>
        /// 获取绑定的数据
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override CustomerChildTypeDto GetSelectItem(int position)
        {
            // The position must lie within the list; a null list or an out-of-range index throws.
            return _dataSource[position];
        }
    }
}

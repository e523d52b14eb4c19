/*
 * Presents a given list of customer-employee links for single selection under a fixed title,
 * showing each employee's name. The entry whose EmpId equals the already-selected id is marked.
 * Refersh builds the items and GetSelectItem maps a picked position back to the entry at the same
 * index.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// 业务员单项选择
    /// </summary>
    public class SelectEmployeeSingleViewModel : BaseSingleSlectViewModel<CustomerEmployeeRelDto>
    {
        /// <summary>
        /// 已选择的业务员id
        /// </summary>
        private long? _alreadySelectId;

        /// <summary>
        /// 数据
        /// </summary>
        private List<CustomerEmployeeRelDto> _items;

        /// <summary>
        /// 构造
        /// </summary>
        public SelectEmployeeSingleViewModel(List<CustomerEmployeeRelDto> items, long? alreadySelectId)
        {
            _alreadySelectId = alreadySelectId;
            _items = items;
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string SelectTitle
        {
            get => "选择业务员";
        }


        /// <summary>
        /// 获取选中的item
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override CustomerEmployeeRelDto GetSelectItem(int position)
        {
            // The position must be within the list; it matches an item's index because Refersh
            // keeps list order.
            return _items[position];
        }

        /// <summary>
        /// 刷新获取item
        /// </summary>
        /// <returns></returns>
        public async override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            return await Task.Run(() =>
            {
                // With no id selected nothing is marked, and a null list yields a null result
                // rather than an empty one. Select is deferred, so the items are built when the
                // caller enumerates them, not inside Task.Run.
                return _items?.Select(item =>
                {
                    return new SingleSelectItem()
                    {
                        Content = item.EmpName,
                        IsSelected = (_alreadySelectId.HasValue && ((long)_alreadySelectId) == item.EmpId)
                    };
                });
            });

        }
    }
}

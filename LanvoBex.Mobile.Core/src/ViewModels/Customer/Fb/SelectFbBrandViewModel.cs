/*
 * Single-select list of F&B brands with a search bar. A non-empty list passed to the constructor
 * is used as the fixed source. Otherwise Refersh queries the customer service by SearchText, using
 * the base class's cancellation token. ConvertItems wraps each brand in a selectable item, marking
 * the one whose Id equals SelectedId, and GetSelectItem maps a list position back to its brand.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

using LanvoBex.Mobile.Data.Models.Customer.Fb;
using LanvoBex.Mobile.Data.Request.Customer.Fb;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Fb
{
    /// <summary>
    /// 选择批发客户品牌
    /// </summary>
    public class SelectFbBrandViewModel : BaseSingleSlectViewModel<BrandResDto>
    {
        /// <summary>
        /// 客户服务
        /// </summary>
        private ICustomerService _customerService;
        /// <summary>
        /// 品牌项
        /// </summary>
        private List<BrandResDto> _items;

        /// <summary>
        /// 选择批发客户品牌构造函数
        /// </summary>
        /// <param name="brandDtos"></param>
        public SelectFbBrandViewModel(List<BrandResDto> brandDtos = null)
        {
            ShowSearchBar = true;
            _customerService = GetService<ICustomerService>();
            // A null argument becomes an empty list, which makes Refersh query the service.
            _items = brandDtos ?? new List<BrandResDto>();
            SelectTitle = "选择品牌";
        }

        /// <summary>
        /// 已选Id
        /// </summary>
        public long SelectedId { get; set; }

        /// <summary>
        /// 刷新方法
        /// </summary>
        /// <returns></returns>
        public override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            // True when the list is null or empty. In that case the service is queried; otherwise
            // the preloaded list is used.
            if (!(_items?.Count > 0))
            {
                return _customerService.QueryFbBrandsAsync(new BrandQueryDto
                {
                    CodeOrName = SearchText
                }, RequestCancellationTokenSource.Token).ContinueWith(task =>
                {
                    return ConvertItems(task.Result);
                });
            }
            else
            {
               // The preloaded brands are returned as they are; SearchText is not applied to them
               // here.
               return Task.FromResult(ConvertItems(_items));
            }
        }

        /// <summary>
        /// 返回可选项
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        private IEnumerable<SingleSelectItem> ConvertItems(List<BrandResDto> res)
        {
            if (res == null)
                return null;
            // The Select is deferred, so IsSelected is evaluated against SelectedId when the items
            // are enumerated, not when Refersh is called.
            return res.Select(item => new SingleSelectItem<BrandResDto>()
            {
                Content = item.Name,
                IsSelected = SelectedId == item.Id,
                Item = item
            });
        }

        /// <summary>
        /// 获取选中项
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override BrandResDto GetSelectItem(int position)
        {
            // Cast throws if Items holds a different item type, and ElementAt throws for an
            // out-of-range position. A null element returns null.
            return Items.Cast<SingleSelectItem<BrandResDto>>().ElementAt(position)?.Item;
        }
    }
}

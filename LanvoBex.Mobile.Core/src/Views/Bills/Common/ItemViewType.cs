/*
 * View kinds: a bill detail row or a load-more row.
 */
namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    public enum ItemViewType
    {
        ItemBillDetail = 0,
        ItemLoadMore = 1,
    }
}

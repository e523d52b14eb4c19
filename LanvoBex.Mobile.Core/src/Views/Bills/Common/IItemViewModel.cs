/*
 * Contract for bill item view models that report their view type.
 */
namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    public interface IItemViewModel
    {
        ItemViewType ItemViewType { get; }
    }
}

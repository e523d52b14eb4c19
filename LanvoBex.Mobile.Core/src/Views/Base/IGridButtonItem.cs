/*
 * Contract for grid button items that report whether they are normal buttons or add buttons.
 */
namespace LanvoBex.Mobile.Core.Views.Base
{
    public interface IGridButtonItem
    {
        GridButtonItemType GetItemType { get; }
    }
}

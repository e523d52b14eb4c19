/*
 * Item kinds: main, detail and divider.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public enum ItemType
    {
        Main = 0,

        Detail = 1,

        Divider = 2,
    }
}

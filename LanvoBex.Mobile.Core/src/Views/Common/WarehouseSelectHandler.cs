/*
 * Callback that receives a selected warehouse's id and name.
 */
namespace LanvoBex.Mobile.Core.Views.Common
{
    public delegate void WarehouseSelectedHandler(long id,string name);
}

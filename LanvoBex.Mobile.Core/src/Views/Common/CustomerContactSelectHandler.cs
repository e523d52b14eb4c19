/*
 * Callback that receives a selected contact's id, address, name and phone number.
 */
namespace LanvoBex.Mobile.Core.Views.Common
{
    public delegate void CustomerContactSelectedHandler(long id, string address, string name, string phoneNumber);
}

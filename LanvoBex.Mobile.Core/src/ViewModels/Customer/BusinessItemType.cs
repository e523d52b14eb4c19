/*
 * Which earlier business record an item shows: the last one or the one before it.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public enum BusinessItemType
    {
        LastTime = 0,

        BeforeLastTime = 1,
    }
}

/*
 * Virtual order direction: a normal order (0) or a return (1).
 */
namespace LanvoBex.Mobile.Data.Enums
{
    public enum VirtualOrderType
    {
        Normal=0,
        Return=1
    }
}

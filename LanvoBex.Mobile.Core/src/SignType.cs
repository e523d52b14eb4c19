/*
 * Sign direction: in or out.
 */
namespace LanvoBex.Mobile.Core
{
    public enum SignType
    {
        In,
        Out,
    }
}

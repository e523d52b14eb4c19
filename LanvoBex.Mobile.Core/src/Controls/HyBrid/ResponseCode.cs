/*
 * Outcome of a hybrid web call: success, error or exception.
 */
namespace LanvoBex.Mobile.Core.Controls.HyBrid
{
    public enum ResponseCode
    {
        Succeed,
        Error,
        Exception
    }
}

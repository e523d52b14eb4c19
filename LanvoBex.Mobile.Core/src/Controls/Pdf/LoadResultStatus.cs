/*
 * Outcome of a load in the Pdf controls: success or error.
 */
namespace LanvoBex.Mobile.Core.Controls.Pdf
{
    public enum LoadResultStatus
    {
        Success,
        Error,
    }
}

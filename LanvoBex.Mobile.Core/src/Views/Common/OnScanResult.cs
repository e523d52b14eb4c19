/*
 * Callback that receives one ZXing scan result.
 */
using ZXing;

namespace LanvoBex.Mobile.Core.Views.Common
{
    public delegate void OnScanResult(Result result);
}

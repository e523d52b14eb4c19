/*
 * App-wide static settings: a back-press flag, a debug flag, and the font scaling factor read from
 * the platform service.
 */
using LanvoBex.Mobile.Core.Services;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Seedwork
{
    public class GlobalSettings
    {
        public static bool CanBackPressed { get; set; } = true;
        
        public static bool DebugMode { get; set; } = false;
        
        public static double FontScalingFactor
        {
            get
            {
                try
                {
                    // Returns 1 when no IPlatformService is registered, when the service reports
                    // no value, or when the lookup throws.
                    return DependencyService.Get<IPlatformService>()?.FontScalingFactor ?? 1;
                }
                catch
                {
                    return 1;
                }
            }
        }
    }
}

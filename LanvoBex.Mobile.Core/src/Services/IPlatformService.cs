/*
 * Platform hooks for shared code: status bar height, font scaling, dispatching an action,
 * rendering watermark text into image bytes of a given size, launch state, exit and page
 * orientation.
 */
using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Services
{
    public interface IPlatformService
    {
        int StatusBarHeight { get; }

        void DispatchAsync(Action action);

        double FontScalingFactor { get; }

        Task<byte[]> WaterMarkerAsync(int width, int height, string[] waterMarker);

        bool IsLaunchFinished();

        void ExitApp();

        /// <summary>
        /// The orientation the current page asks for.
        /// </summary>
        PageOrientation PageOrientation { get; set; }
    }
}

/*
 * Reports whether the main display is currently in landscape orientation, using Xamarin.Essentials
 * display info.
 */
using System;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class DeviceHelper
    {

        public static Boolean isLandscape()
        {
            return DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Landscape;
        }

    }
}

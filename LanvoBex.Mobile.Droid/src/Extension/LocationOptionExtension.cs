/*
 * Builds the AMap location client option from the app's LocationOption. It translates the mode
 * enum, fills in a default interval and applies a fixed network timeout. Durations are converted
 * to whole milliseconds because the native option holds them as long values.
 */
using Android.Content;
using Android.Locations;
using Com.Amap.Api.Location;
using Android.OS;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Models.Map;
using System;

namespace LanvoBex.Mobile.Droid.Extension
{
    public static class LocationOptionExtension
    {
        /// <summary>
        /// Sport and Transport map directly, and every other purpose falls back to SignIn.
        /// </summary>
        private static AMapLocationClientOption.AMapLocationPurpose ConvertPurpose(this LocationPurpose purpose)
        {
            return purpose switch
            {
                LocationPurpose.Sport => AMapLocationClientOption.AMapLocationPurpose.Sport,
                LocationPurpose.Transport => AMapLocationClientOption.AMapLocationPurpose.Transport,
                _ => AMapLocationClientOption.AMapLocationPurpose.SignIn,
            };
        }

        /// <summary>
        /// LowPower maps to BatterySaving and Normal to DeviceSensors. Any other mode, including
        /// values not listed here, gets HightAccuracy.
        /// </summary>
        private static AMapLocationClientOption.AMapLocationMode ConvertMode(this LocationMode mode)
        {
            return mode switch
            {
                LocationMode.LowPower => AMapLocationClientOption.AMapLocationMode.BatterySaving,
                LocationMode.Normal => AMapLocationClientOption.AMapLocationMode.DeviceSensors,
                _ => AMapLocationClientOption.AMapLocationMode.HightAccuracy,
            };
        }

        /// <summary>
        /// Both defaults are 10 seconds, which reach AMap as 10000 ms.
        /// </summary>
        private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(10);
        private static readonly TimeSpan DefaultInterval = TimeSpan.FromSeconds(10);

        /// <summary>
        /// The AMap client option for the app's location option; an option without an interval
        /// uses the default.
        /// </summary>
        public static AMapLocationClientOption ToNative(this LocationOption option)
        {
            return new AMapLocationClientOption
            {
                LocationMode = option.Mode.ConvertMode(),
                OnceLocation = option.IsLocationOnce,
                Interval = (long)(option.Interval ?? DefaultInterval).TotalMilliseconds,
                NeedAddress = option.IsNeedAddress,
                LocationCacheEnable = option.UseCache,
                HttpTimeOut = (long)DefaultTimeout.TotalMilliseconds
            };
        }
    }
}

using Android.Content;
using Android.Locations;
using Com.Amap.Api.Location;
using Android.OS;
using LanvoBex.Mobile.Core.Extension;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Models.Map;
using System;

namespace LanvoBex.Mobile.Droid.Extension
{
    public static class LocationOptionExtension
    {
        /// <summary>
        /// Any purpose other than Sport or Transport falls back to SignIn.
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
        /// Any mode other than BatterySaving or DeviceSensors falls back to high accuracy.
        /// </summary>
        private static AMapLocationClientOption.AMapLocationMode ConvertMode(this LocationMode mode)
        {
            return mode switch
            {
                LocationMode.BatterySaving => AMapLocationClientOption.AMapLocationMode.BatterySaving,
                LocationMode.DeviceSensors => AMapLocationClientOption.AMapLocationMode.DeviceSensors,
                _ => AMapLocationClientOption.AMapLocationMode.HightAccuracy,
            };
        }

        /// <summary>
        /// Both defaults are 10 seconds.
        /// </summary>
        private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(10);
        private static readonly TimeSpan DefaultInterval = TimeSpan.FromSeconds(10);
    }
}

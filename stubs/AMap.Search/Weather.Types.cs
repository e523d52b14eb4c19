// Stand-in for the AMap search SDK (com.amap.api.services.weather): classes that the map binding (012) names; the app
// searches nothing with them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Weather
{
    public partial class WeatherSearch : Java.Lang.Object
    {
        public WeatherSearch()
        {
        }

        protected WeatherSearch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/services/weather/WeatherSearch$OnWeatherSearchListener", "", "")]
        public partial interface IOnWeatherSearchListener : IJavaObject, IJavaPeerable
        {
        }
    }

    [Register("com/amap/api/services/weather/WeatherSearchQuery", DoNotGenerateAcw = true)]
    public partial class WeatherSearchQuery : Java.Lang.Object
    {
        public WeatherSearchQuery()
        {
        }

        protected WeatherSearchQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

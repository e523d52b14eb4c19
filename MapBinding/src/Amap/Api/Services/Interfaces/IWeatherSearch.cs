/*
 * Binds a Java weather-search interface. It has a read-write WeatherSearchQuery property, a search
 * call that takes no arguments and returns nothing, and a setter for an IOnWeatherSearchListener.
 */
using Android.Runtime;

namespace Com.Amap.Api.Services.Interfaces;

[Register("com/amap/api/services/interfaces/IWeatherSearch", "", "Com.Amap.Api.Services.Interfaces.IWeatherSearchInvoker")]
public interface IWeatherSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
{
	/// <summary>
	/// Bound as one property because Java has a getQuery/setQuery pair over the same
	/// WeatherSearchQuery type. Each accessor carries its own Register with its own JNI signature.
	/// </summary>
	global::Com.Amap.Api.Services.Weather.WeatherSearchQuery? Query {
		[global::Android.Runtime.Register ("getQuery", "()Lcom/amap/api/services/weather/WeatherSearchQuery;", "GetGetQueryHandler:Com.Amap.Api.Services.Interfaces.IWeatherSearchInvoker, MapBinding")] get;
		[global::Android.Runtime.Register ("setQuery", "(Lcom/amap/api/services/weather/WeatherSearchQuery;)V", "GetSetQuery_Lcom_amap_api_services_weather_WeatherSearchQuery_Handler:Com.Amap.Api.Services.Interfaces.IWeatherSearchInvoker, MapBinding")] set;
	}

	/// <summary>
	/// The signature ()V means no argument and no result. Unlike the IShareSearch Asyn calls, no
	/// query is passed with the call.
	/// </summary>
	[global::Android.Runtime.Register ("searchWeatherAsyn", "()V", "GetSearchWeatherAsynHandler:Com.Amap.Api.Services.Interfaces.IWeatherSearchInvoker, MapBinding")]
	void SearchWeatherAsyn ();

	[global::Android.Runtime.Register ("setOnWeatherSearchListener", "(Lcom/amap/api/services/weather/WeatherSearch$OnWeatherSearchListener;)V", "GetSetOnWeatherSearchListener_Lcom_amap_api_services_weather_WeatherSearch_OnWeatherSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IWeatherSearchInvoker, MapBinding")]
	void SetOnWeatherSearchListener (global::Com.Amap.Api.Services.Weather.WeatherSearch.IOnWeatherSearchListener? p0);
}

/*
 * Binds a Java location-manager interface. It exposes the last known Inner_3dMap_location, takes
 * an IInner_3dMap_locationOption, and has start, stop and destroy calls. It also has a pair of
 * calls that set and unregister an IInner_3dMap_locationListener. Each registration method takes
 * the same listener type, so one managed listener object can be passed to both.
 */
using Android.Runtime;

namespace Com.Renlera.Amap.Mapcore;

[Register("com/renlera/amap/mapcore/Inner_3dMap_locationManagerBase", "", "Com.Renlera.Amap.Mapcore.IInner_3dMap_locationManagerBaseInvoker")]
public interface IInner_3dMap_locationManagerBase : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
{
	/// <summary>
	/// Bound as a get-only property because Java has getLastKnownLocation with no matching setter.
	/// </summary>
	global::Com.Renlera.Amap.Mapcore.Inner_3dMap_location? LastKnownLocation {
		[global::Android.Runtime.Register ("getLastKnownLocation", "()Lcom/renlera/amap/mapcore/Inner_3dMap_location;", "GetGetLastKnownLocationHandler:Com.Renlera.Amap.Mapcore.IInner_3dMap_locationManagerBaseInvoker, MapBinding")] get;
	}

	[global::Android.Runtime.Register ("destroy", "()V", "GetDestroyHandler:Com.Renlera.Amap.Mapcore.IInner_3dMap_locationManagerBaseInvoker, MapBinding")]
	void Destroy ();

	/// <summary>
	/// The Java name is setLocationListener, not add, and its counterpart below is
	/// unRegisterLocationListener. Both signatures take exactly one Inner_3dMap_locationListener.
	/// </summary>
	[global::Android.Runtime.Register ("setLocationListener", "(Lcom/renlera/amap/mapcore/Inner_3dMap_locationListener;)V", "GetSetLocationListener_Lcom_renlera_amap_mapcore_Inner_3dMap_locationListener_Handler:Com.Renlera.Amap.Mapcore.IInner_3dMap_locationManagerBaseInvoker, MapBinding")]
	void SetLocationListener (global::Com.Renlera.Amap.Mapcore.IInner_3dMap_locationListener? p0);

	/// <summary>
	/// Takes the option object through its own Java signature, separate from the start call, which
	/// takes no arguments.
	/// </summary>
	[global::Android.Runtime.Register ("setLocationOption", "(Lcom/renlera/amap/mapcore/Inner_3dMap_locationOption;)V", "GetSetLocationOption_Lcom_renlera_amap_mapcore_Inner_3dMap_locationOption_Handler:Com.Renlera.Amap.Mapcore.IInner_3dMap_locationManagerBaseInvoker, MapBinding")]
	void SetLocationOption (global::Com.Renlera.Amap.Mapcore.Inner_3dMap_locationOption? p0);

	/// <summary>
	/// The signature ()V means no arguments, so any option or listener must already be set on the
	/// manager through the calls above.
	/// </summary>
	[global::Android.Runtime.Register ("startLocation", "()V", "GetStartLocationHandler:Com.Renlera.Amap.Mapcore.IInner_3dMap_locationManagerBaseInvoker, MapBinding")]
	void StartLocation ();

	[global::Android.Runtime.Register ("stopLocation", "()V", "GetStopLocationHandler:Com.Renlera.Amap.Mapcore.IInner_3dMap_locationManagerBaseInvoker, MapBinding")]
	void StopLocation ();

	[global::Android.Runtime.Register ("unRegisterLocationListener", "(Lcom/renlera/amap/mapcore/Inner_3dMap_locationListener;)V", "GetUnRegisterLocationListener_Lcom_renlera_amap_mapcore_Inner_3dMap_locationListener_Handler:Com.Renlera.Amap.Mapcore.IInner_3dMap_locationManagerBaseInvoker, MapBinding")]
	void UnRegisterLocationListener (global::Com.Renlera.Amap.Mapcore.IInner_3dMap_locationListener? p0);
}

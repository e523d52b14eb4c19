/*
 * Binds the Java callback that the location manager calls with an Inner_3dMap_location. The same
 * type is returned by IInner_3dMap_locationManagerBase.LastKnownLocation.
 */
using Android.Runtime;

namespace Com.Renlera.Amap.Mapcore;

[Register("com/renlera/amap/mapcore/Inner_3dMap_locationListener", "", "Com.Renlera.Amap.Mapcore.IInner_3dMap_locationListenerInvoker")]
public interface IInner_3dMap_locationListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
{
	[global::Android.Runtime.Register ("onLocationChanged", "(Lcom/renlera/amap/mapcore/Inner_3dMap_location;)V", "GetOnLocationChanged_Lcom_renlera_amap_mapcore_Inner_3dMap_location_Handler:Com.Renlera.Amap.Mapcore.IInner_3dMap_locationListenerInvoker, MapBinding")]
	void OnLocationChanged (global::Com.Renlera.Amap.Mapcore.Inner_3dMap_location? p0);
}

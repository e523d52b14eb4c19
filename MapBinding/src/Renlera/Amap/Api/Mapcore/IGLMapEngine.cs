/*
 * Binds a Java map-engine interface with two members. AddGroupAnimation takes seven numbers and an
 * AMap.ICancelableCallback; GetNewMapState returns an IGLMapState for an int.
 */
using Android.Runtime;

namespace Com.Renlera.Amap.Api.Mapcore;

[Register("com/renlera/amap/api/mapcore/IGLMapEngine", "", "Com.Renlera.Amap.Api.Mapcore.IGLMapEngineInvoker")]
public interface IGLMapEngine : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
{
	/// <summary>
	/// The signature IIFIIII means p2 is a float and the other six numbers are ints. The managed
	/// types must keep that order for the binding to match.
	/// </summary>
	[global::Android.Runtime.Register ("addGroupAnimation", "(IIFIIIILcom/amap/api/maps/AMap$CancelableCallback;)V", "GetAddGroupAnimation_IIFIIIILcom_amap_api_maps_AMap_CancelableCallback_Handler:Com.Renlera.Amap.Api.Mapcore.IGLMapEngineInvoker, MapBinding")]
	void AddGroupAnimation (int p0, int p1, float p2, int p3, int p4, int p5, int p6, global::Com.Amap.Api.Maps.AMap.ICancelableCallback? p7);

	[global::Android.Runtime.Register ("getNewMapState", "(I)Lcom/renlera/amap/api/mapcore/IGLMapState;", "GetGetNewMapState_IHandler:Com.Renlera.Amap.Api.Mapcore.IGLMapEngineInvoker, MapBinding")]
	global::Com.Renlera.Amap.Api.Mapcore.IGLMapState? GetNewMapState (int p0);
}

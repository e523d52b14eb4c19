/*
 * Binds a Java map-state interface. It has float properties for camera degree, map angle and
 * zoomer, and a read-only geo-center property that returns a DPoint. Its methods calculate a
 * zoomer, recalculate, recycle, convert screen coordinates into an android.graphics.Point, and get
 * or set the geo center. GetNewMapState on IGLMapEngine is shown returning this type.
 */
using Android.Runtime;

namespace Com.Renlera.Amap.Api.Mapcore;

[Register("com/renlera/amap/api/mapcore/IGLMapState", "", "Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker")]
public interface IGLMapState : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
{
	/// <summary>
	/// Each float property is a Java get/set pair with matching F types. The binder merges such a
	/// pair into one C# property and keeps a Register on each accessor.
	/// </summary>
	float CameraDegree {
		[global::Android.Runtime.Register ("getCameraDegree", "()F", "GetGetCameraDegreeHandler:Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker, MapBinding")] get;
		[global::Android.Runtime.Register ("setCameraDegree", "(F)V", "GetSetCameraDegree_FHandler:Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker, MapBinding")] set;
	}

	float MapAngle {
		[global::Android.Runtime.Register ("getMapAngle", "()F", "GetGetMapAngleHandler:Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker, MapBinding")] get;
		[global::Android.Runtime.Register ("setMapAngle", "(F)V", "GetSetMapAngle_FHandler:Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker, MapBinding")] set;
	}

	/// <summary>
	/// Read-only here because Java has no single-argument setter returning a DPoint. The setter
	/// takes two doubles, so it is bound as the method SetMapGeoCenter instead.
	/// </summary>
	global::Com.Renlera.Amap.Mapcore.DPoint? MapGeoCenter {
		[global::Android.Runtime.Register ("getMapGeoCenter", "()Lcom/renlera/amap/mapcore/DPoint;", "GetGetMapGeoCenterHandler:Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker, MapBinding")] get;
	}

	float MapZoomer {
		[global::Android.Runtime.Register ("getMapZoomer", "()F", "GetGetMapZoomerHandler:Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker, MapBinding")] get;
		[global::Android.Runtime.Register ("setMapZoomer", "(F)V", "GetSetMapZoomer_FHandler:Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker, MapBinding")] set;
	}

	/// <summary>
	/// The signature (IIIII)F means five ints in and a float out.
	/// </summary>
	[global::Android.Runtime.Register ("calculateMapZoomer", "(IIIII)F", "GetCalculateMapZoomer_IIIIIHandler:Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker, MapBinding")]
	float CalculateMapZoomer (int p0, int p1, int p2, int p3, int p4);

	/// <summary>
	/// This is the Java getMapGeoCenter overload that takes an IPoint and returns void. It is bound
	/// as a method named GetMapGeoCenter so it does not clash with the MapGeoCenter property, which
	/// binds the no-argument overload.
	/// </summary>
	[global::Android.Runtime.Register ("getMapGeoCenter", "(Lcom/renlera/amap/mapcore/IPoint;)V", "GetGetMapGeoCenter_Lcom_renlera_amap_mapcore_IPoint_Handler:Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker, MapBinding")]
	void GetMapGeoCenter (global::Com.Renlera.Amap.Mapcore.IPoint? p0);

	[global::Android.Runtime.Register ("recalculate", "()V", "GetRecalculateHandler:Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker, MapBinding")]
	void Recalculate ();

	[global::Android.Runtime.Register ("recycle", "()V", "GetRecycleHandler:Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker, MapBinding")]
	void Recycle ();

	/// <summary>
	/// The signature (IILandroid/graphics/Point;)V means two ints and an Android Point, with no
	/// return value.
	/// </summary>
	[global::Android.Runtime.Register ("screenToP20Point", "(IILandroid/graphics/Point;)V", "GetScreenToP20Point_IILandroid_graphics_Point_Handler:Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker, MapBinding")]
	void ScreenToP20Point (int p0, int p1, global::Android.Graphics.Point? p2);

	/// <summary>
	/// The signature (DD)V means two doubles. Because there are two arguments, it cannot be merged
	/// with MapGeoCenter into a property.
	/// </summary>
	[global::Android.Runtime.Register ("setMapGeoCenter", "(DD)V", "GetSetMapGeoCenter_DDHandler:Com.Renlera.Amap.Api.Mapcore.IGLMapStateInvoker, MapBinding")]
	void SetMapGeoCenter (double p0, double p1);
}

/*
 * Declares managed views of several Java map interfaces, each tagged with Register so the Java
 * type and method names map onto these C# members. ILocationSource and
 * ILocationSourceOnLocationChangedListener work as a pair: Activate hands over the listener that
 * takes Android Location updates. Deactivate passes nothing back, so an implementation that needs
 * the listener later has to store it itself.
 */
using System;
using Android.Locations;
using Android.Opengl;
using Android.Runtime;
using Java.Interop;
using Com.Amap.Api.Fence;
using Com.Amap.Api.Location;
using Com.Amap.Api.Maps.Model;

namespace Com.Amap.Api.Maps;

/// <summary>
/// Extending GLSurfaceView.IRenderer means an implementation also supplies the standard
/// surface-created, surface-changed and draw-frame OpenGL callbacks.
/// </summary>
[Register("com/amap/api/maps/CustomRenderer", "", "Com.Amap.Api.Maps.ICustomRendererInvoker")]
public interface ICustomRenderer : GLSurfaceView.IRenderer, IJavaObject, IDisposable, IJavaPeerable
{
    /// <summary>
    /// The registered Java name begins with a capital letter, unlike the other methods here, and it
    /// must match the Java method exactly for the binding to resolve.
    /// </summary>
    [Register("OnMapReferencechanged", "()V", "GetOnMapReferencechangedHandler:Com.Amap.Api.Maps.ICustomRendererInvoker, MapBinding")]
    void OnMapReferencechanged();
}

[Register("com/amap/api/maps/LocationSource", "", "Com.Amap.Api.Maps.ILocationSourceInvoker")]
public interface ILocationSource : IJavaObject, IDisposable, IJavaPeerable
{
    [Register("activate", "(Lcom/amap/api/maps/LocationSource$OnLocationChangedListener;)V", "GetActivate_Lcom_amap_api_maps_LocationSource_OnLocationChangedListener_Handler:Com.Amap.Api.Maps.ILocationSourceInvoker, MapBinding")]
    void Activate(ILocationSourceOnLocationChangedListener listener);
    [Register("deactivate", "()V", "GetDeactivateHandler:Com.Amap.Api.Maps.ILocationSourceInvoker, MapBinding")]
    void Deactivate();
}

[Register("com/amap/api/maps/LocationSource$OnLocationChangedListener", "", "Com.Amap.Api.Maps.ILocationSourceOnLocationChangedListenerInvoker")]
public interface ILocationSourceOnLocationChangedListener : IJavaObject, IDisposable, IJavaPeerable
{
    /// <summary>
    /// The type is fully qualified because inside Com.Amap.Api.Maps the bare name Location resolves
    /// to the namespace Com.Amap.Api.Location before any using directive is consulted.
    /// </summary>
    [Register("onLocationChanged", "(Landroid/location/Location;)V", "GetOnLocationChanged_Landroid_location_Location_Handler:Com.Amap.Api.Maps.ILocationSourceOnLocationChangedListenerInvoker, MapBinding")]
    void OnLocationChanged(Android.Locations.Location location);
}

[Register("com/amap/api/maps/BaseMapView", "", "Com.Amap.Api.Maps.IBaseMapViewInvoker")]
public interface IBaseMapView : IJavaObject, IDisposable, IJavaPeerable
{
    /// <summary>
    /// (Z)V is the JNI signature for one boolean argument and a void return.
    /// </summary>
    [Register("loadWorldVectorMap", "(Z)V", "GetLoadWorldVectorMap_ZHandler:Com.Amap.Api.Maps.IBaseMapViewInvoker, MapBinding")]
    void LoadWorldVectorMap(bool flag);
}

[Register("com/amap/api/maps/ExceptionLogger", "", "Com.Amap.Api.Maps.IExceptionLoggerInvoker")]
public interface IExceptionLogger : IJavaObject, IDisposable, IJavaPeerable
{
    /// <summary>
    /// Errors arrive as a Java Throwable, not as a .NET exception.
    /// </summary>
    [Register("onException", "(Ljava/lang/Throwable;)V", "GetOnException_Ljava_lang_Throwable_Handler:Com.Amap.Api.Maps.IExceptionLoggerInvoker, MapBinding")]
    void OnException(Java.Lang.Throwable exception);

    [Register("onDownloaderException", "(II)V", "GetOnDownloaderException_IIHandler:Com.Amap.Api.Maps.IExceptionLoggerInvoker, MapBinding")]
    void OnDownloaderException(int type, int errorCode);
}

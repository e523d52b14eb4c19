/*
 * Declares managed views of two Java map-model interfaces. ITileProvider is asked for tile
 * dimensions and for single tiles addressed by x, y and zoom. IAMapGestureListener receives touch
 * gestures as pairs of floats, plus one callback that takes no arguments.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Amap.Api.Maps.Model;

namespace Com.Amap.Api.Maps.Model;

[Register("com/amap/api/maps/model/TileProvider", "", "Com.Amap.Api.Maps.Model.ITileProviderInvoker")]
public interface ITileProvider : IJavaObject, IDisposable, IJavaPeerable
{
    /// <summary>
    /// Register sits on each getter rather than on the property because Java exposes the values as
    /// the methods getTileWidth and getTileHeight.
    /// </summary>
    int TileWidth
    {
        [Register("getTileWidth", "()I", "GetGetTileWidthHandler:Com.Amap.Api.Maps.Model.ITileProviderInvoker, MapBinding")]
        get;
    }
    int TileHeight
    {
        [Register("getTileHeight", "()I", "GetGetTileHeightHandler:Com.Amap.Api.Maps.Model.ITileProviderInvoker, MapBinding")]
        get;
    }

    /// <summary>
    /// The nullable return type Tile? means GetTile may return null. The (III) signature takes
    /// three ints in x, y, zoom order.
    /// </summary>
    [Register("getTile", "(III)Lcom/amap/api/maps/model/Tile;", "GetGetTile_IIIHandler:Com.Amap.Api.Maps.Model.ITileProviderInvoker, MapBinding")]
    Tile? GetTile(int x, int y, int zoom);
}

/// <summary>
/// Every gesture method except OnMapStable uses the (FF)V signature, which takes two float
/// arguments and returns void.
/// </summary>
[Register("com/amap/api/maps/model/AMapGestureListener", "", "Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker")]
public interface IAMapGestureListener : IJavaObject, IDisposable, IJavaPeerable
{
    [Register("onDoubleTap", "(FF)V", "GetOnDoubleTap_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, MapBinding")]
    void OnDoubleTap(float x, float y);

    [Register("onDown", "(FF)V", "GetOnDown_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, MapBinding")]
    void OnDown(float x, float y);

    [Register("onFling", "(FF)V", "GetOnFling_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, MapBinding")]
    void OnFling(float x, float y);

    [Register("onLongPress", "(FF)V", "GetOnLongPress_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, MapBinding")]
    void OnLongPress(float x, float y);

    [Register("onMapStable", "()V", "GetOnMapStableHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, MapBinding")]
    void OnMapStable();

    [Register("onScroll", "(FF)V", "GetOnScroll_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, MapBinding")]
    void OnScroll(float x, float y);

    [Register("onSingleTap", "(FF)V", "GetOnSingleTap_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, MapBinding")]
    void OnSingleTap(float x, float y);

    [Register("onUp", "(FF)V", "GetOnUp_FFHandler:Com.Amap.Api.Maps.Model.IAMapGestureListenerInvoker, MapBinding")]
    void OnUp(float x, float y);
}

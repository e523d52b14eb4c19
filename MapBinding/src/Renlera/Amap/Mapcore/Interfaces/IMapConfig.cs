/*
 * Presents a Java map configuration object to C# as properties. AbroadEnable, AbroadState and
 * TerrainEnable are read-write, each built from a Java getter and setter. The rest are read-only
 * and wrap a getter alone: the map width and height as ints, the zoom scale and zoom limits as
 * floats, the anchor coordinates as ints, and three values with short names. Because the read-only
 * members have no Java setter, code that needs to change them must go through some other Java API.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Amap.Mapcore.Interfaces
{
    [Register("com/renlera/amap/mapcore/interfaces/IMapConfig", "", "Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker")]
    public interface IMapConfig : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Java boolean accessors use the is prefix, so the binding merges isAbroadEnable and
        /// setAbroadEnable into this one property.
        /// </summary>
        bool AbroadEnable
        {
            [Register("isAbroadEnable", "()Z", "GetIsAbroadEnableHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            get;
            [Register("setAbroadEnable", "(Z)V", "GetSetAbroadEnable_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            set;
        }

        /// <summary>
        /// Unlike AbroadEnable, this is a separate int, so any int value passes straight to
        /// setAbroadState with no managed range check.
        /// </summary>
        int AbroadState
        {
            [Register("getAbroadState", "()I", "GetGetAbroadStateHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            get;
            [Register("setAbroadState", "(I)V", "GetSetAbroadState_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            set;
        }

        bool TerrainEnable
        {
            [Register("isTerrainEnable", "()Z", "GetIsTerrainEnableHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            get;
            [Register("setTerrainEnable", "(Z)V", "GetSetTerrainEnable_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            set;
        }

        float SZ
        {
            [Register("getSZ", "()F", "GetGetSZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            get;
        }

        double SY
        {
            [Register("getSY", "()D", "GetGetSYHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            get;
        }

        double SX
        {
            [Register("getSX", "()D", "GetGetSXHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            get;
        }

        /// <summary>
        /// Read-only because only getMapHeight is bound. It is an int, as MapWidth below is, and
        /// the declaration gives it no unit.
        /// </summary>
        int MapHeight
        {
            [Register("getMapHeight", "()I", "GetGetMapHeightHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            get;
        }

        int MapWidth
        {
            [Register("getMapWidth", "()I", "GetGetMapWidthHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            get;
        }

        /// <summary>
        /// Read-only float.
        /// </summary>
        float MapZoomScale
        {
            [Register("getMapZoomScale", "()F", "GetGetMapZoomScaleHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            get;
        }

        /// <summary>
        /// Read-only float that, together with MaxZoomLevel below, gives the zoom limits the Java
        /// object reports. Neither limit can be set through this interface.
        /// </summary>
        float MinZoomLevel
        {
            [Register("getMinZoomLevel", "()F", "GetGetMinZoomLevelHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            get;
        }

        float MaxZoomLevel
        {
            [Register("getMaxZoomLevel", "()F", "GetGetMaxZoomLevelHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            get;
        }

        /// <summary>
        /// AnchorX and AnchorY are both read back as ints and neither has a setter here.
        /// </summary>
        int AnchorX
        {
            [Register("getAnchorX", "()I", "GetGetAnchorXHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            get;
        }

        int AnchorY
        {
            [Register("getAnchorY", "()I", "GetGetAnchorYHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapConfigInvoker, MapBinding")]
            get;
        }
    }
}

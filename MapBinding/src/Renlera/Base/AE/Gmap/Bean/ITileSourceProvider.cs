/*
 * Binds a Java tile source provider that extends the AMap ITileProvider with request-based calls.
 * GetTile takes a TileSourceReq and returns a Tile, and Cancel takes the same request type.
 */
using System;
using Android.Runtime;
using Com.Amap.Api.Maps.Model;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Bean
{
    [Register("com/renlera/base/ae/gmap/bean/TileSourceProvider", "", "Com.Renlera.Base.AE.Gmap.Bean.ITileSourceProviderInvoker")]
    public interface ITileSourceProvider : ITileProvider, IJavaObject, IDisposable, IJavaPeerable
    {
        [Register("cancel", "(Lcom/renlera/base/ae/gmap/bean/TileSourceReq;)V", "GetCancel_Lcom_renlera_base_ae_gmap_bean_TileSourceReq_Handler:Com.Renlera.Base.AE.Gmap.Bean.ITileSourceProviderInvoker, MapBinding")]
        void Cancel(TileSourceReq p0);
        [Register("getTile", "(Lcom/renlera/base/ae/gmap/bean/TileSourceReq;)Lcom/amap/api/maps/model/Tile;", "GetGetTile_Lcom_renlera_base_ae_gmap_bean_TileSourceReq_Handler:Com.Renlera.Base.AE.Gmap.Bean.ITileSourceProviderInvoker, MapBinding")]
        Tile GetTile(TileSourceReq p0);
    }
}

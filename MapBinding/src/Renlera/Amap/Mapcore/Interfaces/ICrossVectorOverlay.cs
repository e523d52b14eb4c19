/*
 * Binds a Java cross-vector overlay interface to C#, so managed code can call it and Java can call
 * a managed implementation. Each Register attribute gives the Java method name, its JNI signature
 * and the connector on ICrossVectorOverlayInvoker that links the two sides. The overlay takes raw
 * bytes through SetData and styling through an AVectorCrossAttr, and is switched by image-mode and
 * visibility flags. It reports back through two listener types nested in CrossOverlay, which the
 * using static import brings into scope.
 */
using System;
using Android.Runtime;
using Java.Interop;
using static Com.Amap.Api.Maps.Model.CrossOverlay;
using Com.Renlera.AE.Gmap.Gloverlay;

namespace Com.Renlera.Amap.Mapcore.Interfaces
{
    /// <summary>
    /// The first argument is the JNI type name, the second is left empty as usual for interfaces,
    /// and the third names the Invoker class that wraps a Java object of this type when it has no
    /// managed peer.
    /// </summary>
    [Register("com/renlera/amap/mapcore/interfaces/ICrossVectorOverlay", "", "Com.Renlera.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker")]
    public interface ICrossVectorOverlay : IJavaObject, IDisposable, IJavaPeerable
    {
        [Register("remove", "()V", "GetRemoveHandler:Com.Renlera.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker, MapBinding")]
        void Remove();
        [Register("setAttribute", "(Lcom/renlera/ae/gmap/gloverlay/AVectorCrossAttr;)V", "GetSetAttribute_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_Handler:Com.Renlera.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker, MapBinding")]
        void SetAttribute(AVectorCrossAttr p0);
        /// <summary>
        /// Signature ([B)I: the byte array is marshalled to a Java byte[] and the Java int result
        /// is returned unchanged; this declaration gives that int no meaning.
        /// </summary>
        [Register("setData", "([B)I", "GetSetData_arrayBHandler:Com.Renlera.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker, MapBinding")]
        int SetData(byte[] p0);
        /// <summary>
        /// The short name IGenerateCrossImageListener resolves through the using static import,
        /// matching the nested Java type CrossOverlay$GenerateCrossImageListener in the signature.
        /// </summary>
        [Register("setGenerateCrossImageListener", "(Lcom/amap/api/maps/model/CrossOverlay$GenerateCrossImageListener;)V", "GetSetGenerateCrossImageListener_Lcom_amap_api_maps_model_CrossOverlay_GenerateCrossImageListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker, MapBinding")]
        void SetGenerateCrossImageListener(IGenerateCrossImageListener p0);
        [Register("setImageMode", "(Z)V", "GetSetImageMode_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker, MapBinding")]
        void SetImageMode(bool p0);
        [Register("setOnCrossVectorUpdateListener", "(Lcom/amap/api/maps/model/CrossOverlay$OnCrossVectorUpdateListener;)V", "GetSetOnCrossVectorUpdateListener_Lcom_amap_api_maps_model_CrossOverlay_OnCrossVectorUpdateListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker, MapBinding")]
        void SetOnCrossVectorUpdateListener(IOnCrossVectorUpdateListener p0);
        [Register("setVisible", "(Z)V", "GetSetVisible_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.ICrossVectorOverlayInvoker, MapBinding")]
        void SetVisible(bool p0);
    }
}

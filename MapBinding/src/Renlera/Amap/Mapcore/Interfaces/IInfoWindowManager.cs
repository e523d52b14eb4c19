/*
 * Binds a Java info-window manager interface to C#, covering how a map info window is animated and
 * how its background is drawn. The appear, disappear and moving animations each have their own
 * setter taking an Animation. A combined setter also takes an animation listener, and
 * StartAnimation takes no arguments. The background has an enable flag, an int colour and a
 * two-float scale. Each call crosses to Java through the connector named in its Register
 * attribute.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Amap.Api.Maps.Model.Animation;

namespace Com.Renlera.Amap.Mapcore.Interfaces
{
    [Register("com/renlera/amap/mapcore/interfaces/IInfoWindowManager", "", "Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker")]
    public interface IInfoWindowManager : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// The listener parameter is Animation.IAnimationListener, the managed form of the nested
        /// Java type Animation$AnimationListener shown in the signature.
        /// </summary>
        [Register("setInfoWindowAnimation", "(Lcom/amap/api/maps/model/animation/Animation;Lcom/amap/api/maps/model/animation/Animation$AnimationListener;)V", "GetSetInfoWindowAnimation_Lcom_amap_api_maps_model_animation_Animation_Lcom_amap_api_maps_model_animation_Animation_AnimationListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
        void SetInfoWindowAnimation(Animation p0, Animation.IAnimationListener p1);
        [Register("setInfoWindowAppearAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "GetSetInfoWindowAppearAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
        void SetInfoWindowAppearAnimation(Animation p0);
        [Register("setInfoWindowDisappearAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "GetSetInfoWindowDisappearAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
        void SetInfoWindowDisappearAnimation(Animation p0);
        [Register("setInfoWindowMovingAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "GetSetInfoWindowMovingAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
        void SetInfoWindowMovingAnimation(Animation p0);
        /// <summary>
        /// Signature (I)V: the colour travels as a plain Java int, so how its channels are packed
        /// is left to the caller and the Java side.
        /// </summary>
        [Register("setInfoWindowBackColor", "(I)V", "GetSetInfoWindowBackColor_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
        void SetInfoWindowBackColor(int p0);
        [Register("setInfoWindowBackEnable", "(Z)V", "GetSetInfoWindowBackEnable_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
        void SetInfoWindowBackEnable(bool p0);
        /// <summary>
        /// Signature (FF)V: two floats are passed in order, p0 first and p1 second, and neither is
        /// range-checked on the managed side.
        /// </summary>
        [Register("setInfoWindowBackScale", "(FF)V", "GetSetInfoWindowBackScale_FFHandler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
        void SetInfoWindowBackScale(float p0, float p1);
        [Register("startAnimation", "()V", "GetStartAnimationHandler:Com.Renlera.Amap.Mapcore.Interfaces.IInfoWindowManagerInvoker, MapBinding")]
        void StartAnimation();
    }
}

/*
 * Binds a Java delegate interface to C#. A map fragment forwards its lifecycle to this delegate,
 * so managed code can call it or implement it. The methods are named after the Android fragment
 * callbacks, which the platform calls in the order onInflate, onCreate, onCreateView, onResume,
 * onPause, onSaveInstanceState, onDestroyView and onDestroy. Setters for the context, AMapOptions
 * and visibility stand beside them. The map is read back as an IAMap through Map, and IsReady
 * reports a boolean state.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Com.Amap.Api.Maps;
using Java.Interop;

namespace Com.Renlera.Amap.Mapcore.Interfaces
{
    [Register("com/renlera/amap/mapcore/interfaces/IMapFragmentDelegate", "", "Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker")]
    public interface IMapFragmentDelegate : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// The signature returns the IAMap interface from this same package rather than a concrete
        /// map class.
        /// </summary>
        IAMap Map
        {
            [Register("getMap", "()Lcom/renlera/amap/mapcore/interfaces/IAMap;", "GetGetMapHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
            get;
        }

        /// <summary>
        /// Read-only: only isReady is bound, so this flag can be read but not set.
        /// </summary>
        bool IsReady
        {
            [Register("isReady", "()Z", "GetIsReadyHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
            get;
        }

        [Register("loadWorldVectorMap", "(Z)V", "GetLoadWorldVectorMap_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
        void LoadWorldVectorMap(bool p0);

        [Register("onCreate", "(Landroid/os/Bundle;)V", "GetOnCreate_Landroid_os_Bundle_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
        void OnCreate(Bundle p0);

        /// <summary>
        /// Builds and returns an Android View from the inflater, the parent ViewGroup and a Bundle.
        /// As with Fragment.onCreateView, that Bundle can be null when there is no saved state.
        /// </summary>
        [Register("onCreateView", "(Landroid/view/LayoutInflater;Landroid/view/ViewGroup;Landroid/os/Bundle;)Landroid/view/View;", "GetOnCreateView_Landroid_view_LayoutInflater_Landroid_view_ViewGroup_Landroid_os_Bundle_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
        View OnCreateView(LayoutInflater p0, ViewGroup p1, Bundle p2);

        [Register("onDestroy", "()V", "GetOnDestroyHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
        void OnDestroy();

        [Register("onDestroyView", "()V", "GetOnDestroyViewHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
        void OnDestroyView();

        /// <summary>
        /// Takes an Activity, AMapOptions and a Bundle. The Android Fragment.onInflate takes an
        /// AttributeSet instead, so the options arrive here as an AMapOptions object.
        /// </summary>
        [Register("onInflate", "(Landroid/app/Activity;Lcom/amap/api/maps/AMapOptions;Landroid/os/Bundle;)V", "GetOnInflate_Landroid_app_Activity_Lcom_amap_api_maps_AMapOptions_Landroid_os_Bundle_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
        void OnInflate(Activity p0, AMapOptions p1, Bundle p2);

        [Register("onLowMemory", "()V", "GetOnLowMemoryHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
        void OnLowMemory();

        [Register("onPause", "()V", "GetOnPauseHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
        void OnPause();

        [Register("onResume", "()V", "GetOnResumeHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
        void OnResume();

        /// <summary>
        /// Receives the outgoing Bundle. Android hands this Bundle back to OnCreate and
        /// OnCreateView when the fragment is recreated.
        /// </summary>
        [Register("onSaveInstanceState", "(Landroid/os/Bundle;)V", "GetOnSaveInstanceState_Landroid_os_Bundle_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
        void OnSaveInstanceState(Bundle p0);

        [Register("setContext", "(Landroid/content/Context;)V", "GetSetContext_Landroid_content_Context_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
        void SetContext(Context p0);

        [Register("setOptions", "(Lcom/amap/api/maps/AMapOptions;)V", "GetSetOptions_Lcom_amap_api_maps_AMapOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
        void SetOptions(AMapOptions p0);

        /// <summary>
        /// The int goes to Java unchanged; nothing on the managed side limits it to particular
        /// values.
        /// </summary>
        [Register("setVisibility", "(I)V", "GetSetVisibility_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IMapFragmentDelegateInvoker, MapBinding")]
        void SetVisibility(int p0);
    }
}

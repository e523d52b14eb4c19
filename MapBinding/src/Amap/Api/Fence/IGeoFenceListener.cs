/*
 * Declares the managed side of a Java callback that reports the result of creating geofences. It
 * receives a list of fences, an integer error code and a string.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Com.Amap.Api.Fence;

namespace Com.Amap.Api.Fence;

[Register("com/amap/api/fence/GeoFenceListener", "", "Com.Amap.Api.Fence.IGeoFenceListenerInvoker")]
public interface IGeoFenceListener : IJavaObject, IDisposable, IJavaPeerable
{
    /// <summary>
    /// The JNI signature maps java.util.List to IList&lt;GeoFence&gt;, int to int and
    /// java.lang.String to string, with a void return.
    /// </summary>
    [Register("onGeoFenceCreateFinished", "(Ljava/util/List;ILjava/lang/String;)V", "GetOnGeoFenceCreateFinished_Ljava_util_List_ILjava_lang_String_Handler:Com.Amap.Api.Fence.IGeoFenceListenerInvoker, MapBinding")]
    void OnGeoFenceCreateFinished(IList<GeoFence> list, int errorCode, string str);
}

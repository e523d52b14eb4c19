/*
 * Binds the Java listener that ILBSTraceBase.StartTrace takes. Its single method receives a list
 * of TraceLocation, a list of LatLng and a string, bound from java.util.List and java.lang.String.
 */
using Android.Runtime;

namespace Com.Amap.Api.Trace;

[Register("com/amap/api/trace/TraceStatusListener", "", "Com.Amap.Api.Trace.ITraceStatusListenerInvoker")]
public interface ITraceStatusListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
{
	[global::Android.Runtime.Register ("onTraceStatus", "(Ljava/util/List;Ljava/util/List;Ljava/lang/String;)V", "GetOnTraceStatus_Ljava_util_List_Ljava_util_List_Ljava_lang_String_Handler:Com.Amap.Api.Trace.ITraceStatusListenerInvoker, MapBinding")]
	void OnTraceStatus (global::System.Collections.Generic.IList<global::Com.Amap.Api.Trace.TraceLocation>? p0, global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.LatLng>? p1, string? p2);
}

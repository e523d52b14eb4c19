/*
 * Binds the Java listener type that ILBSTraceBase.QueryProcessedTrace accepts. It has three void
 * methods: two deliver a list of LatLng with ints, and one delivers an int and a string.
 */
using Android.Runtime;

namespace Com.Amap.Api.Trace;

[Register("com/amap/api/trace/TraceListener", "", "Com.Amap.Api.Trace.ITraceListenerInvoker")]
public interface ITraceListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
{
	/// <summary>
	/// The signature is (ILjava/util/List;II)V: an int, a list and two more ints. The list holds
	/// map-model LatLng points, not the TraceLocation type that QueryProcessedTrace sends in.
	/// </summary>
	[global::Android.Runtime.Register ("onFinished", "(ILjava/util/List;II)V", "GetOnFinished_ILjava_util_List_IIHandler:Com.Amap.Api.Trace.ITraceListenerInvoker, MapBinding")]
	void OnFinished (int p0, global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.LatLng>? p1, int p2, int p3);

	[global::Android.Runtime.Register ("onRequestFailed", "(ILjava/lang/String;)V", "GetOnRequestFailed_ILjava_lang_String_Handler:Com.Amap.Api.Trace.ITraceListenerInvoker, MapBinding")]
	void OnRequestFailed (int p0, string? p1);

	/// <summary>
	/// The argument order differs from OnFinished: here two ints come before the LatLng list.
	/// </summary>
	[global::Android.Runtime.Register ("onTraceProcessing", "(IILjava/util/List;)V", "GetOnTraceProcessing_IILjava_util_List_Handler:Com.Amap.Api.Trace.ITraceListenerInvoker, MapBinding")]
	void OnTraceProcessing (int p0, int p1, global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.LatLng>? p2);
}

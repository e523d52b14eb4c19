/*
 * Binds a Java trace interface with start and stop calls, two interval setters, a processed-trace
 * query and a destroy call. StartTrace takes an ITraceStatusListener and QueryProcessedTrace takes
 * an ITraceListener; both listener interfaces are bound next to this one.
 */
using Android.Runtime;

namespace Com.Amap.Api.Trace;

[Register("com/amap/api/trace/LBSTraceBase", "", "Com.Amap.Api.Trace.ILBSTraceBaseInvoker")]
public interface ILBSTraceBase : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
{
	[global::Android.Runtime.Register ("destroy", "()V", "GetDestroyHandler:Com.Amap.Api.Trace.ILBSTraceBaseInvoker, MapBinding")]
	void Destroy ();

	/// <summary>
	/// The JNI signature is (ILjava/util/List;ILcom/amap/api/trace/TraceListener;)V: an int, a
	/// java.util.List of TraceLocation surfaced as IList, another int, then the listener. Nothing
	/// is returned, so the trailing ITraceListener is the only reference back to the caller.
	/// </summary>
	[global::Android.Runtime.Register ("queryProcessedTrace", "(ILjava/util/List;ILcom/amap/api/trace/TraceListener;)V", "GetQueryProcessedTrace_ILjava_util_List_ILcom_amap_api_trace_TraceListener_Handler:Com.Amap.Api.Trace.ILBSTraceBaseInvoker, MapBinding")]
	void QueryProcessedTrace (int p0, global::System.Collections.Generic.IList<global::Com.Amap.Api.Trace.TraceLocation>? p1, int p2, global::Com.Amap.Api.Trace.ITraceListener? p3);

	/// <summary>
	/// J in the signature is a Java long, hence long here. SetTraceStatusInterval below is I, a
	/// Java int, so the two intervals are not the same type.
	/// </summary>
	[global::Android.Runtime.Register ("setLocationInterval", "(J)V", "GetSetLocationInterval_JHandler:Com.Amap.Api.Trace.ILBSTraceBaseInvoker, MapBinding")]
	void SetLocationInterval (long p0);

	[global::Android.Runtime.Register ("setTraceStatusInterval", "(I)V", "GetSetTraceStatusInterval_IHandler:Com.Amap.Api.Trace.ILBSTraceBaseInvoker, MapBinding")]
	void SetTraceStatusInterval (int p0);

	[global::Android.Runtime.Register ("startTrace", "(Lcom/amap/api/trace/TraceStatusListener;)V", "GetStartTrace_Lcom_amap_api_trace_TraceStatusListener_Handler:Com.Amap.Api.Trace.ILBSTraceBaseInvoker, MapBinding")]
	void StartTrace (global::Com.Amap.Api.Trace.ITraceStatusListener? p0);

	[global::Android.Runtime.Register ("stopTrace", "()V", "GetStopTraceHandler:Com.Amap.Api.Trace.ILBSTraceBaseInvoker, MapBinding")]
	void StopTrace ();
}

/*
 * Binds a Java callback whose one method takes no arguments and returns an UploadInfo, so the
 * implementor supplies data to the Java caller rather than receiving it.
 */
using Android.Runtime;

namespace Com.Amap.Api.Services.Nearby;

[Register("com/amap/api/services/nearby/UploadInfoCallback", "", "Com.Amap.Api.Services.Nearby.IUploadInfoCallbackInvoker")]
public interface IUploadInfoCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
{
	[global::Android.Runtime.Register ("OnUploadInfoCallback", "()Lcom/amap/api/services/nearby/UploadInfo;", "GetOnUploadInfoCallbackHandler:Com.Amap.Api.Services.Nearby.IUploadInfoCallbackInvoker, MapBinding")]
	global::Com.Amap.Api.Services.Nearby.UploadInfo? OnUploadInfoCallback ();
}

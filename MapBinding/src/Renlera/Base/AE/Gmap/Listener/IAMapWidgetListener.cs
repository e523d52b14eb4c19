/*
 * Exposes the Java interface AMapWidgetListener to C# as IAMapWidgetListener, so Java code and C#
 * implementations can call each other. Each Register attribute gives the Java method name, its JNI
 * signature, and the Invoker handler that forwards calls to a Java implementation.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Listener
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.renlera.base.ae.gmap.listener']/interface[@name='AMapWidgetListener']"
	[Register ("com/renlera/base/ae/gmap/listener/AMapWidgetListener", "", "Com.Renlera.Base.AE.Gmap.Listener.IAMapWidgetListenerInvoker")]
	public partial interface IAMapWidgetListener : IJavaObject, IDisposable, IJavaPeerable {

		[Register ("invalidateCompassView", "()V", "GetInvalidateCompassViewHandler:Com.Renlera.Base.AE.Gmap.Listener.IAMapWidgetListenerInvoker, MapBinding")]
		void InvalidateCompassView ();

		[Register ("invalidateScaleView", "()V", "GetInvalidateScaleViewHandler:Com.Renlera.Base.AE.Gmap.Listener.IAMapWidgetListenerInvoker, MapBinding")]
		void InvalidateScaleView ();

		/// <summary>
		/// The signature (F)V means one float argument and no return value.
		/// </summary>
		[Register ("invalidateZoomController", "(F)V", "GetInvalidateZoomController_FHandler:Com.Renlera.Base.AE.Gmap.Listener.IAMapWidgetListenerInvoker, MapBinding")]
		void InvalidateZoomController (float p0);

		/// <summary>
		/// The signature (Z)V means one boolean argument and no return value.
		/// </summary>
		[Register ("setFrontViewVisibility", "(Z)V", "GetSetFrontViewVisibility_ZHandler:Com.Renlera.Base.AE.Gmap.Listener.IAMapWidgetListenerInvoker, MapBinding")]
		void SetFrontViewVisibility (bool p0);
	}
}

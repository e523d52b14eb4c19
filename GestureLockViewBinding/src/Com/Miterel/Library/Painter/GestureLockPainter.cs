/*
 * Binds the Java class com/miterel/library/painter/GestureLockPainter to .NET as a Painter
 * subclass, so managed code can create it and call its three point-drawing methods. Calls from
 * managed code go through the static _members cache: each Draw*Point method turns its Point,
 * Canvas and Paint arguments into JNI handles and invokes the Java method of the same name. Calls
 * in the other direction, from Java into a managed subclass override, enter through the static
 * n_Draw*Point callbacks. The runtime obtains these from the Get*Handler methods named in each
 * Register attribute, and they are cached in the cb_ fields.
 */
using Com.Miterel.Library.Model;
using Android.Graphics;
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Com.Miterel.Library.Painter
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.miterel.library.painter']/class[@name='GestureLockPainter']"
	[global::Android.Runtime.Register ("com/miterel/library/painter/GestureLockPainter", DoNotGenerateAcw=true)]
	public class GestureLockPainter : global::Com.Miterel.Library.Painter.Painter {

		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared _members cache; internal, so only
		/// this assembly sees it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base class this type's member cache, so method lookups resolve against the
		/// GestureLockPainter Java class and not against Painter's.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java class that InvokeVirtualVoidMethod compares against when choosing between
		/// virtual and non-virtual dispatch.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Paired with ThresholdClass: if the instance's runtime type is exactly this type, Java
		/// calls dispatch virtually. For a managed subclass the Java implementation is called
		/// non-virtually, so a subclass calling base.DrawErrorPoint does not bounce back into its
		/// own override.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Builds a wrapper around a Java object that already exists, a path GetObject can take in
		/// the callbacks below; transfer states whether the wrapper takes over the given reference.
		/// </summary>
		protected GestureLockPainter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static, so one cache of the class reference and resolved method IDs serves every
		/// instance; the string must name the Java class exactly or lookups fail at runtime.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/miterel/library/painter/GestureLockPainter", typeof (GestureLockPainter));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.miterel.library.painter']/class[@name='GestureLockPainter']/constructor[@name='GestureLockPainter' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe GestureLockPainter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached, creating another would be redundant, so the
			// constructor stops here.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() rather than this class lets a managed subclass get an instance of
			// its own Java class; "()V" selects the no-argument Java constructor.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The wrapper takes ownership of the JNI local reference returned above; this must
			// happen before FinishCreateInstance, which works on this handle.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction, running the Java constructor if the previous step only
			// allocated the object; because the handle is already set, Java code run by that
			// constructor can reach this wrapper.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Delegate for the drawErrorPoint callback, null until first requested, then reused.
		/// </summary>
		static Delegate? cb_drawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in DrawErrorPoint's Register attribute; the runtime calls it when
		/// wiring a managed subclass's native methods, and the cast fixes the delegate to
		/// n_DrawErrorPoint's five-handle, void signature.
		/// </summary>
		static Delegate GetDrawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler ()
		{
			if (cb_drawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ == null)
				cb_drawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_DrawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_);
			return cb_drawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
		}

		/// <summary>
		/// Entry point when Java calls drawErrorPoint on a managed subclass. Each handle is mapped
		/// to its managed wrapper without taking ownership, since the JNI caller owns those
		/// references. The virtual DrawErrorPoint then runs, reaching the override. A zero handle
		/// becomes null despite the ! operator.
		/// </summary>
		static void n_DrawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point, IntPtr native_canvas, IntPtr native_errorPaint)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Painter.GestureLockPainter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var point = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Model.Point> (native_point, JniHandleOwnership.DoNotTransfer)!;
			var canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer)!;
			var errorPaint = global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (native_errorPaint, JniHandleOwnership.DoNotTransfer)!;
			__this.DrawErrorPoint (point, canvas, errorPaint);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for drawNormalPoint, filled on first use like the error-point one.
		/// </summary>
		static Delegate? cb_drawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for DrawNormalPoint; creates the delegate once and returns the same instance
		/// afterwards.
		/// </summary>
		static Delegate GetDrawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler ()
		{
			if (cb_drawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ == null)
				cb_drawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_DrawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_);
			return cb_drawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
		}

		/// <summary>
		/// Same mapping as the error-point callback, ending in the virtual DrawNormalPoint.
		/// </summary>
		static void n_DrawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point, IntPtr native_canvas, IntPtr native_normalPaint)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Painter.GestureLockPainter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var point = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Model.Point> (native_point, JniHandleOwnership.DoNotTransfer)!;
			var canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer)!;
			var normalPaint = global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (native_normalPaint, JniHandleOwnership.DoNotTransfer)!;
			__this.DrawNormalPoint (point, canvas, normalPaint);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for drawPressPoint.
		/// </summary>
		static Delegate? cb_drawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for DrawPressPoint, named in its Register attribute.
		/// </summary>
		static Delegate GetDrawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler ()
		{
			if (cb_drawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ == null)
				cb_drawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_DrawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_);
			return cb_drawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
		}

		/// <summary>
		/// Maps the four Java handles to wrappers and runs the virtual DrawPressPoint.
		/// </summary>
		static void n_DrawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point, IntPtr native_canvas, IntPtr native_pressPaint)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Painter.GestureLockPainter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var point = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Model.Point> (native_point, JniHandleOwnership.DoNotTransfer)!;
			var canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer)!;
			var pressPaint = global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (native_pressPaint, JniHandleOwnership.DoNotTransfer)!;
			__this.DrawPressPoint (point, canvas, pressPaint);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.miterel.library.painter']/class[@name='GestureLockPainter']/method[@name='drawErrorPoint' and count(parameter)=3 and parameter[1][@type='com.miterel.library.model.Point'] and parameter[2][@type='android.graphics.Canvas'] and parameter[3][@type='android.graphics.Paint']]"
		[Register ("drawErrorPoint", "(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V", "GetDrawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler")]
		public override unsafe void DrawErrorPoint (global::Com.Miterel.Library.Model.Point? point, global::Android.Graphics.Canvas? canvas, global::Android.Graphics.Paint? errorPaint)
		{
			// Java method name plus JNI signature; _members uses this key to look up the method ID
			// once and cache it.
			const string __id = "drawErrorPoint.(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V";
			try {
				// Three argument slots on the stack, one per parameter, in Java parameter order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null argument is sent as IntPtr.Zero, which Java receives as null; the cast
				// reaches Handle through Java.Lang.Object.
				__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				__args [1] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [2] = new JniArgumentValue ((errorPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorPaint).Handle);
				// Calls Java drawErrorPoint on this object; dispatch follows the ThresholdType
				// rule above.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the wrappers reachable until the Java call has returned or thrown, so
				// collection cannot free the handles already copied into __args.
				GC.KeepAlive (point);
				GC.KeepAlive (canvas);
				GC.KeepAlive (errorPaint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.miterel.library.painter']/class[@name='GestureLockPainter']/method[@name='drawNormalPoint' and count(parameter)=3 and parameter[1][@type='com.miterel.library.model.Point'] and parameter[2][@type='android.graphics.Canvas'] and parameter[3][@type='android.graphics.Paint']]"
		[Register ("drawNormalPoint", "(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V", "GetDrawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler")]
		public override unsafe void DrawNormalPoint (global::Com.Miterel.Library.Model.Point? point, global::Android.Graphics.Canvas? canvas, global::Android.Graphics.Paint? normalPaint)
		{
			// Key for drawNormalPoint, same signature shape as the error-point method.
			const string __id = "drawNormalPoint.(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Null wrappers again become IntPtr.Zero.
				__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				__args [1] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [2] = new JniArgumentValue ((normalPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) normalPaint).Handle);
				// Invokes Java drawNormalPoint with the three handles.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Held alive past the call, as in DrawErrorPoint.
				GC.KeepAlive (point);
				GC.KeepAlive (canvas);
				GC.KeepAlive (normalPaint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.miterel.library.painter']/class[@name='GestureLockPainter']/method[@name='drawPressPoint' and count(parameter)=3 and parameter[1][@type='com.miterel.library.model.Point'] and parameter[2][@type='android.graphics.Canvas'] and parameter[3][@type='android.graphics.Paint']]"
		[Register ("drawPressPoint", "(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V", "GetDrawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler")]
		public override unsafe void DrawPressPoint (global::Com.Miterel.Library.Model.Point? point, global::Android.Graphics.Canvas? canvas, global::Android.Graphics.Paint? pressPaint)
		{
			// Key for drawPressPoint.
			const string __id = "drawPressPoint.(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Null point, canvas or paint are passed to Java as null.
				__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				__args [1] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [2] = new JniArgumentValue ((pressPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pressPaint).Handle);
				// Invokes Java drawPressPoint on this object.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Kept reachable until the Java call finishes.
				GC.KeepAlive (point);
				GC.KeepAlive (canvas);
				GC.KeepAlive (pressPaint);
			}
		}

	}
}

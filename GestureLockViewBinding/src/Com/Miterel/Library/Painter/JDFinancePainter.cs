/*
 * Makes the Java class com/miterel/library/painter/JDFinancePainter usable from .NET as a subclass
 * of Painter, with a no-argument constructor and overrides of drawErrorPoint, drawNormalPoint and
 * drawPressPoint. Managed callers reach Java through the Draw*Point methods, which pack the Point,
 * Canvas and Paint handles into a JNI argument array and invoke the matching Java method via the
 * static _members cache. Java reaches managed overrides through the static n_Draw*Point callbacks.
 * The runtime fetches these from the Get*Handler connectors named in the Register attributes, and
 * each connector caches its delegate in a cb_ field.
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
	// Metadata.xml XPath class reference: path="/api/package[@name='com.miterel.library.painter']/class[@name='JDFinancePainter']"
	[global::Android.Runtime.Register ("com/miterel/library/painter/JDFinancePainter", DoNotGenerateAcw=true)]
	public class JDFinancePainter : global::Com.Miterel.Library.Painter.Painter {

		/// <summary>
		/// JNI handle for the JDFinancePainter Java class, taken from _members and visible only
		/// inside this assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Supplies this type's own member cache to the base class, so method IDs resolve on
		/// JDFinancePainter rather than on Painter.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class that decides, together with ThresholdType, whether a call uses virtual or
		/// non-virtual dispatch.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// When the object's runtime type equals this type, calls dispatch virtually in Java. A
		/// managed subclass instead gets the Java implementation called non-virtually, which stops
		/// a base call from re-entering the subclass override endlessly.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Builds a wrapper around an existing Java object, a path GetObject can take in the
		/// callbacks; transfer decides whether the reference becomes the wrapper's.
		/// </summary>
		protected JDFinancePainter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// One static cache per class holds the class reference and resolved method IDs for all
		/// instances; the Java class name must match exactly for lookups to succeed.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/miterel/library/painter/JDFinancePainter", typeof (JDFinancePainter));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.miterel.library.painter']/class[@name='JDFinancePainter']/constructor[@name='JDFinancePainter' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe JDFinancePainter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java peer is already attached, so the constructor returns without allocating a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// GetType() is passed so that a managed subclass is created as its own Java class;
			// "()V" picks the no-argument Java constructor.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Takes ownership of the local reference from StartCreateInstance, which must happen
			// before FinishCreateInstance uses the handle.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Finishes construction, invoking the Java constructor when the object was only
			// allocated; with the handle set, callbacks made during that constructor can find this
			// wrapper.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Lazily created delegate for the drawErrorPoint callback.
		/// </summary>
		static Delegate? cb_drawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in DrawErrorPoint's Register attribute, used when a managed subclass's
		/// natives are registered; the cast binds the delegate to the five-handle void callback.
		/// </summary>
		static Delegate GetDrawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler ()
		{
			if (cb_drawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ == null)
				cb_drawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_DrawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_);
			return cb_drawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
		}

		/// <summary>
		/// Runs when Java invokes drawErrorPoint on a managed subclass. The handles are wrapped
		/// without ownership transfer because the JNI caller keeps those references, and the
		/// virtual call lands in the override. A zero handle yields null even with the ! operator.
		/// </summary>
		static void n_DrawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point, IntPtr native_canvas, IntPtr native_errorPaint)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Painter.JDFinancePainter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var point = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Model.Point> (native_point, JniHandleOwnership.DoNotTransfer)!;
			var canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer)!;
			var errorPaint = global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (native_errorPaint, JniHandleOwnership.DoNotTransfer)!;
			__this.DrawErrorPoint (point, canvas, errorPaint);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached drawNormalPoint callback delegate.
		/// </summary>
		static Delegate? cb_drawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for DrawNormalPoint; builds the delegate once.
		/// </summary>
		static Delegate GetDrawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler ()
		{
			if (cb_drawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ == null)
				cb_drawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_DrawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_);
			return cb_drawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
		}

		/// <summary>
		/// Same wrapping steps, then the virtual DrawNormalPoint.
		/// </summary>
		static void n_DrawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point, IntPtr native_canvas, IntPtr native_normalPaint)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Painter.JDFinancePainter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var point = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Model.Point> (native_point, JniHandleOwnership.DoNotTransfer)!;
			var canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer)!;
			var normalPaint = global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (native_normalPaint, JniHandleOwnership.DoNotTransfer)!;
			__this.DrawNormalPoint (point, canvas, normalPaint);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached drawPressPoint callback delegate.
		/// </summary>
		static Delegate? cb_drawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for DrawPressPoint.
		/// </summary>
		static Delegate GetDrawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler ()
		{
			if (cb_drawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ == null)
				cb_drawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_DrawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_);
			return cb_drawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
		}

		/// <summary>
		/// Same wrapping steps, then the virtual DrawPressPoint.
		/// </summary>
		static void n_DrawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point, IntPtr native_canvas, IntPtr native_pressPaint)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Painter.JDFinancePainter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var point = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Model.Point> (native_point, JniHandleOwnership.DoNotTransfer)!;
			var canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer)!;
			var pressPaint = global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (native_pressPaint, JniHandleOwnership.DoNotTransfer)!;
			__this.DrawPressPoint (point, canvas, pressPaint);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.miterel.library.painter']/class[@name='JDFinancePainter']/method[@name='drawErrorPoint' and count(parameter)=3 and parameter[1][@type='com.miterel.library.model.Point'] and parameter[2][@type='android.graphics.Canvas'] and parameter[3][@type='android.graphics.Paint']]"
		[Register ("drawErrorPoint", "(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V", "GetDrawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler")]
		public override unsafe void DrawErrorPoint (global::Com.Miterel.Library.Model.Point? point, global::Android.Graphics.Canvas? canvas, global::Android.Graphics.Paint? errorPaint)
		{
			// Lookup key of method name and JNI signature; the method ID is resolved on first use
			// and cached in _members.
			const string __id = "drawErrorPoint.(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V";
			try {
				// One stack slot per parameter, in Java parameter order, released on return.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null wrapper becomes IntPtr.Zero, read by Java as null.
				__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				__args [1] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [2] = new JniArgumentValue ((errorPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorPaint).Handle);
				// Invokes Java drawErrorPoint on this object, with dispatch chosen by the
				// ThresholdType check.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds the wrappers reachable until the call returns or throws, so their handles
				// in __args stay valid.
				GC.KeepAlive (point);
				GC.KeepAlive (canvas);
				GC.KeepAlive (errorPaint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.miterel.library.painter']/class[@name='JDFinancePainter']/method[@name='drawNormalPoint' and count(parameter)=3 and parameter[1][@type='com.miterel.library.model.Point'] and parameter[2][@type='android.graphics.Canvas'] and parameter[3][@type='android.graphics.Paint']]"
		[Register ("drawNormalPoint", "(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V", "GetDrawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler")]
		public override unsafe void DrawNormalPoint (global::Com.Miterel.Library.Model.Point? point, global::Android.Graphics.Canvas? canvas, global::Android.Graphics.Paint? normalPaint)
		{
			// Key for drawNormalPoint.
			const string __id = "drawNormalPoint.(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Nulls map to IntPtr.Zero as in DrawErrorPoint.
				__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				__args [1] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [2] = new JniArgumentValue ((normalPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) normalPaint).Handle);
				// Java drawNormalPoint call with the three handles.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the arguments alive across the call.
				GC.KeepAlive (point);
				GC.KeepAlive (canvas);
				GC.KeepAlive (normalPaint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.miterel.library.painter']/class[@name='JDFinancePainter']/method[@name='drawPressPoint' and count(parameter)=3 and parameter[1][@type='com.miterel.library.model.Point'] and parameter[2][@type='android.graphics.Canvas'] and parameter[3][@type='android.graphics.Paint']]"
		[Register ("drawPressPoint", "(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V", "GetDrawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler")]
		public override unsafe void DrawPressPoint (global::Com.Miterel.Library.Model.Point? point, global::Android.Graphics.Canvas? canvas, global::Android.Graphics.Paint? pressPaint)
		{
			// Key for drawPressPoint.
			const string __id = "drawPressPoint.(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Nulls become IntPtr.Zero here too.
				__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				__args [1] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [2] = new JniArgumentValue ((pressPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pressPaint).Handle);
				// Java drawPressPoint call on this object.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Arguments stay reachable until the call ends.
				GC.KeepAlive (point);
				GC.KeepAlive (canvas);
				GC.KeepAlive (pressPaint);
			}
		}

	}
}

/*
 * Exposes the Java painter class com/miterel/library/painter/LUcomPainter to C# as a subclass of
 * Painter, so that managed code can call its three point-drawing methods and can override them.
 * Each drawing method works in two directions. A managed call packs the point, canvas and paint
 * handles into JNI arguments and invokes the Java method. A Java call on an object whose class was
 * subclassed in C# arrives through a static n_ callback, which wraps the raw handles and
 * dispatches to the managed override. All of this runs through the shared static _members table,
 * which caches the Java class and its method IDs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Miterel.Library.Painter
{
	/// <java-name>com/miterel/library/painter/LUcomPainter</java-name>
	[global::Android.Runtime.Register ("com/miterel/library/painter/LUcomPainter", DoNotGenerateAcw=true)]
	public class LUcomPainter : global::Com.Miterel.Library.Painter.Painter {

		/// <summary>
		/// Hides the base class's class_ref so that this type reports its own Java class handle,
		/// not Painter's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// The runtime reads this table to find method IDs for this class; returning the static
			// instance means every LUcomPainter shares one cached lookup.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, this tells the runtime which Java class and managed
			// type this binding stands for, so it can tell whether an instance is exactly
			// LUcomPainter or a managed subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer states whether
		/// this wrapper takes over the given JNI reference.
		/// </summary>
		protected LUcomPainter (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the delegate for the native drawErrorPoint callback, so it is created once and
		/// then reused for every registration.
		/// </summary>
		static Delegate cb_drawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on DrawErrorPoint names this method, and the runtime calls it
		/// when it registers native methods for a managed subclass's Java class.
		/// </summary>
		static Delegate GetDrawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler ()
		{
			if (cb_drawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ == null)
				cb_drawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_DrawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_));
			return cb_drawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
		}

		/// <summary>
		/// Entry point from Java: jnienv and native__this identify the calling thread's JNI
		/// environment and the Java object, and the other pointers are JNI references owned by the
		/// caller.
		/// </summary>
		static void n_DrawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point, IntPtr native_canvas, IntPtr native_errorPaint)
		{
			// DoNotTransfer, here and in the next three lines, leaves the JNI references owned by
			// Java; a null reference yields a null managed argument.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Painter.LUcomPainter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var point = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Model.Point> (native_point, JniHandleOwnership.DoNotTransfer);
			var canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer);
			var errorPaint = global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (native_errorPaint, JniHandleOwnership.DoNotTransfer);
			// Calling the virtual method lets a C# override run in place of the Java
			// implementation.
			__this.DrawErrorPoint (point, canvas, errorPaint);
		}
#pragma warning restore 0169
		[global::Android.Runtime.Register ("drawErrorPoint", "(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V", "GetDrawErrorPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler")]
		public override unsafe void DrawErrorPoint (global::Com.Miterel.Library.Model.Point point, global::Android.Graphics.Canvas canvas, global::Android.Graphics.Paint errorPaint)
		{
			// The try/finally guarantees the KeepAlive calls run even if the Java call throws.
			try {
				// Three argument slots on the stack, one per Java parameter, in the order of the
				// signature below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null argument is passed as IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				__args [1] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [2] = new JniArgumentValue ((errorPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorPaint).Handle);
				// InvokeVirtualVoidMethod makes a virtual Java call when this object is exactly
				// LUcomPainter. For a managed subclass it makes a nonvirtual call to
				// LUcomPainter's Java method, so an override that calls base reaches the Java code
				// instead of looping back into itself.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("drawErrorPoint.(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V", this, __args);
			} finally {
				// Keeps each managed wrapper reachable until the Java call returns, so its handle
				// cannot be released while it is still in the argument array.
				GC.KeepAlive (point);
				GC.KeepAlive (canvas);
				GC.KeepAlive (errorPaint);
			}
		}

		/// <summary>
		/// Same lazily created callback cache as for drawErrorPoint, here for drawNormalPoint.
		/// </summary>
		static Delegate cb_drawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
#pragma warning disable 0169
		static Delegate GetDrawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler ()
		{
			if (cb_drawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ == null)
				cb_drawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_DrawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_));
			return cb_drawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
		}

		/// <summary>
		/// Java-to-managed bridge for drawNormalPoint; the handles are wrapped without taking
		/// ownership and then passed to the overridable method.
		/// </summary>
		static void n_DrawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point, IntPtr native_canvas, IntPtr native_normalPaint)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Painter.LUcomPainter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var point = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Model.Point> (native_point, JniHandleOwnership.DoNotTransfer);
			var canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer);
			var normalPaint = global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (native_normalPaint, JniHandleOwnership.DoNotTransfer);
			__this.DrawNormalPoint (point, canvas, normalPaint);
		}
#pragma warning restore 0169
		[global::Android.Runtime.Register ("drawNormalPoint", "(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V", "GetDrawNormalPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler")]
		public override unsafe void DrawNormalPoint (global::Com.Miterel.Library.Model.Point point, global::Android.Graphics.Canvas canvas, global::Android.Graphics.Paint normalPaint)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				__args [1] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [2] = new JniArgumentValue ((normalPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) normalPaint).Handle);
				// The JNI signature string must match the Java method exactly, or the method
				// lookup in _members fails at call time.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("drawNormalPoint.(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V", this, __args);
			} finally {
				GC.KeepAlive (point);
				GC.KeepAlive (canvas);
				GC.KeepAlive (normalPaint);
			}
		}

		static Delegate cb_drawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the registration delegate for drawPressPoint.
		/// </summary>
		static Delegate GetDrawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler ()
		{
			if (cb_drawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ == null)
				cb_drawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_DrawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_));
			return cb_drawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_;
		}

		/// <summary>
		/// Java-to-managed bridge for drawPressPoint, following the same steps as the other two
		/// callbacks.
		/// </summary>
		static void n_DrawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point, IntPtr native_canvas, IntPtr native_pressPaint)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Painter.LUcomPainter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var point = global::Java.Lang.Object.GetObject<global::Com.Miterel.Library.Model.Point> (native_point, JniHandleOwnership.DoNotTransfer);
			var canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer);
			var pressPaint = global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (native_pressPaint, JniHandleOwnership.DoNotTransfer);
			__this.DrawPressPoint (point, canvas, pressPaint);
		}
#pragma warning restore 0169
		[global::Android.Runtime.Register ("drawPressPoint", "(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V", "GetDrawPressPoint_Lcom_miterel_library_model_Point_Landroid_graphics_Canvas_Landroid_graphics_Paint_Handler")]
		public override unsafe void DrawPressPoint (global::Com.Miterel.Library.Model.Point point, global::Android.Graphics.Canvas canvas, global::Android.Graphics.Paint pressPaint)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				__args [1] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [2] = new JniArgumentValue ((pressPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pressPaint).Handle);
				// Like the other two calls, this is a virtual or nonvirtual Java call depending on
				// whether the runtime type is a managed subclass.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("drawPressPoint.(Lcom/miterel/library/model/Point;Landroid/graphics/Canvas;Landroid/graphics/Paint;)V", this, __args);
			} finally {
				GC.KeepAlive (point);
				GC.KeepAlive (canvas);
				GC.KeepAlive (pressPaint);
			}
		}

		/// <summary>
		/// Binds the Java no-argument constructor; the base call starts with no handle so that this
		/// body can create the Java object.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe LUcomPainter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java side created this object and the runtime
			// is activating its C# peer; creating a second Java instance would orphan it.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passing the runtime type, not typeof(LUcomPainter), means a C# subclass gets an
			// instance of its own Java wrapper class, so its overrides are reachable from Java.
			JniObjectReference __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// TransferLocalRef hands the new local reference to this wrapper, which keeps its own
			// reference and releases the local one.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Static and shared by every instance: it resolves the Java class by this JNI name and
		/// maps it to LUcomPainter, caching method IDs on first use.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/miterel/library/painter/LUcomPainter", typeof (LUcomPainter));
	}
}

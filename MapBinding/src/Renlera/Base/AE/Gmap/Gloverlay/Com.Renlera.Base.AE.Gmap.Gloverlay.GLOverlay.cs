/*
 * Exposes an abstract Java overlay class to C# through JNI. Each managed property and method looks
 * up the matching Java method by name and descriptor in the static _members table and invokes it
 * on the wrapped Java object. For the reverse direction, each overridable member has a static n_
 * callback and a handler getter named in its Register attribute, so Java calls on an object backed
 * by a C# subclass reach the C# override. The protected properties near the end read and write
 * Java fields directly, and the nested EAMapOverlayTpye class wraps a Java enum.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Gloverlay
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@abstract='true' and @name='GLOverlay']"
	[global::Android.Runtime.Register ("com/renlera/base/ae/gmap/gloverlay/GLOverlay", DoNotGenerateAcw=true)]
	public abstract class GLOverlay : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle for this Java class, resolved through _members. The new modifier hides
		/// the inherited class_ref, so code in this type gets this class rather than
		/// java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this class's member table, so calls the base type routes through
		/// JniPeerMembers resolve against this Java class instead of java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1706:ShortAcronymsShouldBeUppercase", MessageId = "Member")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the runtime where to switch from virtual to
		/// non-virtual dispatch. When the object's managed type is a subclass, calls are bound
		/// non-virtually to this Java class, so an override that calls base reaches the Java
		/// implementation instead of looping back into itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type registered with _members; the runtime type of this is compared against
		/// it to pick the dispatch mode described above.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime calls this to wrap an existing Java object handle. The transfer argument
		/// says whether the wrapper takes over the given reference or leaves it with the caller.
		/// The class is abstract, so instances come only from subclasses that chain to this
		/// constructor.
		/// </summary>
		protected GLOverlay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegate for the Java-to-C# isClickable callback. It lives in a static field so
		/// it is built once and stays reachable for as long as native code may call it.
		/// </summary>
		static Delegate cb_isClickable;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the Clickable getter, so the runtime calls it when
		/// registering natives for a C# subclass. The first call wraps n_IsClickable and later
		/// calls return the same delegate. The marshal type encodes the JNI shape: two pointers
		/// (env and this) and a Z, boolean, return. CreateDelegate wraps the method so a managed
		/// exception is handed back to the Java caller rather than crossing the native boundary
		/// unhandled.
		/// </summary>
		static Delegate GetIsClickableHandler ()
		{
			if (cb_isClickable == null)
				cb_isClickable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsClickable);
			return cb_isClickable;
		}

		/// <summary>
		/// Entry point Java reaches when isClickable is called on an object registered with these
		/// natives. DoNotTransfer leaves the reference with the JNI caller, because it is only
		/// borrowed for the call. Reading the property then dispatches to any C# override.
		/// </summary>
		static bool n_IsClickable (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Clickable;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same caching pattern for the setter. The _Z suffix mirrors the single boolean parameter
		/// in the descriptor (Z)V.
		/// </summary>
		static Delegate cb_setClickable_Z;
#pragma warning disable 0169
		static Delegate GetSetClickable_ZHandler ()
		{
			if (cb_setClickable_Z == null)
				cb_setClickable_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetClickable_Z);
			return cb_setClickable_Z;
		}

		/// <summary>
		/// p0 arrives already converted from a JNI boolean. Assigning the property runs the C#
		/// setter; when a subclass does not override it, the setter calls back into Java's
		/// setClickable, bound non-virtually.
		/// </summary>
		static void n_SetClickable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clickable = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean backed entirely by Java: the getter maps to isClickable and the setter to
		/// setClickable. No managed copy of the value is kept, so every read and write is a JNI
		/// call.
		/// </summary>
		public virtual unsafe bool Clickable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='isClickable' and count(parameter)=0]"
			[Register ("isClickable", "()Z", "GetIsClickableHandler")]
			get {
				// The key is the method name plus its JNI descriptor, here no arguments and a
				// boolean result. _members resolves the method id from this string, so a mismatch
				// only shows up as a lookup failure at runtime.
				const string __id = "isClickable.()Z";
				try {
					// A null argument pointer is how a call with zero arguments is made.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='setClickable' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setClickable", "(Z)V", "GetSetClickable_ZHandler")]
			set {
				const string __id = "setClickable.(Z)V";
				try {
					// stackalloc keeps the single argument on the stack. The pointer is valid only
					// inside this setter, which covers the synchronous JNI call that uses it.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the getCode callback. _JniMarshal_PP_I means env and this pointers in, JNI int
		/// out.
		/// </summary>
		static Delegate cb_getCode;
#pragma warning disable 0169
		static Delegate GetGetCodeHandler ()
		{
			if (cb_getCode == null)
				cb_getCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCode);
			return cb_getCode;
		}

		/// <summary>
		/// Returns whatever Code yields, so a C# subclass that overrides Code supplies the value
		/// Java gets from getCode.
		/// </summary>
		static int n_GetCode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Code;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only, because only getCode is bound. The protected MCode property below reads the
		/// Java field mCode directly, without calling any method.
		/// </summary>
		public virtual unsafe int Code {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='getCode' and count(parameter)=0]"
			[Register ("getCode", "()I", "GetGetCodeHandler")]
			get {
				const string __id = "getCode.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getIsInBundle;
#pragma warning disable 0169
		static Delegate GetGetIsInBundleHandler ()
		{
			if (cb_getIsInBundle == null)
				cb_getIsInBundle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetIsInBundle);
			return cb_getIsInBundle;
		}

		/// <summary>
		/// The Java getter getIsInBundle maps to the managed property IsInBundle, and this callback
		/// reads that property, so an override of it is what Java sees.
		/// </summary>
		static bool n_GetIsInBundle (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsInBundle;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only boolean, fetched again from Java on each access.
		/// </summary>
		public virtual unsafe bool IsInBundle {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='getIsInBundle' and count(parameter)=0]"
			[Register ("getIsInBundle", "()Z", "GetGetIsInBundleHandler")]
			get {
				const string __id = "getIsInBundle.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Handler cache for getNativeInstatnce. The method name in the id and the Register
		/// attribute must match the Java method name character for character, because the runtime
		/// looks methods up by these strings.
		/// </summary>
		static Delegate cb_getNativeInstatnce;
#pragma warning disable 0169
		static Delegate GetGetNativeInstatnceHandler ()
		{
			if (cb_getNativeInstatnce == null)
				cb_getNativeInstatnce = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetNativeInstatnce);
			return cb_getNativeInstatnce;
		}

		/// <summary>
		/// J in the marshal type is a JNI long, returned to Java as a 64-bit value.
		/// </summary>
		static long n_GetNativeInstatnce (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NativeInstatnce;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the Java long unchanged. MNativeInstance, by contrast, reads the Java field
		/// mNativeInstance directly without calling any method.
		/// </summary>
		public virtual unsafe long NativeInstatnce {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='getNativeInstatnce' and count(parameter)=0]"
			[Register ("getNativeInstatnce", "()J", "GetGetNativeInstatnceHandler")]
			get {
				const string __id = "getNativeInstatnce.()J";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getOverlayPriority;
#pragma warning disable 0169
		static Delegate GetGetOverlayPriorityHandler ()
		{
			if (cb_getOverlayPriority == null)
				cb_getOverlayPriority = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetOverlayPriority);
			return cb_getOverlayPriority;
		}

		static int n_GetOverlayPriority (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OverlayPriority;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter and the setter of OverlayPriority each get their own callback and handler,
		/// because Java registers getOverlayPriority and setOverlayPriority as separate natives.
		/// </summary>
		static Delegate cb_setOverlayPriority_I;
#pragma warning disable 0169
		static Delegate GetSetOverlayPriority_IHandler ()
		{
			if (cb_setOverlayPriority_I == null)
				cb_setOverlayPriority_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetOverlayPriority_I);
			return cb_setOverlayPriority_I;
		}

		/// <summary>
		/// The int from Java goes straight into the OverlayPriority setter, so an override of the
		/// setter sees every value Java sets.
		/// </summary>
		static void n_SetOverlayPriority_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OverlayPriority = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write int mapped to getOverlayPriority and setOverlayPriority. Nothing on the
		/// managed side checks the range, so any int, including negatives, is passed to Java as is.
		/// </summary>
		public virtual unsafe int OverlayPriority {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='getOverlayPriority' and count(parameter)=0]"
			[Register ("getOverlayPriority", "()I", "GetGetOverlayPriorityHandler")]
			get {
				const string __id = "getOverlayPriority.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='setOverlayPriority' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setOverlayPriority", "(I)V", "GetSetOverlayPriority_IHandler")]
			set {
				const string __id = "setOverlayPriority.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getSize;
#pragma warning disable 0169
		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSize);
			return cb_getSize;
		}

		static int n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Size;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only; every access asks Java again, and no value is cached on the managed side.
		/// </summary>
		public virtual unsafe int Size {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='getSize' and count(parameter)=0]"
			[Register ("getSize", "()I", "GetGetSizeHandler")]
			get {
				const string __id = "getSize.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getSubType;
#pragma warning disable 0169
		static Delegate GetGetSubTypeHandler ()
		{
			if (cb_getSubType == null)
				cb_getSubType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSubType);
			return cb_getSubType;
		}

		static int n_GetSubType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SubType;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returned as a raw int; nothing here converts it to an EAMapOverlayTpye constant.
		/// </summary>
		public virtual unsafe int SubType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='getSubType' and count(parameter)=0]"
			[Register ("getSubType", "()I", "GetGetSubTypeHandler")]
			get {
				const string __id = "getSubType.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getType;
#pragma warning disable 0169
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// Named after the Java getType. It has nothing to do with System.Object.GetType, which is
		/// a method, while the member it reads is the Type property.
		/// </summary>
		static int n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Type;
		}
#pragma warning restore 0169

		/// <summary>
		/// The same raw-int pattern as SubType, bound to getType.
		/// </summary>
		public virtual unsafe int Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='getType' and count(parameter)=0]"
			[Register ("getType", "()I", "GetGetTypeHandler")]
			get {
				const string __id = "getType.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_isVisible;
#pragma warning disable 0169
		static Delegate GetIsVisibleHandler ()
		{
			if (cb_isVisible == null)
				cb_isVisible = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsVisible);
			return cb_isVisible;
		}

		static bool n_IsVisible (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Visible;
		}
#pragma warning restore 0169

		static Delegate cb_setVisible_Z;
#pragma warning disable 0169
		static Delegate GetSetVisible_ZHandler ()
		{
			if (cb_setVisible_Z == null)
				cb_setVisible_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetVisible_Z);
			return cb_setVisible_Z;
		}

		static void n_SetVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Visible = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance visibility through isVisible and setVisible. NativeSetVisible below is a
		/// separate static entry that takes an explicit long instead of acting on this object.
		/// </summary>
		public virtual unsafe bool Visible {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='isVisible' and count(parameter)=0]"
			[Register ("isVisible", "()Z", "GetIsVisibleHandler")]
			get {
				const string __id = "isVisible.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='setVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setVisible", "(Z)V", "GetSetVisible_ZHandler")]
			set {
				const string __id = "setVisible.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_clearFocus;
#pragma warning disable 0169
		static Delegate GetClearFocusHandler ()
		{
			if (cb_clearFocus == null)
				cb_clearFocus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearFocus);
			return cb_clearFocus;
		}

		/// <summary>
		/// Void callback: Java's clearFocus runs the managed ClearFocus, which a subclass can
		/// override.
		/// </summary>
		static void n_ClearFocus (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearFocus ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='clearFocus' and count(parameter)=0]"
		[Register ("clearFocus", "()V", "GetClearFocusHandler")]
		public virtual unsafe void ClearFocus ()
		{
			const string __id = "clearFocus.()V";
			try {
				// No arguments and no result, so the argument pointer is null and there is no
				// return value to handle.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='nativeSetVisible' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='boolean']]"
		[Register ("nativeSetVisible", "(JZ)V", "")]
		protected static unsafe void NativeSetVisible (long p0, bool p1)
		{
			// Static, and its Register attribute has an empty connector, so it has no n_ callback
			// and cannot be overridden from Java; calls go only from C# to Java. The long p0 comes
			// first and the bool p1 second, matching the descriptor (JZ)V. Reordering them would
			// change the signature and the lookup would fail.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// A static call, so no instance is passed. The id is written inline rather than
				// held in a __id constant, but it has the same name.descriptor form.
				_members.StaticMethods.InvokeVoidMethod ("nativeSetVisible.(JZ)V", __args);
			} finally {
			}
		}

		static Delegate cb_removeAll;
#pragma warning disable 0169
		static Delegate GetRemoveAllHandler ()
		{
			if (cb_removeAll == null)
				cb_removeAll = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RemoveAll);
			return cb_removeAll;
		}

		static void n_RemoveAll (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAll ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='removeAll' and count(parameter)=0]"
		[Register ("removeAll", "()V", "GetRemoveAllHandler")]
		public virtual unsafe void RemoveAll ()
		{
			// Forwards to Java's removeAll with no arguments. What gets removed is decided by the
			// Java implementation or by a C# override reached through n_RemoveAll.
			const string __id = "removeAll.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_removeItem_I;
#pragma warning disable 0169
		static Delegate GetRemoveItem_IHandler ()
		{
			if (cb_removeItem_I == null)
				cb_removeItem_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_RemoveItem_I);
			return cb_removeItem_I;
		}

		/// <summary>
		/// The int p0 from Java is passed unchanged to RemoveItem. The managed side does no bounds
		/// check.
		/// </summary>
		static void n_RemoveItem_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveItem (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='removeItem' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("removeItem", "(I)V", "GetRemoveItem_IHandler")]
		public virtual unsafe void RemoveItem (int p0)
		{
			// Descriptor (I)V: one int in, nothing returned. The value goes into a single
			// stack-allocated slot.
			const string __id = "removeItem.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setMaxCountShown_I;
#pragma warning disable 0169
		static Delegate GetSetMaxCountShown_IHandler ()
		{
			if (cb_setMaxCountShown_I == null)
				cb_setMaxCountShown_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMaxCountShown_I);
			return cb_setMaxCountShown_I;
		}

		static void n_SetMaxCountShown_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxCountShown (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='setMaxCountShown' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMaxCountShown", "(I)V", "GetSetMaxCountShown_IHandler")]
		public virtual unsafe void SetMaxCountShown (int p0)
		{
			// A method rather than a property, because Java has setMaxCountShown and no matching
			// getter is bound.
			const string __id = "setMaxCountShown.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// F in the marshal type and the _F suffix mark a JNI float parameter.
		/// </summary>
		static Delegate cb_setMaxDisplayLevel_F;
#pragma warning disable 0169
		static Delegate GetSetMaxDisplayLevel_FHandler ()
		{
			if (cb_setMaxDisplayLevel_F == null)
				cb_setMaxDisplayLevel_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetMaxDisplayLevel_F);
			return cb_setMaxDisplayLevel_F;
		}

		static void n_SetMaxDisplayLevel_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxDisplayLevel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='setMaxDisplayLevel' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setMaxDisplayLevel", "(F)V", "GetSetMaxDisplayLevel_FHandler")]
		public virtual unsafe void SetMaxDisplayLevel (float p0)
		{
			// The float is forwarded as is, including NaN or infinity. Nothing here compares it
			// with the value given to SetMinDisplayLevel, so keeping the minimum below the maximum
			// falls to callers and the Java side.
			const string __id = "setMaxDisplayLevel.(F)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setMinDisplayLevel_F;
#pragma warning disable 0169
		static Delegate GetSetMinDisplayLevel_FHandler ()
		{
			if (cb_setMinDisplayLevel_F == null)
				cb_setMinDisplayLevel_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetMinDisplayLevel_F);
			return cb_setMinDisplayLevel_F;
		}

		static void n_SetMinDisplayLevel_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMinDisplayLevel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='setMinDisplayLevel' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setMinDisplayLevel", "(F)V", "GetSetMinDisplayLevel_FHandler")]
		public virtual unsafe void SetMinDisplayLevel (float p0)
		{
			// Same float-forwarding as SetMaxDisplayLevel, bound to setMinDisplayLevel. The two
			// calls are independent and can come in either order.
			const string __id = "setMinDisplayLevel.(F)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setOverlayItemPriority_I;
#pragma warning disable 0169
		static Delegate GetSetOverlayItemPriority_IHandler ()
		{
			if (cb_setOverlayItemPriority_I == null)
				cb_setOverlayItemPriority_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetOverlayItemPriority_I);
			return cb_setOverlayItemPriority_I;
		}

		static void n_SetOverlayItemPriority_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOverlayItemPriority (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='setOverlayItemPriority' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setOverlayItemPriority", "(I)V", "GetSetOverlayItemPriority_IHandler")]
		public virtual unsafe void SetOverlayItemPriority (int p0)
		{
			// Sends an int to setOverlayItemPriority, which is separate from OverlayPriority. The
			// protected MItemPriority property reads the Java field mItemPriority directly.
			const string __id = "setOverlayItemPriority.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setOverlayOnTop_Z;
#pragma warning disable 0169
		static Delegate GetSetOverlayOnTop_ZHandler ()
		{
			if (cb_setOverlayOnTop_Z == null)
				cb_setOverlayOnTop_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetOverlayOnTop_Z);
			return cb_setOverlayOnTop_Z;
		}

		static void n_SetOverlayOnTop_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOverlayOnTop (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='setOverlayOnTop' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setOverlayOnTop", "(Z)V", "GetSetOverlayOnTop_ZHandler")]
		public virtual unsafe void SetOverlayOnTop (bool p0)
		{
			// The bool is stored in a single JniArgumentValue slot, matching the descriptor (Z)V.
			const string __id = "setOverlayOnTop.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_useNightStyle_Z;
#pragma warning disable 0169
		static Delegate GetUseNightStyle_ZHandler ()
		{
			if (cb_useNightStyle_Z == null)
				cb_useNightStyle_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_UseNightStyle_Z);
			return cb_useNightStyle_Z;
		}

		static void n_UseNightStyle_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UseNightStyle (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/method[@name='useNightStyle' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("useNightStyle", "(Z)V", "GetUseNightStyle_ZHandler")]
		public virtual unsafe void UseNightStyle (bool p0)
		{
			// A setter-only call into useNightStyle. IsNightStyle below reads and writes the
			// isNightStyle field directly, so writing that field does not run whatever
			// useNightStyle does.
			const string __id = "useNightStyle.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/field[@name='mNativeInstance' and @type='long']"
		[Register ("mNativeInstance")]
		protected long MNativeInstance {
			get {
				// Field ids use the form name.descriptor, with no parentheses; J marks a Java long
				// field. Each read fetches the field's current value, and no Java method runs.
				const string __id = "mNativeInstance.J";

				var __v = _members.InstanceFields.GetInt64Value (__id, this);
				return __v;
			}
			set {
				// Writes straight into the Java object's field, skipping any logic a Java setter
				// would run. It is protected, so only subclasses can change it.
				const string __id = "mNativeInstance.J";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/field[@name='isNightStyle' and @type='boolean']"
		[Register ("isNightStyle")]
		protected bool IsNightStyle {
			get {
				// Z descriptor: the Java field is a boolean. The getter and setter must use the
				// same descriptor as the field's declared type.
				const string __id = "isNightStyle.Z";

				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "isNightStyle.Z";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/field[@name='mCode' and @type='int']"
		[Register ("mCode")]
		protected int MCode {
			get {
				const string __id = "mCode.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "mCode.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/field[@name='mEngineID' and @type='int']"
		[Register ("mEngineID")]
		protected int MEngineID {
			get {
				// The same direct int field access for mEngineID. No Java method wraps this field
				// in the bound members.
				const string __id = "mEngineID.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "mEngineID.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay']/field[@name='mItemPriority' and @type='int']"
		[Register ("mItemPriority")]
		protected int MItemPriority {
			get {
				// Direct access to mItemPriority, the field side of SetOverlayItemPriority. A
				// write here skips that Java method.
				const string __id = "mItemPriority.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "mItemPriority.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay$EAMapOverlayTpye']"
		[global::Android.Runtime.Register ("com/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye", DoNotGenerateAcw=true)]
		public sealed class EAMapOverlayTpye : global::Java.Lang.Enum {

			/// <summary>
			/// Java enum constants exposed as static properties. Each access reads the static field
			/// again and wraps the local reference it returns; TransferLocalRef lets the wrapper
			/// take over that reference, so it is not leaked.
			/// </summary>
			[Register ("AMAPOVERLAY_ARC")]
			public static global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye AmapoverlayArc {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye> (_members.StaticFields.GetObjectValue ("AMAPOVERLAY_ARC.Lcom/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("AMAPOVERLAY_ARROW")]
			public static global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye AmapoverlayArrow {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye> (_members.StaticFields.GetObjectValue ("AMAPOVERLAY_ARROW.Lcom/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("AMAPOVERLAY_GROUP")]
			public static global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye AmapoverlayGroup {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye> (_members.StaticFields.GetObjectValue ("AMAPOVERLAY_GROUP.Lcom/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("AMAPOVERLAY_MODEL")]
			public static global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye AmapoverlayModel {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye> (_members.StaticFields.GetObjectValue ("AMAPOVERLAY_MODEL.Lcom/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("AMAPOVERLAY_PLANE")]
			public static global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye AmapoverlayPlane {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye> (_members.StaticFields.GetObjectValue ("AMAPOVERLAY_PLANE.Lcom/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("AMAPOVERLAY_POINT")]
			public static global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye AmapoverlayPoint {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye> (_members.StaticFields.GetObjectValue ("AMAPOVERLAY_POINT.Lcom/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("AMAPOVERLAY_POLYGON")]
			public static global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye AmapoverlayPolygon {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye> (_members.StaticFields.GetObjectValue ("AMAPOVERLAY_POLYGON.Lcom/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("AMAPOVERLAY_POLYLINE")]
			public static global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye AmapoverlayPolyline {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye> (_members.StaticFields.GetObjectValue ("AMAPOVERLAY_POLYLINE.Lcom/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// All nine constants follow this pattern. The field descriptor ends with the enum's
			/// own JNI type, where $ separates the nested class from GLOverlay.
			/// </summary>
			[Register ("AMAPOVERLAY_VECTOR")]
			public static global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye AmapoverlayVector {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye> (_members.StaticFields.GetObjectValue ("AMAPOVERLAY_VECTOR.Lcom/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			/// <summary>
			/// Handle of the nested Java class GLOverlay$EAMapOverlayTpye. It is resolved through
			/// the nested class's own _members, not the outer one.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1706:ShortAcronymsShouldBeUppercase", MessageId = "Member")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so only the runtime and this assembly wrap enum references. Other code
			/// gets instances through the static properties, ValueOf or Values.
			/// </summary>
			internal EAMapOverlayTpye (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay$EAMapOverlayTpye']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye;", "")]
			public static unsafe global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye ValueOf (string p0)
			{
				// Converts the C# string into a Java string local reference. The finally block
				// deletes that reference whether valueOf returns or throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Java's Enum.valueOf needs an exact constant name, such as
					// "AMAPOVERLAY_POINT", and throws for any other string. That failure surfaces
					// here as a Java exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye;", __args);
					// The result is a fresh local reference, which TransferLocalRef hands over to
					// the wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLOverlay$EAMapOverlayTpye']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye;", "")]
			public static unsafe global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye[] Values ()
			{
				const string __id = "values.()[Lcom/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye;";
				try {
					// Java's values returns a new array on each call. GetArray converts it into a
					// new managed array of wrappers and takes over the local reference to the Java
					// array.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return (global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay.EAMapOverlayTpye));
				} finally {
				}
			}

			/// <summary>
			/// Member table for the nested enum. Its JNI name uses $ for nesting, and every static
			/// field, method and class handle of EAMapOverlayTpye resolves through it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/ae/gmap/gloverlay/GLOverlay$EAMapOverlayTpye", typeof (EAMapOverlayTpye));
		}

		/// <summary>
		/// Shared by all GLOverlay members above. It resolves method and field ids from the
		/// name.descriptor strings against the Java class named here, and its typeof argument
		/// supplies ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/ae/gmap/gloverlay/GLOverlay", typeof (GLOverlay));
	}
}

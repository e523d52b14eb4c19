/*
 * Lets managed code work with a Java object that implements the UI-settings delegate interface,
 * and lets Java reach managed implementations of the same interface. For calls into Java, each
 * property accessor or method looks up a Java method ID on the wrapped object's runtime class the
 * first time it is used and caches it. It then packs any arguments into a stack-allocated JValue
 * array and makes the call through JNIEnv on Handle. For calls from Java, each static n_ method
 * turns the incoming object pointer back into its managed peer without taking ownership and
 * forwards to the same interface member; the matching Get...Handler builds that callback delegate
 * once and caches it in a static field shared by all instances. The constructor must validate the
 * handle and capture class_ref before any lookup can succeed, and Dispose releases that reference.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Renlera.Amap.Mapcore.Interfaces;

namespace Com.Renlera.Base.Amap.Api.Mapcore {
	/// <summary>
	/// Wraps a Java object that implements com.renlera.base.amap.api.mapcore.IUiSettingsDelegate
	/// so managed code can call it through the interface. DoNotGenerateAcw means no Java-side class
	/// is generated for this type. It only fronts an existing Java instance passed in by handle.
	/// Apart from lookup handles, no state is kept on the managed side.
	/// </summary>
	[global::Android.Runtime.Register("com/renlera/base/amap/api/mapcore/IUiSettingsDelegate", DoNotGenerateAcw = true)]
	internal class IUiSettingsDelegateInvoker : global::Java.Lang.Object, IUiSettingsDelegate {
		/// <summary>
		/// Global reference to the runtime Java class of the wrapped object, set in the constructor
		/// and cleared in Dispose. Every method ID lookup below uses this class rather than the
		/// interface class, so IDs resolve against the concrete implementation. Members whose ID is
		/// not yet cached need it set, so they belong between construction and Dispose.
		/// </summary>
		IntPtr class_ref;
		/// <summary>
		/// Shared by all instances; ties the JNI name of the interface to this managed type.
		/// java_class_ref, JniPeerMembers and ThresholdType all read from this one table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/amap/api/mapcore/IUiSettingsDelegate", typeof (IUiSettingsDelegateInvoker));

		/// <summary>
		/// Handle of the interface's own Java class, not of any implementation; Validate uses it
		/// for the instance-of test. It is read from _members on each access rather than stored in
		/// this class.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the shared member table to the Java.Lang.Object base.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the base class the implementation's runtime class held in class_ref, not the
		/// interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Gives the base class this invoker type, taken from _members, as the managed threshold
		/// type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Turns a raw JNI handle into a managed IUiSettingsDelegate; transfer decides whether
		/// ownership of the handle passes to the returned wrapper or stays with the caller.
		/// </summary>
		public static IUiSettingsDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IUiSettingsDelegate> (handle, transfer);
		}

		/// <summary>
		/// Evaluated as the argument to base(...), so it runs before the base constructor and
		/// before any field of this class is set; a handle of the wrong class is rejected before a
		/// wrapper exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The test is against the interface class, so any Java class that implements it
			// passes. On failure the message names the handle's actual Java class and the expected
			// interface, which is the quickest way to see what was passed in.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				                                               JNIEnv.GetClassNameFromInstance (handle), "com.renlera.base.amap.api.mapcore.IUiSettingsDelegate"));
			// On success the same handle goes on to the base constructor unchanged.
			return handle;
		}

		/// <summary>
		/// Frees the class reference this instance owns, then lets the base deal with the object
		/// handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero test together with the reset below turns a second Dispose into a no-op for
			// class_ref instead of deleting the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// Base disposal runs after class_ref is already cleared.
			base.Dispose (disposing);
		}

		/// <summary>
		/// Order here: Validate checks the handle, the base constructor takes it under the given
		/// transfer mode, and only then does the body read Handle to find the class.
		/// </summary>
		public IUiSettingsDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, valid only inside the current JNI frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// A global reference outlives this call, which the lazy method ID lookups need because
			// they can happen much later and on other calls.
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			// With the global in place the local copy is dropped so it does not sit in the
			// thread's local reference table.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached callback delegate for Java calling isCompassEnabled; static, so it is built once
		/// and shared by every instance.
		/// </summary>
		static Delegate cb_isCompassEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Creates the native-callable delegate on first request and returns the cached one
		/// afterwards. The cast picks a delegate type whose shape matches n_IsCompassEnabled: the
		/// env and object pointers in, a bool out.
		/// </summary>
		static Delegate GetIsCompassEnabledHandler ()
		{
			if (cb_isCompassEnabled == null)
				cb_isCompassEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsCompassEnabled);
			return cb_isCompassEnabled;
		}

		/// <summary>
		/// Runs when Java calls isCompassEnabled on an object whose managed peer implements the
		/// interface. jnienv is the calling thread's JNI environment and native__this the Java
		/// object being called.
		/// </summary>
		static bool n_IsCompassEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the reference with the caller, since arguments to a native
			// method belong to the JNI call; the null-forgiving operator asserts that a managed
			// peer exists for this handle.
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed result goes back to Java as its boolean return value.
			return __this.CompassEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback delegate for Java calling setCompassEnabled, built once by the handler
		/// below.
		/// </summary>
		static Delegate cb_setCompassEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy build as the getter's handler; here the delegate shape takes a bool after the
		/// two pointers and returns nothing.
		/// </summary>
		static Delegate GetSetCompassEnabled_ZHandler ()
		{
			if (cb_setCompassEnabled_Z == null)
				cb_setCompassEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCompassEnabled_Z);
			return cb_setCompassEnabled_Z;
		}

		/// <summary>
		/// Java-to-managed path for setCompassEnabled: p0 is the Java boolean argument and is
		/// assigned to the peer's property.
		/// </summary>
		static void n_SetCompassEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CompassEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method IDs, zero until first use. Because they come from class_ref, two
		/// invokers over different implementing classes each keep IDs valid for their own class.
		/// </summary>
		IntPtr id_isCompassEnabled;
		IntPtr id_setCompassEnabled_Z;
		/// <summary>
		/// Managed-to-Java path: reading calls isCompassEnabled and writing calls setCompassEnabled
		/// on the wrapped object. Getter and setter keep separate IDs, so using one never forces
		/// the other's lookup.
		/// </summary>
		public unsafe bool CompassEnabled {
			get {
				// "()Z" is the JNI signature for no arguments and a boolean result; the name and
				// signature must match a method on the runtime class or the lookup fails.
				if (id_isCompassEnabled == IntPtr.Zero)
					id_isCompassEnabled = JNIEnv.GetMethodID (class_ref, "isCompassEnabled", "()Z");
				// The call runs synchronously on the Java object and its boolean result is
				// returned directly.
				return JNIEnv.CallBooleanMethod (Handle, id_isCompassEnabled);
			}
			set {
				// "(Z)V" means one boolean argument and no result.
				if (id_setCompassEnabled_Z == IntPtr.Zero)
					id_setCompassEnabled_Z = JNIEnv.GetMethodID (class_ref, "setCompassEnabled", "(Z)V");
				// One JValue slot on the stack carries the single argument; the slot count must
				// match the signature, and the memory lasts only for this call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				// Java reads the argument slot during the call; nothing is kept afterwards.
				JNIEnv.CallVoidMethod (Handle, id_setCompassEnabled_Z, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling isGestureScaleByMapCenter, filled on first request like
		/// the compass pair.
		/// </summary>
		static Delegate cb_isGestureScaleByMapCenter;
#pragma warning disable 0169
		/// <summary>
		/// Returns the cached delegate, creating it on the first request with the
		/// pointer-pointer-to-bool shape.
		/// </summary>
		static Delegate GetIsGestureScaleByMapCenterHandler ()
		{
			if (cb_isGestureScaleByMapCenter == null)
				cb_isGestureScaleByMapCenter = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsGestureScaleByMapCenter);
			return cb_isGestureScaleByMapCenter;
		}

		/// <summary>
		/// Forwards Java's isGestureScaleByMapCenter call to the managed peer found from
		/// native__this.
		/// </summary>
		static bool n_IsGestureScaleByMapCenter (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GestureScaleByMapCenter;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for Java calling setGestureScaleByMapCenter.
		/// </summary>
		static Delegate cb_setGestureScaleByMapCenter_Z;
#pragma warning disable 0169
		static Delegate GetSetGestureScaleByMapCenter_ZHandler ()
		{
			if (cb_setGestureScaleByMapCenter_Z == null)
				cb_setGestureScaleByMapCenter_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetGestureScaleByMapCenter_Z);
			return cb_setGestureScaleByMapCenter_Z;
		}

		/// <summary>
		/// Assigns the Java boolean argument to the peer's GestureScaleByMapCenter.
		/// </summary>
		static void n_SetGestureScaleByMapCenter_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.GestureScaleByMapCenter = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for the getter and setter of this pair, each resolved on first use against
		/// class_ref.
		/// </summary>
		IntPtr id_isGestureScaleByMapCenter;
		IntPtr id_setGestureScaleByMapCenter_Z;
		/// <summary>
		/// Bridges the property to isGestureScaleByMapCenter "()Z" and setGestureScaleByMapCenter
		/// "(Z)V" on the wrapped object.
		/// </summary>
		public unsafe bool GestureScaleByMapCenter {
			get {
				if (id_isGestureScaleByMapCenter == IntPtr.Zero)
					id_isGestureScaleByMapCenter = JNIEnv.GetMethodID (class_ref, "isGestureScaleByMapCenter", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isGestureScaleByMapCenter);
			}
			set {
				if (id_setGestureScaleByMapCenter_Z == IntPtr.Zero)
					id_setGestureScaleByMapCenter_Z = JNIEnv.GetMethodID (class_ref, "setGestureScaleByMapCenter", "(Z)V");
				// A single slot, because the setter signature takes exactly one boolean.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setGestureScaleByMapCenter_Z, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling isIndoorSwitchEnabled.
		/// </summary>
		static Delegate cb_isIndoorSwitchEnabled;
#pragma warning disable 0169
		static Delegate GetIsIndoorSwitchEnabledHandler ()
		{
			if (cb_isIndoorSwitchEnabled == null)
				cb_isIndoorSwitchEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsIndoorSwitchEnabled);
			return cb_isIndoorSwitchEnabled;
		}

		/// <summary>
		/// Resolves the peer without taking ownership of native__this and returns its
		/// IndoorSwitchEnabled value to Java.
		/// </summary>
		static bool n_IsIndoorSwitchEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IndoorSwitchEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for Java calling setIndoorSwitchEnabled.
		/// </summary>
		static Delegate cb_setIndoorSwitchEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetIndoorSwitchEnabled_ZHandler ()
		{
			if (cb_setIndoorSwitchEnabled_Z == null)
				cb_setIndoorSwitchEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetIndoorSwitchEnabled_Z);
			return cb_setIndoorSwitchEnabled_Z;
		}

		/// <summary>
		/// Writes the Java boolean argument into the peer's IndoorSwitchEnabled.
		/// </summary>
		static void n_SetIndoorSwitchEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.IndoorSwitchEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Lazily filled IDs; zero means the lookup has not happened yet on this instance.
		/// </summary>
		IntPtr id_isIndoorSwitchEnabled;
		IntPtr id_setIndoorSwitchEnabled_Z;
		/// <summary>
		/// Bridges IndoorSwitchEnabled to isIndoorSwitchEnabled and setIndoorSwitchEnabled on the
		/// Java object.
		/// </summary>
		public unsafe bool IndoorSwitchEnabled {
			get {
				if (id_isIndoorSwitchEnabled == IntPtr.Zero)
					id_isIndoorSwitchEnabled = JNIEnv.GetMethodID (class_ref, "isIndoorSwitchEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isIndoorSwitchEnabled);
			}
			set {
				if (id_setIndoorSwitchEnabled_Z == IntPtr.Zero)
					id_setIndoorSwitchEnabled_Z = JNIEnv.GetMethodID (class_ref, "setIndoorSwitchEnabled", "(Z)V");
				// The new value travels in one stack slot matching "(Z)V".
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setIndoorSwitchEnabled_Z, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling isLogoEnable.
		/// </summary>
		static Delegate cb_isLogoEnable;
#pragma warning disable 0169
		static Delegate GetIsLogoEnableHandler ()
		{
			if (cb_isLogoEnable == null)
				cb_isLogoEnable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsLogoEnable);
			return cb_isLogoEnable;
		}

		/// <summary>
		/// Returns the peer's LogoEnable value as the Java boolean result.
		/// </summary>
		static bool n_IsLogoEnable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.LogoEnable;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for Java calling setLogoEnable.
		/// </summary>
		static Delegate cb_setLogoEnable_Z;
#pragma warning disable 0169
		static Delegate GetSetLogoEnable_ZHandler ()
		{
			if (cb_setLogoEnable_Z == null)
				cb_setLogoEnable_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLogoEnable_Z);
			return cb_setLogoEnable_Z;
		}

		/// <summary>
		/// Assigns the Java boolean argument to the peer's LogoEnable.
		/// </summary>
		static void n_SetLogoEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.LogoEnable = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter IDs for the logo switch, resolved separately on first use.
		/// </summary>
		IntPtr id_isLogoEnable;
		IntPtr id_setLogoEnable_Z;
		/// <summary>
		/// Bridges LogoEnable to isLogoEnable "()Z" and setLogoEnable "(Z)V"; the Java names keep
		/// the "Enable" form, so the lookup strings must stay exactly as written.
		/// </summary>
		public unsafe bool LogoEnable {
			get {
				if (id_isLogoEnable == IntPtr.Zero)
					id_isLogoEnable = JNIEnv.GetMethodID (class_ref, "isLogoEnable", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isLogoEnable);
			}
			set {
				if (id_setLogoEnable_Z == IntPtr.Zero)
					id_setLogoEnable_Z = JNIEnv.GetMethodID (class_ref, "setLogoEnable", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setLogoEnable_Z, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling getLogoPosition; unlike the boolean pairs its delegate
		/// shape returns an int.
		/// </summary>
		static Delegate cb_getLogoPosition;
#pragma warning disable 0169
		static Delegate GetGetLogoPositionHandler ()
		{
			// The pointer-pointer-to-int delegate shape matches n_GetLogoPosition.
			if (cb_getLogoPosition == null)
				cb_getLogoPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLogoPosition);
			return cb_getLogoPosition;
		}

		/// <summary>
		/// Returns the peer's LogoPosition to Java as a 32-bit int.
		/// </summary>
		static int n_GetLogoPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.LogoPosition;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for Java calling setLogoPosition, whose delegate takes an int after the
		/// two pointers.
		/// </summary>
		static Delegate cb_setLogoPosition_I;
#pragma warning disable 0169
		static Delegate GetSetLogoPosition_IHandler ()
		{
			if (cb_setLogoPosition_I == null)
				cb_setLogoPosition_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetLogoPosition_I);
			return cb_setLogoPosition_I;
		}

		/// <summary>
		/// Assigns the Java int argument to the peer's LogoPosition as is.
		/// </summary>
		static void n_SetLogoPosition_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.LogoPosition = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for the int-valued getter and setter, resolved on first use.
		/// </summary>
		IntPtr id_getLogoPosition;
		IntPtr id_setLogoPosition_I;
		/// <summary>
		/// Bridges LogoPosition to getLogoPosition "()I" and setLogoPosition "(I)V". No range check
		/// is made here, so any int, negative ones included, reaches Java unchanged.
		/// </summary>
		public unsafe int LogoPosition {
			get {
				if (id_getLogoPosition == IntPtr.Zero)
					id_getLogoPosition = JNIEnv.GetMethodID (class_ref, "getLogoPosition", "()I");
				// CallIntMethod is used because the signature returns an int rather than a
				// boolean.
				return JNIEnv.CallIntMethod (Handle, id_getLogoPosition);
			}
			set {
				if (id_setLogoPosition_I == IntPtr.Zero)
					id_setLogoPosition_I = JNIEnv.GetMethodID (class_ref, "setLogoPosition", "(I)V");
				// One slot holding the int; for example setting 3 places 3 in slot 0 and calls
				// setLogoPosition(3).
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setLogoPosition_I, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling isMyLocationButtonEnabled.
		/// </summary>
		static Delegate cb_isMyLocationButtonEnabled;
#pragma warning disable 0169
		static Delegate GetIsMyLocationButtonEnabledHandler ()
		{
			if (cb_isMyLocationButtonEnabled == null)
				cb_isMyLocationButtonEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsMyLocationButtonEnabled);
			return cb_isMyLocationButtonEnabled;
		}

		/// <summary>
		/// Returns the peer's MyLocationButtonEnabled to Java.
		/// </summary>
		static bool n_IsMyLocationButtonEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.MyLocationButtonEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for Java calling setMyLocationButtonEnabled.
		/// </summary>
		static Delegate cb_setMyLocationButtonEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetMyLocationButtonEnabled_ZHandler ()
		{
			if (cb_setMyLocationButtonEnabled_Z == null)
				cb_setMyLocationButtonEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetMyLocationButtonEnabled_Z);
			return cb_setMyLocationButtonEnabled_Z;
		}

		/// <summary>
		/// Writes the Java boolean into the peer's MyLocationButtonEnabled.
		/// </summary>
		static void n_SetMyLocationButtonEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.MyLocationButtonEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance IDs for this pair, zero until first use.
		/// </summary>
		IntPtr id_isMyLocationButtonEnabled;
		IntPtr id_setMyLocationButtonEnabled_Z;
		/// <summary>
		/// Bridges MyLocationButtonEnabled to its is/set methods on the wrapped object.
		/// </summary>
		public unsafe bool MyLocationButtonEnabled {
			get {
				if (id_isMyLocationButtonEnabled == IntPtr.Zero)
					id_isMyLocationButtonEnabled = JNIEnv.GetMethodID (class_ref, "isMyLocationButtonEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isMyLocationButtonEnabled);
			}
			set {
				if (id_setMyLocationButtonEnabled_Z == IntPtr.Zero)
					id_setMyLocationButtonEnabled_Z = JNIEnv.GetMethodID (class_ref, "setMyLocationButtonEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setMyLocationButtonEnabled_Z, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling isRotateGesturesEnabled.
		/// </summary>
		static Delegate cb_isRotateGesturesEnabled;
#pragma warning disable 0169
		static Delegate GetIsRotateGesturesEnabledHandler ()
		{
			if (cb_isRotateGesturesEnabled == null)
				cb_isRotateGesturesEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRotateGesturesEnabled);
			return cb_isRotateGesturesEnabled;
		}

		/// <summary>
		/// Returns the peer's RotateGesturesEnabled to Java.
		/// </summary>
		static bool n_IsRotateGesturesEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.RotateGesturesEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for Java calling setRotateGesturesEnabled.
		/// </summary>
		static Delegate cb_setRotateGesturesEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetRotateGesturesEnabled_ZHandler ()
		{
			if (cb_setRotateGesturesEnabled_Z == null)
				cb_setRotateGesturesEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetRotateGesturesEnabled_Z);
			return cb_setRotateGesturesEnabled_Z;
		}

		/// <summary>
		/// Writes the Java boolean into the peer's RotateGesturesEnabled.
		/// </summary>
		static void n_SetRotateGesturesEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RotateGesturesEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for this pair, resolved on first use against the runtime class.
		/// </summary>
		IntPtr id_isRotateGesturesEnabled;
		IntPtr id_setRotateGesturesEnabled_Z;
		/// <summary>
		/// Bridges RotateGesturesEnabled to isRotateGesturesEnabled and setRotateGesturesEnabled.
		/// </summary>
		public unsafe bool RotateGesturesEnabled {
			get {
				if (id_isRotateGesturesEnabled == IntPtr.Zero)
					id_isRotateGesturesEnabled = JNIEnv.GetMethodID (class_ref, "isRotateGesturesEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isRotateGesturesEnabled);
			}
			set {
				if (id_setRotateGesturesEnabled_Z == IntPtr.Zero)
					id_setRotateGesturesEnabled_Z = JNIEnv.GetMethodID (class_ref, "setRotateGesturesEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setRotateGesturesEnabled_Z, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling isScaleControlsEnabled.
		/// </summary>
		static Delegate cb_isScaleControlsEnabled;
#pragma warning disable 0169
		static Delegate GetIsScaleControlsEnabledHandler ()
		{
			if (cb_isScaleControlsEnabled == null)
				cb_isScaleControlsEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsScaleControlsEnabled);
			return cb_isScaleControlsEnabled;
		}

		/// <summary>
		/// Returns the peer's ScaleControlsEnabled to Java.
		/// </summary>
		static bool n_IsScaleControlsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ScaleControlsEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for Java calling setScaleControlsEnabled.
		/// </summary>
		static Delegate cb_setScaleControlsEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetScaleControlsEnabled_ZHandler ()
		{
			if (cb_setScaleControlsEnabled_Z == null)
				cb_setScaleControlsEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetScaleControlsEnabled_Z);
			return cb_setScaleControlsEnabled_Z;
		}

		/// <summary>
		/// Writes the Java boolean into the peer's ScaleControlsEnabled.
		/// </summary>
		static void n_SetScaleControlsEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ScaleControlsEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for this pair, zero until first use.
		/// </summary>
		IntPtr id_isScaleControlsEnabled;
		IntPtr id_setScaleControlsEnabled_Z;
		/// <summary>
		/// Bridges ScaleControlsEnabled to isScaleControlsEnabled and setScaleControlsEnabled.
		/// </summary>
		public unsafe bool ScaleControlsEnabled {
			get {
				if (id_isScaleControlsEnabled == IntPtr.Zero)
					id_isScaleControlsEnabled = JNIEnv.GetMethodID (class_ref, "isScaleControlsEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isScaleControlsEnabled);
			}
			set {
				if (id_setScaleControlsEnabled_Z == IntPtr.Zero)
					id_setScaleControlsEnabled_Z = JNIEnv.GetMethodID (class_ref, "setScaleControlsEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setScaleControlsEnabled_Z, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling isScrollGesturesEnabled.
		/// </summary>
		static Delegate cb_isScrollGesturesEnabled;
#pragma warning disable 0169
		static Delegate GetIsScrollGesturesEnabledHandler ()
		{
			if (cb_isScrollGesturesEnabled == null)
				cb_isScrollGesturesEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsScrollGesturesEnabled);
			return cb_isScrollGesturesEnabled;
		}

		/// <summary>
		/// Returns the peer's ScrollGesturesEnabled to Java.
		/// </summary>
		static bool n_IsScrollGesturesEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ScrollGesturesEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for Java calling setScrollGesturesEnabled.
		/// </summary>
		static Delegate cb_setScrollGesturesEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetScrollGesturesEnabled_ZHandler ()
		{
			if (cb_setScrollGesturesEnabled_Z == null)
				cb_setScrollGesturesEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetScrollGesturesEnabled_Z);
			return cb_setScrollGesturesEnabled_Z;
		}

		/// <summary>
		/// Writes the Java boolean into the peer's ScrollGesturesEnabled.
		/// </summary>
		static void n_SetScrollGesturesEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ScrollGesturesEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for this pair, resolved lazily.
		/// </summary>
		IntPtr id_isScrollGesturesEnabled;
		IntPtr id_setScrollGesturesEnabled_Z;
		/// <summary>
		/// Bridges ScrollGesturesEnabled to isScrollGesturesEnabled and setScrollGesturesEnabled.
		/// </summary>
		public unsafe bool ScrollGesturesEnabled {
			get {
				if (id_isScrollGesturesEnabled == IntPtr.Zero)
					id_isScrollGesturesEnabled = JNIEnv.GetMethodID (class_ref, "isScrollGesturesEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isScrollGesturesEnabled);
			}
			set {
				if (id_setScrollGesturesEnabled_Z == IntPtr.Zero)
					id_setScrollGesturesEnabled_Z = JNIEnv.GetMethodID (class_ref, "setScrollGesturesEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setScrollGesturesEnabled_Z, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling isTiltGesturesEnabled.
		/// </summary>
		static Delegate cb_isTiltGesturesEnabled;
#pragma warning disable 0169
		static Delegate GetIsTiltGesturesEnabledHandler ()
		{
			if (cb_isTiltGesturesEnabled == null)
				cb_isTiltGesturesEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsTiltGesturesEnabled);
			return cb_isTiltGesturesEnabled;
		}

		/// <summary>
		/// Returns the peer's TiltGesturesEnabled to Java.
		/// </summary>
		static bool n_IsTiltGesturesEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.TiltGesturesEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for Java calling setTiltGesturesEnabled.
		/// </summary>
		static Delegate cb_setTiltGesturesEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetTiltGesturesEnabled_ZHandler ()
		{
			if (cb_setTiltGesturesEnabled_Z == null)
				cb_setTiltGesturesEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetTiltGesturesEnabled_Z);
			return cb_setTiltGesturesEnabled_Z;
		}

		/// <summary>
		/// Writes the Java boolean into the peer's TiltGesturesEnabled.
		/// </summary>
		static void n_SetTiltGesturesEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.TiltGesturesEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for this pair, resolved lazily.
		/// </summary>
		IntPtr id_isTiltGesturesEnabled;
		IntPtr id_setTiltGesturesEnabled_Z;
		/// <summary>
		/// Bridges TiltGesturesEnabled to isTiltGesturesEnabled and setTiltGesturesEnabled.
		/// </summary>
		public unsafe bool TiltGesturesEnabled {
			get {
				if (id_isTiltGesturesEnabled == IntPtr.Zero)
					id_isTiltGesturesEnabled = JNIEnv.GetMethodID (class_ref, "isTiltGesturesEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isTiltGesturesEnabled);
			}
			set {
				if (id_setTiltGesturesEnabled_Z == IntPtr.Zero)
					id_setTiltGesturesEnabled_Z = JNIEnv.GetMethodID (class_ref, "setTiltGesturesEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setTiltGesturesEnabled_Z, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling isZoomControlsEnabled.
		/// </summary>
		static Delegate cb_isZoomControlsEnabled;
#pragma warning disable 0169
		static Delegate GetIsZoomControlsEnabledHandler ()
		{
			if (cb_isZoomControlsEnabled == null)
				cb_isZoomControlsEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsZoomControlsEnabled);
			return cb_isZoomControlsEnabled;
		}

		/// <summary>
		/// Returns the peer's ZoomControlsEnabled to Java.
		/// </summary>
		static bool n_IsZoomControlsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ZoomControlsEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for Java calling setZoomControlsEnabled.
		/// </summary>
		static Delegate cb_setZoomControlsEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetZoomControlsEnabled_ZHandler ()
		{
			if (cb_setZoomControlsEnabled_Z == null)
				cb_setZoomControlsEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetZoomControlsEnabled_Z);
			return cb_setZoomControlsEnabled_Z;
		}

		/// <summary>
		/// Writes the Java boolean into the peer's ZoomControlsEnabled.
		/// </summary>
		static void n_SetZoomControlsEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ZoomControlsEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for this pair, resolved lazily.
		/// </summary>
		IntPtr id_isZoomControlsEnabled;
		IntPtr id_setZoomControlsEnabled_Z;
		/// <summary>
		/// Bridges ZoomControlsEnabled to isZoomControlsEnabled and setZoomControlsEnabled; it is a
		/// separate Java switch from ZoomGesturesEnabled below.
		/// </summary>
		public unsafe bool ZoomControlsEnabled {
			get {
				if (id_isZoomControlsEnabled == IntPtr.Zero)
					id_isZoomControlsEnabled = JNIEnv.GetMethodID (class_ref, "isZoomControlsEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isZoomControlsEnabled);
			}
			set {
				if (id_setZoomControlsEnabled_Z == IntPtr.Zero)
					id_setZoomControlsEnabled_Z = JNIEnv.GetMethodID (class_ref, "setZoomControlsEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setZoomControlsEnabled_Z, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling isZoomGesturesEnabled.
		/// </summary>
		static Delegate cb_isZoomGesturesEnabled;
#pragma warning disable 0169
		static Delegate GetIsZoomGesturesEnabledHandler ()
		{
			if (cb_isZoomGesturesEnabled == null)
				cb_isZoomGesturesEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsZoomGesturesEnabled);
			return cb_isZoomGesturesEnabled;
		}

		/// <summary>
		/// Returns the peer's ZoomGesturesEnabled to Java.
		/// </summary>
		static bool n_IsZoomGesturesEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ZoomGesturesEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for Java calling setZoomGesturesEnabled.
		/// </summary>
		static Delegate cb_setZoomGesturesEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetZoomGesturesEnabled_ZHandler ()
		{
			if (cb_setZoomGesturesEnabled_Z == null)
				cb_setZoomGesturesEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetZoomGesturesEnabled_Z);
			return cb_setZoomGesturesEnabled_Z;
		}

		/// <summary>
		/// Writes the Java boolean into the peer's ZoomGesturesEnabled.
		/// </summary>
		static void n_SetZoomGesturesEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ZoomGesturesEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for this pair, resolved lazily.
		/// </summary>
		IntPtr id_isZoomGesturesEnabled;
		IntPtr id_setZoomGesturesEnabled_Z;
		/// <summary>
		/// Bridges ZoomGesturesEnabled to isZoomGesturesEnabled and setZoomGesturesEnabled.
		/// </summary>
		public unsafe bool ZoomGesturesEnabled {
			get {
				if (id_isZoomGesturesEnabled == IntPtr.Zero)
					id_isZoomGesturesEnabled = JNIEnv.GetMethodID (class_ref, "isZoomGesturesEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isZoomGesturesEnabled);
			}
			set {
				if (id_setZoomGesturesEnabled_Z == IntPtr.Zero)
					id_setZoomGesturesEnabled_Z = JNIEnv.GetMethodID (class_ref, "setZoomGesturesEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setZoomGesturesEnabled_Z, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling isZoomInByScreenCenter.
		/// </summary>
		static Delegate cb_isZoomInByScreenCenter;
#pragma warning disable 0169
		static Delegate GetIsZoomInByScreenCenterHandler ()
		{
			if (cb_isZoomInByScreenCenter == null)
				cb_isZoomInByScreenCenter = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsZoomInByScreenCenter);
			return cb_isZoomInByScreenCenter;
		}

		/// <summary>
		/// Returns the peer's ZoomInByScreenCenter to Java.
		/// </summary>
		static bool n_IsZoomInByScreenCenter (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ZoomInByScreenCenter;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for Java calling setZoomInByScreenCenter.
		/// </summary>
		static Delegate cb_setZoomInByScreenCenter_Z;
#pragma warning disable 0169
		static Delegate GetSetZoomInByScreenCenter_ZHandler ()
		{
			if (cb_setZoomInByScreenCenter_Z == null)
				cb_setZoomInByScreenCenter_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetZoomInByScreenCenter_Z);
			return cb_setZoomInByScreenCenter_Z;
		}

		/// <summary>
		/// Writes the Java boolean into the peer's ZoomInByScreenCenter.
		/// </summary>
		static void n_SetZoomInByScreenCenter_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ZoomInByScreenCenter = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for this pair, resolved lazily.
		/// </summary>
		IntPtr id_isZoomInByScreenCenter;
		IntPtr id_setZoomInByScreenCenter_Z;
		/// <summary>
		/// Bridges ZoomInByScreenCenter to isZoomInByScreenCenter and setZoomInByScreenCenter.
		/// </summary>
		public unsafe bool ZoomInByScreenCenter {
			get {
				if (id_isZoomInByScreenCenter == IntPtr.Zero)
					id_isZoomInByScreenCenter = JNIEnv.GetMethodID (class_ref, "isZoomInByScreenCenter", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isZoomInByScreenCenter);
			}
			set {
				if (id_setZoomInByScreenCenter_Z == IntPtr.Zero)
					id_setZoomInByScreenCenter_Z = JNIEnv.GetMethodID (class_ref, "setZoomInByScreenCenter", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setZoomInByScreenCenter_Z, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling getZoomPosition, using the int-returning delegate shape
		/// like LogoPosition.
		/// </summary>
		static Delegate cb_getZoomPosition;
#pragma warning disable 0169
		static Delegate GetGetZoomPositionHandler ()
		{
			if (cb_getZoomPosition == null)
				cb_getZoomPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetZoomPosition);
			return cb_getZoomPosition;
		}

		/// <summary>
		/// Returns the peer's ZoomPosition to Java as an int.
		/// </summary>
		static int n_GetZoomPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ZoomPosition;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback cache for Java calling setZoomPosition.
		/// </summary>
		static Delegate cb_setZoomPosition_I;
#pragma warning disable 0169
		static Delegate GetSetZoomPosition_IHandler ()
		{
			if (cb_setZoomPosition_I == null)
				cb_setZoomPosition_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetZoomPosition_I);
			return cb_setZoomPosition_I;
		}

		/// <summary>
		/// Assigns the Java int argument to the peer's ZoomPosition unchanged.
		/// </summary>
		static void n_SetZoomPosition_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ZoomPosition = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// IDs for the int-valued zoom position pair, resolved lazily.
		/// </summary>
		IntPtr id_getZoomPosition;
		IntPtr id_setZoomPosition_I;
		/// <summary>
		/// Bridges ZoomPosition to getZoomPosition "()I" and setZoomPosition "(I)V"; as with
		/// LogoPosition, the int passes through with no range check here.
		/// </summary>
		public unsafe int ZoomPosition {
			get {
				if (id_getZoomPosition == IntPtr.Zero)
					id_getZoomPosition = JNIEnv.GetMethodID (class_ref, "getZoomPosition", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getZoomPosition);
			}
			set {
				if (id_setZoomPosition_I == IntPtr.Zero)
					id_setZoomPosition_I = JNIEnv.GetMethodID (class_ref, "setZoomPosition", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setZoomPosition_I, __args);
			}
		}

		/// <summary>
		/// Callback cache for Java calling getLogoMarginRate, the one member that takes an int and
		/// returns a float.
		/// </summary>
		static Delegate cb_getLogoMarginRate_I;
#pragma warning disable 0169
		static Delegate GetGetLogoMarginRate_IHandler ()
		{
			// The delegate shape takes an int after the two pointers and returns a float, matching
			// n_GetLogoMarginRate.
			if (cb_getLogoMarginRate_I == null)
				cb_getLogoMarginRate_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_F) n_GetLogoMarginRate_I);
			return cb_getLogoMarginRate_I;
		}

		/// <summary>
		/// Passes the Java int argument straight to the peer's GetLogoMarginRate and returns its
		/// float to Java.
		/// </summary>
		static float n_GetLogoMarginRate_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetLogoMarginRate (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getLogoMarginRate, zero until the first call on this instance.
		/// </summary>
		IntPtr id_getLogoMarginRate_I;
		/// <summary>
		/// A method rather than a property because it takes an argument. For example,
		/// GetLogoMarginRate(2) puts 2 in slot 0, calls the "(I)F" method and returns the Java
		/// float as a C# float.
		/// </summary>
		public unsafe float GetLogoMarginRate (int p0)
		{
			if (id_getLogoMarginRate_I == IntPtr.Zero)
				id_getLogoMarginRate_I = JNIEnv.GetMethodID (class_ref, "getLogoMarginRate", "(I)F");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// CallFloatMethod matches the F return in the signature; a different call kind would
			// read the result wrongly.
			return JNIEnv.CallFloatMethod (Handle, id_getLogoMarginRate_I, __args);
		}

		/// <summary>
		/// Callback cache for Java calling requestRefreshLogo; its delegate takes only the two
		/// pointers and returns nothing.
		/// </summary>
		static Delegate cb_requestRefreshLogo;
#pragma warning disable 0169
		static Delegate GetRequestRefreshLogoHandler ()
		{
			if (cb_requestRefreshLogo == null)
				cb_requestRefreshLogo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RequestRefreshLogo);
			return cb_requestRefreshLogo;
		}

		/// <summary>
		/// Forwards the call with no arguments to the peer's RequestRefreshLogo.
		/// </summary>
		static void n_RequestRefreshLogo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RequestRefreshLogo ();
		}
#pragma warning restore 0169

		IntPtr id_requestRefreshLogo;
		/// <summary>
		/// Calls requestRefreshLogo "()V" on the wrapped object; with no arguments it needs no
		/// JValue array and no unsafe block.
		/// </summary>
		public void RequestRefreshLogo ()
		{
			if (id_requestRefreshLogo == IntPtr.Zero)
				id_requestRefreshLogo = JNIEnv.GetMethodID (class_ref, "requestRefreshLogo", "()V");
			JNIEnv.CallVoidMethod (Handle, id_requestRefreshLogo);
		}

		/// <summary>
		/// Callback cache for Java calling setAllGesturesEnabled.
		/// </summary>
		static Delegate cb_setAllGesturesEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetAllGesturesEnabled_ZHandler ()
		{
			if (cb_setAllGesturesEnabled_Z == null)
				cb_setAllGesturesEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetAllGesturesEnabled_Z);
			return cb_setAllGesturesEnabled_Z;
		}

		/// <summary>
		/// Forwards the Java boolean to the peer's SetAllGesturesEnabled.
		/// </summary>
		static void n_SetAllGesturesEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetAllGesturesEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setAllGesturesEnabled_Z;
		/// <summary>
		/// A plain method, since the interface offers no matching getter here; it only forwards p0
		/// to setAllGesturesEnabled "(Z)V", and what that changes is decided on the Java side.
		/// </summary>
		public unsafe void SetAllGesturesEnabled (bool p0)
		{
			if (id_setAllGesturesEnabled_Z == IntPtr.Zero)
				id_setAllGesturesEnabled_Z = JNIEnv.GetMethodID (class_ref, "setAllGesturesEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setAllGesturesEnabled_Z, __args);
		}

		/// <summary>
		/// Callback cache for Java calling setLogoBottomMargin.
		/// </summary>
		static Delegate cb_setLogoBottomMargin_I;
#pragma warning disable 0169
		static Delegate GetSetLogoBottomMargin_IHandler ()
		{
			if (cb_setLogoBottomMargin_I == null)
				cb_setLogoBottomMargin_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetLogoBottomMargin_I);
			return cb_setLogoBottomMargin_I;
		}

		/// <summary>
		/// Forwards the Java int argument to the peer's SetLogoBottomMargin.
		/// </summary>
		static void n_SetLogoBottomMargin_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLogoBottomMargin (p0);
		}
#pragma warning restore 0169

		IntPtr id_setLogoBottomMargin_I;
		/// <summary>
		/// Forwards p0 to setLogoBottomMargin "(I)V" in one stack slot; no range check is made
		/// here.
		/// </summary>
		public unsafe void SetLogoBottomMargin (int p0)
		{
			if (id_setLogoBottomMargin_I == IntPtr.Zero)
				id_setLogoBottomMargin_I = JNIEnv.GetMethodID (class_ref, "setLogoBottomMargin", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setLogoBottomMargin_I, __args);
		}

		/// <summary>
		/// Callback cache for Java calling setLogoLeftMargin.
		/// </summary>
		static Delegate cb_setLogoLeftMargin_I;
#pragma warning disable 0169
		static Delegate GetSetLogoLeftMargin_IHandler ()
		{
			if (cb_setLogoLeftMargin_I == null)
				cb_setLogoLeftMargin_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetLogoLeftMargin_I);
			return cb_setLogoLeftMargin_I;
		}

		/// <summary>
		/// Forwards the Java int argument to the peer's SetLogoLeftMargin.
		/// </summary>
		static void n_SetLogoLeftMargin_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLogoLeftMargin (p0);
		}
#pragma warning restore 0169

		IntPtr id_setLogoLeftMargin_I;
		/// <summary>
		/// Forwards p0 to setLogoLeftMargin "(I)V" in one stack slot, as the bottom margin does.
		/// </summary>
		public unsafe void SetLogoLeftMargin (int p0)
		{
			if (id_setLogoLeftMargin_I == IntPtr.Zero)
				id_setLogoLeftMargin_I = JNIEnv.GetMethodID (class_ref, "setLogoLeftMargin", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setLogoLeftMargin_I, __args);
		}

		/// <summary>
		/// Callback cache for Java calling setLogoMarginRate, the only member with two arguments.
		/// </summary>
		static Delegate cb_setLogoMarginRate_IF;
#pragma warning disable 0169
		static Delegate GetSetLogoMarginRate_IFHandler ()
		{
			// The delegate shape takes an int then a float after the two pointers, matching
			// n_SetLogoMarginRate_IF.
			if (cb_setLogoMarginRate_IF == null)
				cb_setLogoMarginRate_IF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIF_V) n_SetLogoMarginRate_IF);
			return cb_setLogoMarginRate_IF;
		}

		/// <summary>
		/// Forwards both Java arguments, in order, to the peer's SetLogoMarginRate.
		/// </summary>
		static void n_SetLogoMarginRate_IF (IntPtr jnienv, IntPtr native__this, int p0, float p1)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IUiSettingsDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLogoMarginRate (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setLogoMarginRate_IF;
		/// <summary>
		/// Pairs with GetLogoMarginRate: the int picks which rate and the float is the new value,
		/// as far as this code shows only by the shared int argument.
		/// </summary>
		public unsafe void SetLogoMarginRate (int p0, float p1)
		{
			if (id_setLogoMarginRate_IF == IntPtr.Zero)
				id_setLogoMarginRate_IF = JNIEnv.GetMethodID (class_ref, "setLogoMarginRate", "(IF)V");
			// Two slots, one for each argument in the "(IF)V" signature.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			// Slot order must follow the signature: slot 0 the int, slot 1 the float. For example
			// SetLogoMarginRate(1, 0.5f) puts 1 in slot 0 and 0.5f in slot 1; swapping them would
			// hand Java values of the wrong type.
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_setLogoMarginRate_IF, __args);
		}

	}
}

/*
 * Lets managed code call a Java object that implements the InfoWindowCalculate interface through
 * JNI, and also supplies the native callbacks through which Java reaches a managed implementation
 * of that interface. Each Java member has two halves. One is an instance property or method that
 * looks up the Java method ID once, caches it in a per-instance field, and invokes it on this
 * object's handle. The other is a static n_ callback, built lazily as a delegate, that resolves
 * the managed peer and forwards to its member. The constructor checks the handle's class and pins
 * the object's runtime class in a global reference; every method lookup uses it and Dispose
 * releases it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Api.Mapcore
{
	/// <summary>
	/// Binds this class to the Java interface name; DoNotGenerateAcw=true means no Android callable
	/// wrapper is produced for this type, so Java never instantiates it directly and only wraps
	/// existing Java instances.
	/// </summary>
	[global::Android.Runtime.Register ("com/renlera/base/amap/api/mapcore/InfoWindowCalculate", DoNotGenerateAcw=true)]
	internal class IInfoWindowCalculateInvoker : global::Java.Lang.Object, global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate {
		/// <summary>
		/// Global reference to the concrete runtime class of the wrapped object, not the interface
		/// class, taken in the constructor. Every GetMethodID below resolves against it. Dispose
		/// resets it to zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the base GetObject so callers get the existing or new managed peer typed as the
		/// interface; transfer says whether the handle's reference ownership passes to the wrapper.
		/// </summary>
		public static new IInfoWindowCalculate GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IInfoWindowCalculate> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor argument list, so a handle of an unrelated Java type
		/// throws InvalidCastException before the base class ever stores it. IsInstanceOf compares
		/// against the interface class from _members, so any implementing class passes.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.renlera.base.amap.api.mapcore.InfoWindowCalculate"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference before the base disposal. Zeroing it afterwards means
		/// a second Dispose sees IntPtr.Zero and skips DeleteGlobalRef, so the reference is freed
		/// at most once.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Order matters here: Validate checks the handle, the base constructor takes ownership per
		/// transfer, and only then is Handle usable for GetObjectClass.
		/// </summary>
		public IInfoWindowCalculateInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only in the current JNI
			// frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// It is promoted to a global reference so the cached class survives across calls and
			// threads for the life of this wrapper.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is dropped at once so it does not occupy a slot in the JNI local
			// reference table.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static and shared by all instances; filled on first request by GetGetAnchorHandler and
		/// returned unchanged afterwards.
		/// </summary>
		static Delegate cb_getAnchor;
		/// <summary>
		/// Handle of the interface class held by the shared _members; in this class only Validate
		/// reads it.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Points the runtime's member lookups for this type at the static _members, which names
		/// the Java interface.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the runtime class rather than the interface class, matching the class that
		/// method IDs come from.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The cast to _JniMarshal_PP_L must match n_GetAnchor's shape: two pointers in (the JNI
		/// environment and the Java this) and one object reference out.
		/// </summary>
		static Delegate GetGetAnchorHandler ()
		{
			if (cb_getAnchor == null)
				cb_getAnchor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAnchor);
			return cb_getAnchor;
		}

		/// <summary>
		/// Entry point when Java calls getAnchor on a managed implementation. DoNotTransfer is used
		/// because the this reference belongs to the JNI caller and must not be released here.
		/// </summary>
		static IntPtr n_GetAnchor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a fresh local reference, which is what JNI expects
			// a native method to return.
			return JNIEnv.ToLocalJniHandle (__this.Anchor);
		}

		/// <summary>
		/// Zero means the ID has not been looked up yet; it is filled on the first read of Anchor
		/// and reused afterwards.
		/// </summary>
		IntPtr id_getAnchor;
		/// <summary>
		/// Calls Java getAnchor; the descriptor "()L...IPoint;" means no arguments and an object
		/// result.
		/// </summary>
		public unsafe global::Com.Renlera.Amap.Mapcore.IPoint Anchor {
			get {
				if (id_getAnchor == IntPtr.Zero)
					id_getAnchor = JNIEnv.GetMethodID (class_ref, "getAnchor", "()Lcom/renlera/amap/mapcore/IPoint;");
				// CallObjectMethod returns a local reference; TransferLocalRef hands it to the
				// wrapper, which then owns and releases it.
				return global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.IPoint> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getAnchor), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate for the getBitmapDescriptor callback, created once on demand like the others.
		/// </summary>
		static Delegate cb_getBitmapDescriptor;
		static Delegate GetGetBitmapDescriptorHandler ()
		{
			if (cb_getBitmapDescriptor == null)
				cb_getBitmapDescriptor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBitmapDescriptor);
			return cb_getBitmapDescriptor;
		}

		/// <summary>
		/// Resolves the managed peer without taking ownership and returns its BitmapDescriptor as a
		/// new local reference.
		/// </summary>
		static IntPtr n_GetBitmapDescriptor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.BitmapDescriptor);
		}

		/// <summary>
		/// Cached method ID for getBitmapDescriptor, looked up lazily against class_ref.
		/// </summary>
		IntPtr id_getBitmapDescriptor;
		/// <summary>
		/// Returns a BitmapDescriptor from the com.amap.api.maps.model package; the returned local
		/// reference is owned by the wrapper.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor BitmapDescriptor {
			get {
				if (id_getBitmapDescriptor == IntPtr.Zero)
					id_getBitmapDescriptor = JNIEnv.GetMethodID (class_ref, "getBitmapDescriptor", "()Lcom/amap/api/maps/model/BitmapDescriptor;");
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getBitmapDescriptor), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate for getGeoPosition, built on first use.
		/// </summary>
		static Delegate cb_getGeoPosition;
		static Delegate GetGetGeoPositionHandler ()
		{
			if (cb_getGeoPosition == null)
				cb_getGeoPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetGeoPosition);
			return cb_getGeoPosition;
		}

		/// <summary>
		/// Forwards Java's getGeoPosition to the managed peer and converts the FPoint result to a
		/// local reference.
		/// </summary>
		static IntPtr n_GetGeoPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GeoPosition);
		}

		IntPtr id_getGeoPosition;
		/// <summary>
		/// Unlike Anchor and ScreenPosition, which return IPoint, this returns an FPoint from a
		/// different package, as the descriptor shows.
		/// </summary>
		public unsafe global::Com.Renlera.Base.Amap.Mapcore.FPoint GeoPosition {
			get {
				if (id_getGeoPosition == IntPtr.Zero)
					id_getGeoPosition = JNIEnv.GetMethodID (class_ref, "getGeoPosition", "()Lcom/renlera/base/amap/mapcore/FPoint;");
				return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.FPoint> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getGeoPosition), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The _JniMarshal_PP_I shape returns a Java int, so n_GetHeight returns a plain value with
		/// no reference handling.
		/// </summary>
		static Delegate cb_getHeight;
		static Delegate GetGetHeightHandler ()
		{
			if (cb_getHeight == null)
				cb_getHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHeight);
			return cb_getHeight;
		}

		/// <summary>
		/// Returns the managed Height unchanged; primitives need no conversion to a JNI handle.
		/// </summary>
		static int n_GetHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Height;
		}

		IntPtr id_getHeight;
		/// <summary>
		/// "()I" means no arguments and an int result; CallIntMethod returns it directly, so no
		/// wrapper or ownership is involved.
		/// </summary>
		public unsafe int Height {
			get {
				if (id_getHeight == IntPtr.Zero)
					id_getHeight = JNIEnv.GetMethodID (class_ref, "getHeight", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getHeight);
			}
		}

		/// <summary>
		/// Delegate for getInfoWindowOffsetX, same int-returning shape as Height.
		/// </summary>
		static Delegate cb_getInfoWindowOffsetX;
		static Delegate GetGetInfoWindowOffsetXHandler ()
		{
			if (cb_getInfoWindowOffsetX == null)
				cb_getInfoWindowOffsetX = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetInfoWindowOffsetX);
			return cb_getInfoWindowOffsetX;
		}

		static int n_GetInfoWindowOffsetX (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.InfoWindowOffsetX;
		}

		IntPtr id_getInfoWindowOffsetX;
		/// <summary>
		/// Int getter for the X offset; RealInfoWindowOffsetX further down calls a separate Java
		/// method, getRealInfoWindowOffsetX.
		/// </summary>
		public unsafe int InfoWindowOffsetX {
			get {
				if (id_getInfoWindowOffsetX == IntPtr.Zero)
					id_getInfoWindowOffsetX = JNIEnv.GetMethodID (class_ref, "getInfoWindowOffsetX", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getInfoWindowOffsetX);
			}
		}

		/// <summary>
		/// Delegate for getInfoWindowOffsetY, created once and shared.
		/// </summary>
		static Delegate cb_getInfoWindowOffsetY;
		static Delegate GetGetInfoWindowOffsetYHandler ()
		{
			if (cb_getInfoWindowOffsetY == null)
				cb_getInfoWindowOffsetY = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetInfoWindowOffsetY);
			return cb_getInfoWindowOffsetY;
		}

		static int n_GetInfoWindowOffsetY (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.InfoWindowOffsetY;
		}

		IntPtr id_getInfoWindowOffsetY;
		/// <summary>
		/// Int getter for the Y offset, looked up and cached like InfoWindowOffsetX.
		/// </summary>
		public unsafe int InfoWindowOffsetY {
			get {
				if (id_getInfoWindowOffsetY == IntPtr.Zero)
					id_getInfoWindowOffsetY = JNIEnv.GetMethodID (class_ref, "getInfoWindowOffsetY", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getInfoWindowOffsetY);
			}
		}

		/// <summary>
		/// _JniMarshal_PP_Z returns a Java boolean, which the callback returns as a C# bool.
		/// </summary>
		static Delegate cb_isContains;
		static Delegate GetIsContainsHandler ()
		{
			if (cb_isContains == null)
				cb_isContains = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsContains);
			return cb_isContains;
		}

		static bool n_IsContains (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsContains;
		}

		IntPtr id_isContains;
		/// <summary>
		/// "()Z" is a no-argument boolean method; the Java name keeps its is prefix and is exposed
		/// as a property.
		/// </summary>
		public unsafe bool IsContains {
			get {
				if (id_isContains == IntPtr.Zero)
					id_isContains = JNIEnv.GetMethodID (class_ref, "isContains", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isContains);
			}
		}

		/// <summary>
		/// Delegate for the isDestory callback, built on demand.
		/// </summary>
		static Delegate cb_isDestory;
		static Delegate GetIsDestoryHandler ()
		{
			if (cb_isDestory == null)
				cb_isDestory = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDestory);
			return cb_isDestory;
		}

		static bool n_IsDestory (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDestory;
		}

		IntPtr id_isDestory;
		/// <summary>
		/// Boolean getter bound to Java isDestory; the name must match the Java method exactly, or
		/// GetMethodID fails.
		/// </summary>
		public unsafe bool IsDestory {
			get {
				if (id_isDestory == IntPtr.Zero)
					id_isDestory = JNIEnv.GetMethodID (class_ref, "isDestory", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isDestory);
			}
		}

		/// <summary>
		/// Delegate for isInfoWindowEnable.
		/// </summary>
		static Delegate cb_isInfoWindowEnable;
		static Delegate GetIsInfoWindowEnableHandler ()
		{
			if (cb_isInfoWindowEnable == null)
				cb_isInfoWindowEnable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsInfoWindowEnable);
			return cb_isInfoWindowEnable;
		}

		static bool n_IsInfoWindowEnable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsInfoWindowEnable;
		}

		IntPtr id_isInfoWindowEnable;
		/// <summary>
		/// Boolean getter for Java isInfoWindowEnable, with its method ID cached per instance.
		/// </summary>
		public unsafe bool IsInfoWindowEnable {
			get {
				if (id_isInfoWindowEnable == IntPtr.Zero)
					id_isInfoWindowEnable = JNIEnv.GetMethodID (class_ref, "isInfoWindowEnable", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isInfoWindowEnable);
			}
		}

		/// <summary>
		/// Delegate for isViewMode.
		/// </summary>
		static Delegate cb_isViewMode;
		static Delegate GetIsViewModeHandler ()
		{
			if (cb_isViewMode == null)
				cb_isViewMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsViewMode);
			return cb_isViewMode;
		}

		static bool n_IsViewMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsViewMode;
		}

		IntPtr id_isViewMode;
		/// <summary>
		/// Boolean getter for Java isViewMode.
		/// </summary>
		public unsafe bool IsViewMode {
			get {
				if (id_isViewMode == IntPtr.Zero)
					id_isViewMode = JNIEnv.GetMethodID (class_ref, "isViewMode", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isViewMode);
			}
		}

		/// <summary>
		/// Delegate for getRealInfoWindowOffsetX, int-returning.
		/// </summary>
		static Delegate cb_getRealInfoWindowOffsetX;
		static Delegate GetGetRealInfoWindowOffsetXHandler ()
		{
			if (cb_getRealInfoWindowOffsetX == null)
				cb_getRealInfoWindowOffsetX = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetRealInfoWindowOffsetX);
			return cb_getRealInfoWindowOffsetX;
		}

		static int n_GetRealInfoWindowOffsetX (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RealInfoWindowOffsetX;
		}

		IntPtr id_getRealInfoWindowOffsetX;
		/// <summary>
		/// Calls Java getRealInfoWindowOffsetX, a different method from getInfoWindowOffsetX, each
		/// with its own cached ID.
		/// </summary>
		public unsafe int RealInfoWindowOffsetX {
			get {
				if (id_getRealInfoWindowOffsetX == IntPtr.Zero)
					id_getRealInfoWindowOffsetX = JNIEnv.GetMethodID (class_ref, "getRealInfoWindowOffsetX", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getRealInfoWindowOffsetX);
			}
		}

		/// <summary>
		/// Delegate for getRealInfoWindowOffsetY.
		/// </summary>
		static Delegate cb_getRealInfoWindowOffsetY;
		static Delegate GetGetRealInfoWindowOffsetYHandler ()
		{
			if (cb_getRealInfoWindowOffsetY == null)
				cb_getRealInfoWindowOffsetY = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetRealInfoWindowOffsetY);
			return cb_getRealInfoWindowOffsetY;
		}

		static int n_GetRealInfoWindowOffsetY (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RealInfoWindowOffsetY;
		}

		IntPtr id_getRealInfoWindowOffsetY;
		/// <summary>
		/// Int getter for Java getRealInfoWindowOffsetY.
		/// </summary>
		public unsafe int RealInfoWindowOffsetY {
			get {
				if (id_getRealInfoWindowOffsetY == IntPtr.Zero)
					id_getRealInfoWindowOffsetY = JNIEnv.GetMethodID (class_ref, "getRealInfoWindowOffsetY", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getRealInfoWindowOffsetY);
			}
		}

		/// <summary>
		/// Delegate for getRealPosition, object-returning.
		/// </summary>
		static Delegate cb_getRealPosition;
		static Delegate GetGetRealPositionHandler ()
		{
			if (cb_getRealPosition == null)
				cb_getRealPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRealPosition);
			return cb_getRealPosition;
		}

		static IntPtr n_GetRealPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RealPosition);
		}

		IntPtr id_getRealPosition;
		/// <summary>
		/// Returns a LatLng from the com.amap.api.maps.model package; GeoPosition above returns an
		/// FPoint instead.
		/// </summary>
		public unsafe global::Com.Amap.Api.Maps.Model.LatLng RealPosition {
			get {
				if (id_getRealPosition == IntPtr.Zero)
					id_getRealPosition = JNIEnv.GetMethodID (class_ref, "getRealPosition", "()Lcom/amap/api/maps/model/LatLng;");
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getRealPosition), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate for getRect.
		/// </summary>
		static Delegate cb_getRect;
		static Delegate GetGetRectHandler ()
		{
			if (cb_getRect == null)
				cb_getRect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRect);
			return cb_getRect;
		}

		static IntPtr n_GetRect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Rect);
		}

		IntPtr id_getRect;
		/// <summary>
		/// Returns an android.graphics.Rect wrapper that takes ownership of the returned local
		/// reference.
		/// </summary>
		public unsafe global::Android.Graphics.Rect Rect {
			get {
				if (id_getRect == IntPtr.Zero)
					id_getRect = JNIEnv.GetMethodID (class_ref, "getRect", "()Landroid/graphics/Rect;");
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getRect), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate for getScreenPosition.
		/// </summary>
		static Delegate cb_getScreenPosition;
		static Delegate GetGetScreenPositionHandler ()
		{
			if (cb_getScreenPosition == null)
				cb_getScreenPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetScreenPosition);
			return cb_getScreenPosition;
		}

		static IntPtr n_GetScreenPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ScreenPosition);
		}

		IntPtr id_getScreenPosition;
		/// <summary>
		/// Same IPoint type as Anchor but read through a separate Java method, getScreenPosition.
		/// </summary>
		public unsafe global::Com.Renlera.Amap.Mapcore.IPoint ScreenPosition {
			get {
				if (id_getScreenPosition == IntPtr.Zero)
					id_getScreenPosition = JNIEnv.GetMethodID (class_ref, "getScreenPosition", "()Lcom/renlera/amap/mapcore/IPoint;");
				return global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.IPoint> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getScreenPosition), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate for getWidth, int-returning like Height.
		/// </summary>
		static Delegate cb_getWidth;
		static Delegate GetGetWidthHandler ()
		{
			if (cb_getWidth == null)
				cb_getWidth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetWidth);
			return cb_getWidth;
		}

		static int n_GetWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Width;
		}

		IntPtr id_getWidth;
		/// <summary>
		/// Int getter for Java getWidth.
		/// </summary>
		public unsafe int Width {
			get {
				if (id_getWidth == IntPtr.Zero)
					id_getWidth = JNIEnv.GetMethodID (class_ref, "getWidth", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getWidth);
			}
		}

		/// <summary>
		/// Delegate for the checkInBounds callback.
		/// </summary>
		static Delegate cb_checkInBounds;
		static Delegate GetCheckInBoundsHandler ()
		{
			if (cb_checkInBounds == null)
				cb_checkInBounds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CheckInBounds);
			return cb_checkInBounds;
		}

		static bool n_CheckInBounds (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CheckInBounds ();
		}

		IntPtr id_checkInBounds;
		/// <summary>
		/// Exposed as a method rather than a property because checkInBounds has no get or is
		/// prefix; it takes no arguments and returns a boolean.
		/// </summary>
		public unsafe bool CheckInBounds ()
		{
			if (id_checkInBounds == IntPtr.Zero)
				id_checkInBounds = JNIEnv.GetMethodID (class_ref, "checkInBounds", "()Z");
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_checkInBounds);
		}

		/// <summary>
		/// _JniMarshal_PPII_V takes the environment, this, and two ints and returns void, matching
		/// n_SetInfoWindowOffset_II.
		/// </summary>
		static Delegate cb_setInfoWindowOffset_II;
		static Delegate GetSetInfoWindowOffset_IIHandler ()
		{
			if (cb_setInfoWindowOffset_II == null)
				cb_setInfoWindowOffset_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_SetInfoWindowOffset_II);
			return cb_setInfoWindowOffset_II;
		}

		/// <summary>
		/// Passes the two Java ints to the managed implementation in the same order they arrived.
		/// </summary>
		static void n_SetInfoWindowOffset_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetInfoWindowOffset (p0, p1);
		}

		IntPtr id_setInfoWindowOffset_II;
		/// <summary>
		/// The descriptor "(II)V" fixes the argument count and order, so the JValue array must hold
		/// exactly two ints.
		/// </summary>
		public unsafe void SetInfoWindowOffset (int p0, int p1)
		{
			if (id_setInfoWindowOffset_II == IntPtr.Zero)
				id_setInfoWindowOffset_II = JNIEnv.GetMethodID (class_ref, "setInfoWindowOffset", "(II)V");
			// The array lives in this method's stack frame; that is enough because CallVoidMethod
			// completes before the method returns.
			JValue* __args = stackalloc JValue [2];
			// For example, SetInfoWindowOffset(10, -5) puts 10 in slot 0 and -5 in slot 1, which
			// Java receives as its first and second int.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setInfoWindowOffset_II, __args);
		}

		/// <summary>
		/// Delegate for setInfoWindowShown, shaped as env, this, one boolean, void.
		/// </summary>
		static Delegate cb_setInfoWindowShown_Z;
		static Delegate GetSetInfoWindowShown_ZHandler ()
		{
			if (cb_setInfoWindowShown_Z == null)
				cb_setInfoWindowShown_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetInfoWindowShown_Z);
			return cb_setInfoWindowShown_Z;
		}

		/// <summary>
		/// Forwards the Java boolean to the managed SetInfoWindowShown.
		/// </summary>
		static void n_SetInfoWindowShown_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetInfoWindowShown (p0);
		}

		IntPtr id_setInfoWindowShown_Z;
		/// <summary>
		/// "(Z)V" takes one boolean and returns nothing; the single argument goes in a one-slot
		/// JValue array.
		/// </summary>
		public unsafe void SetInfoWindowShown (bool p0)
		{
			if (id_setInfoWindowShown_Z == IntPtr.Zero)
				id_setInfoWindowShown_Z = JNIEnv.GetMethodID (class_ref, "setInfoWindowShown", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setInfoWindowShown_Z, __args);
		}

		/// <summary>
		/// Static and built once when the type initializes, from the interface's JNI name and this
		/// invoker type. It backs java_class_ref, JniPeerMembers and ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/amap/api/mapcore/InfoWindowCalculate", typeof (IInfoWindowCalculateInvoker));

	}
}

/*
 * Wraps a Java position object holding four floats named x, y, width and height plus a raw string,
 * so managed code can create it and read its values. Each public member forwards to the Java
 * method with the matching JNI signature through the shared _members lookup. The n_ methods run
 * the other way: Java calls them with an environment and object handle, they find the managed peer
 * and call the managed member, so a managed subclass that overrides a member is what Java sees.
 * The Get...Handler methods create those callback delegates on first request and cache them in the
 * static cb_ fields.
 */
using Android.Runtime;
using Byte = System.Byte;
using Com.Renvedex.Scancodelib.GL;
using Java.Interop;
using Java.Lang;
using System;
using System.ComponentModel;
using System.Diagnostics;
using Object = Java.Lang.Object;
namespace Com.Renvedex.Scancodelib.GL
{
    [global::Android.Runtime.Register("com/renvedex/scancodelib/gl/Position", DoNotGenerateAcw = true)]
    public class Position : Object
    {
        /// <summary>
        /// Binds the managed type to the Java class by its JNI name; all invocations below look up
        /// their Java methods through it by name and signature.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/renvedex/scancodelib/gl/Position", typeof(Position));

        /// <summary>
        /// Each field caches the callback delegate for one Java method; it is null until its
        /// handler is first requested and is reused afterwards.
        /// </summary>
        static System.Delegate cb_getCenterX;
        static System.Delegate cb_setCenterX_I;
        static System.Delegate cb_getCenterY;
        static System.Delegate cb_setCenterY_I;
        static System.Delegate cb_getHeight;
        static System.Delegate cb_getRawValue;
        static System.Delegate cb_getWidth;
        static System.Delegate cb_getX;
        static System.Delegate cb_getY;
        static System.Delegate cb_toArray;

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Adopts an existing Java reference, for example one returned from Java, without running
        /// any Java constructor.
        /// </summary>
        protected Position(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register(".ctor", "(FFFFLjava/lang/String;)V", "")]
        public unsafe Position(float x, float y, float width, float height, string rawValue) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // When a handle already exists, the Java object was created elsewhere and must not be
            // constructed again.
            if (Handle != IntPtr.Zero)
                return;

            // The managed string becomes a JNI local reference that must be released whether
            // construction succeeds or throws, hence the try/finally.
            IntPtr native_rawValue = JNIEnv.NewString(rawValue);
            try {
                // Slots follow the constructor signature (FFFFLjava/lang/String;): the four floats
                // first, then the string; reordering them would pass values to the wrong
                // parameters.
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                __args [0] = new JniArgumentValue(x);
                __args [1] = new JniArgumentValue(y);
                __args [2] = new JniArgumentValue(width);
                __args [3] = new JniArgumentValue(height);
                __args [4] = new JniArgumentValue(native_rawValue);
                var __r = _members.InstanceMethods.StartCreateInstance("(FFFFLjava/lang/String;)V", GetType(), __args);
                // TransferLocalRef lets the peer take over the new object's local reference as its
                // own handle.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(FFFFLjava/lang/String;)V", this, __args);
            } finally {
                // Deleting the local reference only releases this handle; the Java string object
                // is unaffected.
                JNIEnv.DeleteLocalRef(native_rawValue);
            }
        }

        /// <summary>
        /// Builds the callback on first call and returns the cached delegate afterwards; the
        /// Register attribute on the getter names this method as the way to obtain the native body
        /// of getCenterX.
        /// </summary>
        static System.Delegate GetGetCenterXHandler()
        {
            if (cb_getCenterX == null)
                cb_getCenterX = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetCenterX));
            return cb_getCenterX;
        }

        /// <summary>
        /// DoNotTransfer leaves the incoming reference with the Java caller; the peer is looked up
        /// for it and the managed CenterX is read, so an override in a subclass runs here.
        /// </summary>
        static int n_GetCenterX(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Position>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.CenterX;
        }

        static System.Delegate GetSetCenterX_IHandler()
        {
            if (cb_setCenterX_I == null)
                cb_setCenterX_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_SetCenterX_I));
            return cb_setCenterX_I;
        }

        /// <summary>
        /// Java-side calls to setCenterX land here and assign through the managed property, so an
        /// overriding setter is honoured.
        /// </summary>
        static void n_SetCenterX_I(IntPtr jnienv, IntPtr native__this, int centerX)
        {
            var __this = global::Java.Lang.Object.GetObject<Position>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.CenterX = centerX;
        }

        public virtual unsafe int CenterX {
            [global::Android.Runtime.Register("getCenterX", "()I", "GetGetCenterXHandler")]
            get {
                return _members.InstanceMethods.InvokeVirtualInt32Method("getCenterX.()I", this, null);
            }
            [global::Android.Runtime.Register("setCenterX", "(I)V", "GetSetCenterX_IHandler")]
            set {
                // The single int argument is packed on the stack for the one call.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setCenterX.(I)V", this, __args);
            }
        }

        static System.Delegate GetGetCenterYHandler()
        {
            if (cb_getCenterY == null)
                cb_getCenterY = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetCenterY));
            return cb_getCenterY;
        }

        static int n_GetCenterY(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Position>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.CenterY;
        }

        static System.Delegate GetSetCenterY_IHandler()
        {
            if (cb_setCenterY_I == null)
                cb_setCenterY_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_SetCenterY_I));
            return cb_setCenterY_I;
        }

        static void n_SetCenterY_I(IntPtr jnienv, IntPtr native__this, int centerY)
        {
            var __this = global::Java.Lang.Object.GetObject<Position>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.CenterY = centerY;
        }

        /// <summary>
        /// Mirrors CenterX for the vertical centre, with the same int signatures and virtual
        /// dispatch.
        /// </summary>
        public virtual unsafe int CenterY {
            [global::Android.Runtime.Register("getCenterY", "()I", "GetGetCenterYHandler")]
            get {
                return _members.InstanceMethods.InvokeVirtualInt32Method("getCenterY.()I", this, null);
            }
            [global::Android.Runtime.Register("setCenterY", "(I)V", "GetSetCenterY_IHandler")]
            set {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setCenterY.(I)V", this, __args);
            }
        }

        static System.Delegate GetGetHeightHandler()
        {
            if (cb_getHeight == null)
                cb_getHeight = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetHeight));
            return cb_getHeight;
        }

        /// <summary>
        /// Same callback pattern as n_GetCenterX, returning a float to Java.
        /// </summary>
        static float n_GetHeight(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Position>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Height;
        }

        /// <summary>
        /// Read-only, since only a getter is registered; the value comes from Java getHeight.
        /// </summary>
        public virtual unsafe float Height {
            [global::Android.Runtime.Register("getHeight", "()F", "GetGetHeightHandler")]
            get {
                return _members.InstanceMethods.InvokeVirtualSingleMethod("getHeight.()F", this, null);
            }
        }

        static System.Delegate GetGetRawValueHandler()
        {
            if (cb_getRawValue == null)
                cb_getRawValue = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetRawValue));
            return cb_getRawValue;
        }

        /// <summary>
        /// A new Java string local reference is built from the managed value and handed back to the
        /// Java caller.
        /// </summary>
        static IntPtr n_GetRawValue(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Position>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.RawValue);
        }

        public virtual unsafe string RawValue {
            [global::Android.Runtime.Register("getRawValue", "()Ljava/lang/String;", "GetGetRawValueHandler")]
            get {
                // The returned local reference is converted and released by GetString because of
                // TransferLocalRef.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getRawValue.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static System.Delegate GetGetWidthHandler()
        {
            if (cb_getWidth == null)
                cb_getWidth = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetWidth));
            return cb_getWidth;
        }

        static float n_GetWidth(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Position>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Width;
        }

        /// <summary>
        /// Read-only like Height, served by Java getWidth.
        /// </summary>
        public virtual unsafe float Width {
            [global::Android.Runtime.Register("getWidth", "()F", "GetGetWidthHandler")]
            get {
                return _members.InstanceMethods.InvokeVirtualSingleMethod("getWidth.()F", this, null);
            }
        }

        static System.Delegate GetGetXHandler()
        {
            if (cb_getX == null)
                cb_getX = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetX));
            return cb_getX;
        }

        /// <summary>
        /// x is exposed as a method, GetX, rather than a property, so this callback calls that
        /// method.
        /// </summary>
        static float n_GetX(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Position>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetX();
        }

        [global::Android.Runtime.Register("getX", "()F", "GetGetXHandler")]
        public virtual unsafe float GetX()
        {
            return _members.InstanceMethods.InvokeVirtualSingleMethod("getX.()F", this, null);
        }

        static System.Delegate GetGetYHandler()
        {
            if (cb_getY == null)
                cb_getY = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetY));
            return cb_getY;
        }

        /// <summary>
        /// Same as n_GetX for the y value.
        /// </summary>
        static float n_GetY(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Position>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetY();
        }

        [global::Android.Runtime.Register("getY", "()F", "GetGetYHandler")]
        public virtual unsafe float GetY()
        {
            return _members.InstanceMethods.InvokeVirtualSingleMethod("getY.()F", this, null);
        }

        static System.Delegate GetToArrayHandler()
        {
            if (cb_toArray == null)
                cb_toArray = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_ToArray));
            return cb_toArray;
        }

        /// <summary>
        /// The managed float[] is copied into a new Java float array whose reference is returned to
        /// the caller.
        /// </summary>
        static IntPtr n_ToArray(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Position>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray(__this.ToArray());
        }

        /// <summary>
        /// The Java array is copied into a new managed float[]; its length is whatever the Java
        /// side returns.
        /// </summary>
        [global::Android.Runtime.Register("toArray", "()[F", "GetToArrayHandler")]
        public virtual unsafe float[] ToArray()
        {
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("toArray.()[F", this, null);
            // GetArray returns an untyped array, so the cast to float[] relies on typeof(float)
            // matching the ()[F return type.
            return (float[]) JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(float));
        }
    }
}

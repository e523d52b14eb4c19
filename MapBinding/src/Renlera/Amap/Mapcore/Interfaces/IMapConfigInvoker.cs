/*
 * Wraps a Java object that implements the IMapConfig interface so that managed code can read map
 * configuration values, and set a few of them, through JNI. It also builds delegates that let Java
 * call into a managed IMapConfig. For outgoing calls, each property looks up its Java method ID on
 * first use against the instance's class reference, caches it, and calls through JNIEnv. For
 * incoming calls, each static Get…Handler method lazily creates a delegate over an n_ method,
 * which finds the managed target with Target and forwards to the matching property. The
 * constructor must run first to validate the handle and pin the class reference that every lookup
 * uses, and Dispose releases that reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;
using Com.Renlera.Amap.Mapcore.Interfaces;
namespace Com.Renlera.Amap.Mapcore.Interfaces
{
    /// <summary>
    /// Binds this class to the Java interface name, and DoNotGenerateAcw = true stops an Android
    /// Callable Wrapper from being generated for it.
    /// </summary>
    [Register("com/renlera/amap/mapcore/interfaces/IMapConfig", DoNotGenerateAcw = true)]
    internal class IMapConfigInvoker : Java.Lang.Object, IMapConfig
    {
        /// <summary>
        /// The peer-member table keyed by the Java interface name; java_class_ref, JniPeerMembers
        /// and ThresholdType all read from it, so it is shared by every instance.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/renlera/amap/mapcore/interfaces/IMapConfig", typeof(IMapConfigInvoker));

        /// <summary>
        /// A global reference to the runtime class of the wrapped object, not the interface, taken
        /// in the constructor; every GetMethodID call below resolves against it, and Dispose
        /// deletes it.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Static cb_ fields hold callback delegates shared by all instances and stay null until
        /// their handler getter first runs, while id_ fields are per instance and stay zero until
        /// the matching property is first used, because they are looked up on this instance's own
        /// class_ref.
        /// </summary>
        static Delegate cb_isAbroadEnable;
        static Delegate cb_setAbroadEnable_Z;
        IntPtr id_isAbroadEnable;
        IntPtr id_setAbroadEnable_Z;

        static Delegate cb_getAbroadState;
        static Delegate cb_setAbroadState_I;
        IntPtr id_getAbroadState;
        IntPtr id_setAbroadState_I;

        static Delegate cb_getAnchorX;
        IntPtr id_getAnchorX;

        static Delegate cb_getAnchorY;
        IntPtr id_getAnchorY;

        static Delegate cb_getMapHeight;
        IntPtr id_getMapHeight;

        static Delegate cb_getMapWidth;
        IntPtr id_getMapWidth;

        static Delegate cb_getMapZoomScale;
        IntPtr id_getMapZoomScale;

        static Delegate cb_getMaxZoomLevel;
        IntPtr id_getMaxZoomLevel;

        static Delegate cb_getMinZoomLevel;
        IntPtr id_getMinZoomLevel;

        static Delegate cb_getSX;
        IntPtr id_getSX;

        static Delegate cb_getSY;
        IntPtr id_getSY;

        static Delegate cb_getSZ;
        IntPtr id_getSZ;

        static Delegate cb_isTerrainEnable;
        static Delegate cb_setTerrainEnable_Z;
        IntPtr id_isTerrainEnable;
        IntPtr id_setTerrainEnable_Z;

        /// <summary>
        /// The handle of the IMapConfig interface class itself; Validate uses it for the instanceof
        /// check, unlike class_ref, which is the concrete class.
        /// </summary>
        static IntPtr java_class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Returns the concrete class reference held in class_ref, not the interface class from
        /// java_class_ref.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        public static IMapConfig GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return GetObject<IMapConfig>(handle, transfer);
        }

        /// <summary>
        /// Runs as the base-constructor argument, so a handle whose Java object does not implement
        /// IMapConfig throws InvalidCastException, naming the object's real Java class, before any
        /// wrapper state exists; a valid handle is returned unchanged.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance(handle) + "' to type 'com.renlera.amap.mapcore.interfaces.IMapConfig'.");
            return handle;
        }

        /// <summary>
        /// Deletes the global class reference only when one is held and then zeroes the field, so a
        /// second Dispose skips the delete; the base dispose then handles the object handle itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// GetObjectClass returns a local reference that is only valid in the current JNI frame, so
        /// it is promoted to a global reference for later property calls, and the local one is
        /// deleted at once so local references do not build up.
        /// </summary>
        public IMapConfigInvoker(IntPtr handle, JniHandleOwnership transfer)
            : base(Validate(handle), transfer)
        {
            IntPtr localClass = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(localClass);
            JNIEnv.DeleteLocalRef(localClass);
        }

        /// <summary>
        /// Turns the Java this pointer passed to a callback into its managed IMapConfig;
        /// DoNotTransfer leaves ownership of that reference with the caller.
        /// </summary>
        static IMapConfig Target(IntPtr jnienv, IntPtr native__this)
        {
            return GetObject<IMapConfig>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        }

        /// <summary>
        /// CallVoidMethod takes a pointer to an argument array, so the single argument is copied
        /// into a one-element stackalloc buffer that lives only for this call; all three setters
        /// pass their value through here.
        /// </summary>
        static unsafe void CallVoid(IntPtr self, IntPtr methodId, JValue argument)
        {
            JValue* args = stackalloc JValue[1];
            args[0] = argument;
            JNIEnv.CallVoidMethod(self, methodId, args);
        }

        // AbroadEnable

        static Delegate GetIsAbroadEnableHandler()
        {
            // The delegate is created on the first call and kept in a static field so the same
            // instance is returned each time and stays reachable while native code may hold it.
            if (cb_isAbroadEnable == null)
                cb_isAbroadEnable = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsAbroadEnable));
            return cb_isAbroadEnable;
        }

        /// <summary>
        /// Callback body for Java's isAbroadEnable: resolves the managed object for the Java this
        /// pointer and returns its AbroadEnable.
        /// </summary>
        static bool n_IsAbroadEnable(IntPtr jnienv, IntPtr native__this)
        {
            return Target(jnienv, native__this).AbroadEnable;
        }

        /// <summary>
        /// The marshal delegate types encode their signatures: _JniMarshal_PPZ_V takes the env and
        /// this pointers plus a boolean and returns void, matching n_SetAbroadEnable_Z.
        /// </summary>
        static Delegate GetSetAbroadEnable_ZHandler()
        {
            if (cb_setAbroadEnable_Z == null)
                cb_setAbroadEnable_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetAbroadEnable_Z));
            return cb_setAbroadEnable_Z;
        }

        static void n_SetAbroadEnable_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Target(jnienv, native__this).AbroadEnable = p0;
        }

        /// <summary>
        /// Reads the Java isAbroadEnable method, signature "()Z" (no arguments, boolean result),
        /// and writes through setAbroadEnable with signature "(Z)V".
        /// </summary>
        public bool AbroadEnable
        {
            get
            {
                if (id_isAbroadEnable == IntPtr.Zero)
                    id_isAbroadEnable = JNIEnv.GetMethodID(class_ref, "isAbroadEnable", "()Z");
                return JNIEnv.CallBooleanMethod(Handle, id_isAbroadEnable);
            }
            set
            {
                if (id_setAbroadEnable_Z == IntPtr.Zero)
                    id_setAbroadEnable_Z = JNIEnv.GetMethodID(class_ref, "setAbroadEnable", "(Z)V");
                // The bool is wrapped in a JValue and passed by CallVoid as the only argument.
                CallVoid(Handle, id_setAbroadEnable_Z, new JValue(value));
            }
        }

        // AbroadState

        static Delegate GetGetAbroadStateHandler()
        {
            if (cb_getAbroadState == null)
                cb_getAbroadState = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetAbroadState));
            return cb_getAbroadState;
        }

        static int n_GetAbroadState(IntPtr jnienv, IntPtr native__this)
        {
            return Target(jnienv, native__this).AbroadState;
        }

        static Delegate GetSetAbroadState_IHandler()
        {
            if (cb_setAbroadState_I == null)
                cb_setAbroadState_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_SetAbroadState_I));
            return cb_setAbroadState_I;
        }

        /// <summary>
        /// Callback body for Java's setAbroadState: resolves the managed object and assigns its
        /// AbroadState.
        /// </summary>
        static void n_SetAbroadState_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            Target(jnienv, native__this).AbroadState = p0;
        }

        /// <summary>
        /// An int passed through both ways with no range check on this side, so any value, negative
        /// included, reaches Java's setAbroadState unchanged.
        /// </summary>
        public int AbroadState
        {
            get
            {
                if (id_getAbroadState == IntPtr.Zero)
                    id_getAbroadState = JNIEnv.GetMethodID(class_ref, "getAbroadState", "()I");
                return JNIEnv.CallIntMethod(Handle, id_getAbroadState);
            }
            set
            {
                if (id_setAbroadState_I == IntPtr.Zero)
                    id_setAbroadState_I = JNIEnv.GetMethodID(class_ref, "setAbroadState", "(I)V");
                CallVoid(Handle, id_setAbroadState_I, new JValue(value));
            }
        }

        // AnchorX

        static Delegate GetGetAnchorXHandler()
        {
            if (cb_getAnchorX == null)
                cb_getAnchorX = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetAnchorX));
            return cb_getAnchorX;
        }

        static int n_GetAnchorX(IntPtr jnienv, IntPtr native__this)
        {
            return Target(jnienv, native__this).AnchorX;
        }

        /// <summary>
        /// Read-only, like the other properties from here through SZ: it has no setter, and only a
        /// getter callback exists for it.
        /// </summary>
        public int AnchorX
        {
            get
            {
                if (id_getAnchorX == IntPtr.Zero)
                    id_getAnchorX = JNIEnv.GetMethodID(class_ref, "getAnchorX", "()I");
                return JNIEnv.CallIntMethod(Handle, id_getAnchorX);
            }
        }

        // AnchorY

        static Delegate GetGetAnchorYHandler()
        {
            if (cb_getAnchorY == null)
                cb_getAnchorY = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetAnchorY));
            return cb_getAnchorY;
        }

        static int n_GetAnchorY(IntPtr jnienv, IntPtr native__this)
        {
            return Target(jnienv, native__this).AnchorY;
        }

        public int AnchorY
        {
            get
            {
                if (id_getAnchorY == IntPtr.Zero)
                    id_getAnchorY = JNIEnv.GetMethodID(class_ref, "getAnchorY", "()I");
                return JNIEnv.CallIntMethod(Handle, id_getAnchorY);
            }
        }

        // MapHeight

        static Delegate GetGetMapHeightHandler()
        {
            if (cb_getMapHeight == null)
                cb_getMapHeight = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetMapHeight));
            return cb_getMapHeight;
        }

        static int n_GetMapHeight(IntPtr jnienv, IntPtr native__this)
        {
            return Target(jnienv, native__this).MapHeight;
        }

        /// <summary>
        /// Returns whatever int Java's getMapHeight returns; no conversion or caching of the value
        /// happens here, only of the method ID.
        /// </summary>
        public int MapHeight
        {
            get
            {
                if (id_getMapHeight == IntPtr.Zero)
                    id_getMapHeight = JNIEnv.GetMethodID(class_ref, "getMapHeight", "()I");
                return JNIEnv.CallIntMethod(Handle, id_getMapHeight);
            }
        }

        // MapWidth

        static Delegate GetGetMapWidthHandler()
        {
            if (cb_getMapWidth == null)
                cb_getMapWidth = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetMapWidth));
            return cb_getMapWidth;
        }

        static int n_GetMapWidth(IntPtr jnienv, IntPtr native__this)
        {
            return Target(jnienv, native__this).MapWidth;
        }

        public int MapWidth
        {
            get
            {
                if (id_getMapWidth == IntPtr.Zero)
                    id_getMapWidth = JNIEnv.GetMethodID(class_ref, "getMapWidth", "()I");
                return JNIEnv.CallIntMethod(Handle, id_getMapWidth);
            }
        }

        // MapZoomScale

        static Delegate GetGetMapZoomScaleHandler()
        {
            if (cb_getMapZoomScale == null)
                cb_getMapZoomScale = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetMapZoomScale));
            return cb_getMapZoomScale;
        }

        static float n_GetMapZoomScale(IntPtr jnienv, IntPtr native__this)
        {
            return Target(jnienv, native__this).MapZoomScale;
        }

        /// <summary>
        /// Uses CallFloatMethod with signature "()F" because the Java method returns a float.
        /// </summary>
        public float MapZoomScale
        {
            get
            {
                if (id_getMapZoomScale == IntPtr.Zero)
                    id_getMapZoomScale = JNIEnv.GetMethodID(class_ref, "getMapZoomScale", "()F");
                return JNIEnv.CallFloatMethod(Handle, id_getMapZoomScale);
            }
        }

        // MaxZoomLevel

        static Delegate GetGetMaxZoomLevelHandler()
        {
            if (cb_getMaxZoomLevel == null)
                cb_getMaxZoomLevel = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetMaxZoomLevel));
            return cb_getMaxZoomLevel;
        }

        static float n_GetMaxZoomLevel(IntPtr jnienv, IntPtr native__this)
        {
            return Target(jnienv, native__this).MaxZoomLevel;
        }

        /// <summary>
        /// Reads the upper zoom bound from Java each time it is accessed, so a change on the Java
        /// side shows up on the next read.
        /// </summary>
        public float MaxZoomLevel
        {
            get
            {
                if (id_getMaxZoomLevel == IntPtr.Zero)
                    id_getMaxZoomLevel = JNIEnv.GetMethodID(class_ref, "getMaxZoomLevel", "()F");
                return JNIEnv.CallFloatMethod(Handle, id_getMaxZoomLevel);
            }
        }

        // MinZoomLevel

        static Delegate GetGetMinZoomLevelHandler()
        {
            if (cb_getMinZoomLevel == null)
                cb_getMinZoomLevel = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetMinZoomLevel));
            return cb_getMinZoomLevel;
        }

        static float n_GetMinZoomLevel(IntPtr jnienv, IntPtr native__this)
        {
            return Target(jnienv, native__this).MinZoomLevel;
        }

        /// <summary>
        /// Reads the lower zoom bound in the same way as MaxZoomLevel; nothing here checks that it
        /// is below MaxZoomLevel.
        /// </summary>
        public float MinZoomLevel
        {
            get
            {
                if (id_getMinZoomLevel == IntPtr.Zero)
                    id_getMinZoomLevel = JNIEnv.GetMethodID(class_ref, "getMinZoomLevel", "()F");
                return JNIEnv.CallFloatMethod(Handle, id_getMinZoomLevel);
            }
        }

        // SX

        static Delegate GetGetSXHandler()
        {
            if (cb_getSX == null)
                cb_getSX = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_D(n_GetSX));
            return cb_getSX;
        }

        static double n_GetSX(IntPtr jnienv, IntPtr native__this)
        {
            return Target(jnienv, native__this).SX;
        }

        /// <summary>
        /// Signature "()D": the Java getSX returns a double, so CallDoubleMethod is used.
        /// </summary>
        public double SX
        {
            get
            {
                if (id_getSX == IntPtr.Zero)
                    id_getSX = JNIEnv.GetMethodID(class_ref, "getSX", "()D");
                return JNIEnv.CallDoubleMethod(Handle, id_getSX);
            }
        }

        // SY

        static Delegate GetGetSYHandler()
        {
            if (cb_getSY == null)
                cb_getSY = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_D(n_GetSY));
            return cb_getSY;
        }

        static double n_GetSY(IntPtr jnienv, IntPtr native__this)
        {
            return Target(jnienv, native__this).SY;
        }

        public double SY
        {
            get
            {
                if (id_getSY == IntPtr.Zero)
                    id_getSY = JNIEnv.GetMethodID(class_ref, "getSY", "()D");
                return JNIEnv.CallDoubleMethod(Handle, id_getSY);
            }
        }

        // SZ

        static Delegate GetGetSZHandler()
        {
            if (cb_getSZ == null)
                cb_getSZ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetSZ));
            return cb_getSZ;
        }

        static float n_GetSZ(IntPtr jnienv, IntPtr native__this)
        {
            return Target(jnienv, native__this).SZ;
        }

        /// <summary>
        /// Unlike SX and SY, SZ is a float with signature "()F", so reading it goes through
        /// CallFloatMethod.
        /// </summary>
        public float SZ
        {
            get
            {
                if (id_getSZ == IntPtr.Zero)
                    id_getSZ = JNIEnv.GetMethodID(class_ref, "getSZ", "()F");
                return JNIEnv.CallFloatMethod(Handle, id_getSZ);
            }
        }

        // TerrainEnable

        static Delegate GetIsTerrainEnableHandler()
        {
            if (cb_isTerrainEnable == null)
                cb_isTerrainEnable = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsTerrainEnable));
            return cb_isTerrainEnable;
        }

        static bool n_IsTerrainEnable(IntPtr jnienv, IntPtr native__this)
        {
            return Target(jnienv, native__this).TerrainEnable;
        }

        static Delegate GetSetTerrainEnable_ZHandler()
        {
            if (cb_setTerrainEnable_Z == null)
                cb_setTerrainEnable_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetTerrainEnable_Z));
            return cb_setTerrainEnable_Z;
        }

        static void n_SetTerrainEnable_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Target(jnienv, native__this).TerrainEnable = p0;
        }

        /// <summary>
        /// Follows the AbroadEnable pattern: isTerrainEnable "()Z" for reads and setTerrainEnable
        /// "(Z)V" for writes, with each method ID cached on first use.
        /// </summary>
        public bool TerrainEnable
        {
            get
            {
                if (id_isTerrainEnable == IntPtr.Zero)
                    id_isTerrainEnable = JNIEnv.GetMethodID(class_ref, "isTerrainEnable", "()Z");
                return JNIEnv.CallBooleanMethod(Handle, id_isTerrainEnable);
            }
            set
            {
                if (id_setTerrainEnable_Z == IntPtr.Zero)
                    id_setTerrainEnable_Z = JNIEnv.GetMethodID(class_ref, "setTerrainEnable", "(Z)V");
                // Goes through CallVoid, which wraps the bool as the single JNI argument.
                CallVoid(Handle, id_setTerrainEnable_Z, new JValue(value));
            }
        }
    }
}

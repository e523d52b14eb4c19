/*
 * Exposes a Java map-engine class to C# through JNI, in two directions. The static Native* methods
 * call Java static methods by name and JNI signature. They pack arguments into a stack-allocated
 * JniArgumentValue block. Any string or array argument becomes a JNI local reference, which is
 * created before the try and released in finally. Each virtual method is paired with a cached
 * connector delegate, named in its RegisterAttribute, and an n_ trampoline. When Java invokes the
 * method, the trampoline looks up the managed peer and calls the virtual method, so a C# override
 * runs, while the base body calls the Java implementation. Arrays are copied back after each call
 * so that in-place edits made on one side reach the caller on the other.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap
{
    public partial class GLMapEngine
    {
        /// <summary>
        /// Binds the Java name and the JNI signature "()Ljava/lang/String;"; the empty third
        /// argument names no connector, so no managed override is wired to this static method.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("nativeGetMapSDKDeps", "()Ljava/lang/String;", "")]
        public static unsafe string NativeGetMapSDKDeps()
        {
            try
            {
                // The lookup key is the Java method name joined to its JNI signature by a dot; the
                // null argument pointer matches a signature with no parameters.
                global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("nativeGetMapSDKDeps.()Ljava/lang/String;", null);
                // TransferLocalRef hands the returned local reference to GetString, which copies
                // the Java string into a managed string and releases the reference, so repeated
                // calls do not pile up references.
                return JNIEnv.GetString(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        [global::Android.Runtime.RegisterAttribute("nativeGetMapSDKVersion", "()Ljava/lang/String;", "")]
        public static unsafe string NativeGetMapSDKVersion()
        {
            try
            {
                // Same marshalling as NativeGetMapSDKDeps: no arguments, and a string result whose
                // local reference is released by the conversion below.
                global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("nativeGetMapSDKVersion.()Ljava/lang/String;", null);
                return JNIEnv.GetString(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Signature "(IJ)J": an int and a long in, a long out. The result comes back as a
        /// primitive, so no reference needs releasing.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("nativeGetNativeMapController", "(IJ)J", "")]
        public static unsafe long NativeGetNativeMapController(int p0, long p1)
        {
            try
            {
                // stackalloc puts the argument block on the stack for this call only. Its length
                // must equal the parameter count in the signature and the slots must follow
                // signature order, or Java receives wrong values.
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                // InvokeInt64Method matches the trailing J of the signature; a return-type
                // mismatch with the Java method would make the lookup fail.
                long __result = _members.StaticMethods.InvokeInt64Method("nativeGetNativeMapController.(IJ)J", __args);
                return __result;
            }
            finally
            {
            }
        }

        /// <summary>
        /// "(IJIIII)[I" takes an int, a long and four ints, and returns a Java int array.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("nativeGetScreenShot", "(IJIIII)[I", "")]
        public static unsafe int[] NativeGetScreenShot(int p0, long p1, int p2, int p3, int p4, int p5)
        {
            try
            {
                // Six slots filled in signature order: p0 as int, p1 as long, then p2 to p5 as
                // ints.
                JniArgumentValue* __args = stackalloc JniArgumentValue[6];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                __args[3] = new JniArgumentValue(p3);
                __args[4] = new JniArgumentValue(p4);
                __args[5] = new JniArgumentValue(p5);
                global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("nativeGetScreenShot.(IJIIII)[I", __args);
                // GetArray copies the Java int[] into a new managed int[] and, under
                // TransferLocalRef, frees the returned reference; the cast is needed because
                // GetArray returns a general Array.
                return (int[])JNIEnv.GetArray(__result.Handle, JniHandleOwnership.TransferLocalRef, typeof(int));
            }
            finally
            {
            }
        }

        /// <summary>
        /// Protected, so only GLMapEngine and its subclasses can call it; the void signature means
        /// nothing is read back.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("nativeRemoveNativeAllOverlay", "(IJ)V", "")]
        protected static unsafe void NativeRemoveNativeAllOverlay(int p0, long p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                // InvokeVoidMethod is used because the signature ends in V.
                _members.StaticMethods.InvokeVoidMethod("nativeRemoveNativeAllOverlay.(IJ)V", __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Adds a string argument to the int-and-long pair; the Java string is made before the try
        /// so that the finally block always has a reference to delete.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("nativeRemoveNativeOverlay", "(IJLjava/lang/String;)V", "")]
        protected static unsafe void NativeRemoveNativeOverlay(int p0, long p1, string p2)
        {
            // NewString allocates a JNI local reference holding a Java copy of p2; later changes
            // to the managed string do not affect it.
            global::System.IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(native_p2);
                _members.StaticMethods.InvokeVoidMethod("nativeRemoveNativeOverlay.(IJLjava/lang/String;)V", __args);
            }
            finally
            {
                // Releasing the local reference right away stops references building up when
                // managed code calls this many times without returning to Java.
                JNIEnv.DeleteLocalRef(native_p2);
            }
        }

        /// <summary>
        /// Public method with the same "(IJLjava/lang/String;)V" shape as
        /// NativeRemoveNativeOverlay; marshalling and cleanup are identical.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("nativeSetVectorOverlayPath", "(IJLjava/lang/String;)V", "")]
        public static unsafe void NativeSetVectorOverlayPath(int p0, long p1, string p2)
        {
            global::System.IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(native_p2);
                // The Java method receives the string through slot 2 as a reference, not as
                // characters.
                _members.StaticMethods.InvokeVoidMethod("nativeSetVectorOverlayPath.(IJLjava/lang/String;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p2);
            }
        }

        /// <summary>
        /// Thirteen parameters in signature order: int, long, String, two int arrays, three ints, a
        /// float, a boolean and three more ints.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("nativeUpdateNativeArrowOverlay", "(IJLjava/lang/String;[I[IIIIFZIII)V", "")]
        protected static unsafe void NativeUpdateNativeArrowOverlay(int p0, long p1, string p2, int[] p3, int[] p4, int p5, int p6, int p7, float p8, bool p9, int p10, int p11, int p12)
        {
            // All three conversions run before the try, and each yields a local reference that the
            // finally block releases.
            global::System.IntPtr native_p2 = JNIEnv.NewString(p2);
            // NewArray copies the managed p3 into a new Java int[]; the two arrays are separate,
            // so an edit on one side is not seen on the other until it is copied.
            global::System.IntPtr native_p3 = JNIEnv.NewArray(p3);
            global::System.IntPtr native_p4 = JNIEnv.NewArray(p4);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[13];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(native_p3);
                __args[4] = new JniArgumentValue(native_p4);
                __args[5] = new JniArgumentValue(p5);
                __args[6] = new JniArgumentValue(p6);
                __args[7] = new JniArgumentValue(p7);
                // p8 goes as a JNI float and p9 as a JNI boolean, matching the F and Z codes;
                // moving either among the neighbouring ints would send wrong values.
                __args[8] = new JniArgumentValue(p8);
                __args[9] = new JniArgumentValue(p9);
                __args[10] = new JniArgumentValue(p10);
                __args[11] = new JniArgumentValue(p11);
                __args[12] = new JniArgumentValue(p12);
                // The full signature string must match the Java declaration exactly, array codes
                // included, or the method lookup fails.
                _members.StaticMethods.InvokeVoidMethod("nativeUpdateNativeArrowOverlay.(IJLjava/lang/String;[I[IIIIFZIII)V", __args);
            }
            finally
            {
                // The string reference is deleted without a check, whereas the array references
                // below are handled only when the managed array is non-null.
                JNIEnv.DeleteLocalRef(native_p2);
                // Copy-back and release are skipped for a null p3, since CopyArray would have no
                // managed array to write into.
                if (p3 != null)
                {
                    // Copies the Java array's contents back into p3 so that changes made by the
                    // Java method reach the C# caller; this must happen before the reference is
                    // deleted.
                    JNIEnv.CopyArray(native_p3, p3);
                    JNIEnv.DeleteLocalRef(native_p3);
                }
                if (p4 != null)
                {
                    JNIEnv.CopyArray(native_p4, p4);
                    JNIEnv.DeleteLocalRef(native_p4);
                }
                // KeepAlive keeps p3 and p4 reachable up to this point, so the collector cannot
                // reclaim them while the call and copy-back still use them.
                global::System.GC.KeepAlive(p3);
                global::System.GC.KeepAlive(p4);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Connector named in NetCancel's RegisterAttribute. It builds the marshalling delegate
        /// once and caches it in cb_netCancel_IJI, and holding it in a static field also keeps it
        /// from being collected while native code may call through it.
        /// </summary>
        static global::System.Delegate GetNetCancel_IJIHandler()
        {
            if (cb_netCancel_IJI == null)
                cb_netCancel_IJI = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIJI_V(n_NetCancel_IJI));
            return cb_netCancel_IJI;
        }

        /// <summary>
        /// Entry point that Java reaches through the cached delegate; its parameters mirror
        /// "(IJI)V", with the JNI environment and the Java this placed in front.
        /// </summary>
        static void n_NetCancel_IJI(IntPtr jnienv, IntPtr native__this, int p0, long p1, int p2)
        {
            // DoNotTransfer because the reference belongs to the JNI caller; GetObject finds or
            // creates the managed peer for that Java object without taking ownership.
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calling the virtual method dispatches to the most-derived C# override, which is how
            // a subclass receives the Java callback.
            __this.NetCancel(p0, p1, p2);
        }
#pragma warning restore 0169

        /// <summary>
        /// The third attribute argument names GetNetCancel_IJIHandler, the connector used when a
        /// managed subclass overrides this method.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("netCancel", "(IJI)V", "GetNetCancel_IJIHandler")]
        public virtual unsafe void NetCancel(int p0, long p1, int p2)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                // Calls the Java netCancel on this instance's peer; a C# override that calls base
                // reaches the Java implementation through this line.
                _members.InstanceMethods.InvokeVirtualVoidMethod("netCancel.(IJI)V", this, __args);
            }
            finally
            {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Same caching pattern as GetNetCancel_IJIHandler, with a delegate type carrying one more
        /// int.
        /// </summary>
        static global::System.Delegate GetNetError_IJIIHandler()
        {
            if (cb_netError_IJII == null)
                cb_netError_IJII = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIJII_V(n_NetError_IJII));
            return cb_netError_IJII;
        }

        /// <summary>
        /// Trampoline for "(IJII)V": all four arguments arrive as plain values, so nothing is
        /// converted before the virtual call.
        /// </summary>
        static void n_NetError_IJII(IntPtr jnienv, IntPtr native__this, int p0, long p1, int p2, int p3)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.NetError(p0, p1, p2, p3);
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("netError", "(IJII)V", "GetNetError_IJIIHandler")]
        public virtual unsafe void NetError(int p0, long p1, int p2, int p3)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                __args[3] = new JniArgumentValue(p3);
                // Four slots for the int, long, int, int of the signature.
                _members.InstanceMethods.InvokeVirtualVoidMethod("netError.(IJII)V", this, __args);
            }
            finally
            {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Reuses the _JniMarshal_PPIJI_V delegate type of GetNetCancel_IJIHandler because netStop
        /// has the same "(IJI)V" shape.
        /// </summary>
        static global::System.Delegate GetNetStop_IJIHandler()
        {
            if (cb_netStop_IJI == null)
                cb_netStop_IJI = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIJI_V(n_NetStop_IJI));
            return cb_netStop_IJI;
        }

        static void n_NetStop_IJI(IntPtr jnienv, IntPtr native__this, int p0, long p1, int p2)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Dispatches to NetStop or its most-derived override.
            __this.NetStop(p0, p1, p2);
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("netStop", "(IJI)V", "GetNetStop_IJIHandler")]
        public virtual unsafe void NetStop(int p0, long p1, int p2)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                _members.InstanceMethods.InvokeVirtualVoidMethod("netStop.(IJI)V", this, __args);
            }
            finally
            {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Connector for networkStateChanged; its one parameter is an object, so the delegate type
        /// carries it as an IntPtr handle.
        /// </summary>
        static global::System.Delegate GetNetworkStateChanged_Landroid_content_Context_Handler()
        {
            if (cb_networkStateChanged_Landroid_content_Context_ == null)
                cb_networkStateChanged_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_NetworkStateChanged_Landroid_content_Context_));
            return cb_networkStateChanged_Landroid_content_Context_;
        }

        static void n_NetworkStateChanged_Landroid_content_Context_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Context handle is wrapped like this one, with DoNotTransfer leaving the caller's
            // reference untouched; a zero handle gives a null Context.
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.NetworkStateChanged(p0);
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("networkStateChanged", "(Landroid/content/Context;)V", "GetNetworkStateChanged_Landroid_content_Context_Handler")]
        public virtual unsafe void NetworkStateChanged(global::Android.Content.Context p0)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null context is sent as a zero handle, which Java sees as null; otherwise the
                // wrapper's own handle is passed and no new reference is created, so the finally
                // has nothing to delete.
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("networkStateChanged.(Landroid/content/Context;)V", this, __args);
            }
            finally
            {
                // KeepAlive keeps the Context wrapper alive, and with it the handle passed above,
                // until the Java call has returned.
                global::System.GC.KeepAlive(p0);
            }
        }

#pragma warning disable 0169
        static global::System.Delegate GetOnClearCache_IHandler()
        {
            if (cb_onClearCache_I == null)
                cb_onClearCache_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_OnClearCache_I));
            return cb_onClearCache_I;
        }

        /// <summary>
        /// The single int is passed straight through to OnClearCache.
        /// </summary>
        static void n_OnClearCache_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnClearCache(p0);
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("onClearCache", "(I)V", "GetOnClearCache_IHandler")]
        public virtual unsafe void OnClearCache(int p0)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod("onClearCache.(I)V", this, __args);
            }
            finally
            {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Connector for onMapRender, built on the two-int delegate type.
        /// </summary>
        static global::System.Delegate GetOnMapRender_IIHandler()
        {
            if (cb_onMapRender_II == null)
                cb_onMapRender_II = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPII_V(n_OnMapRender_II));
            return cb_onMapRender_II;
        }

        static void n_OnMapRender_II(IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Both ints go to OnMapRender unchanged.
            __this.OnMapRender(p0, p1);
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("onMapRender", "(II)V", "GetOnMapRender_IIHandler")]
        public virtual unsafe void OnMapRender(int p0, int p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod("onMapRender.(II)V", this, __args);
            }
            finally
            {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// popRendererState and pushRendererState take no arguments, so their delegate type carries
        /// only the environment and this.
        /// </summary>
        static global::System.Delegate GetPopRendererStateHandler()
        {
            if (cb_popRendererState == null)
                cb_popRendererState = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_PopRendererState));
            return cb_popRendererState;
        }

        static void n_PopRendererState(IntPtr jnienv, IntPtr native__this)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.PopRendererState();
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("popRendererState", "()V", "GetPopRendererStateHandler")]
        public virtual unsafe void PopRendererState()
        {
            try
            {
                // A null argument pointer because "()V" has no parameters.
                _members.InstanceMethods.InvokeVirtualVoidMethod("popRendererState.()V", this, null);
            }
            finally
            {
            }
        }

#pragma warning disable 0169
        static global::System.Delegate GetPushRendererStateHandler()
        {
            if (cb_pushRendererState == null)
                cb_pushRendererState = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_PushRendererState));
            return cb_pushRendererState;
        }

        static void n_PushRendererState(IntPtr jnienv, IntPtr native__this)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.PushRendererState();
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("pushRendererState", "()V", "GetPushRendererStateHandler")]
        public virtual unsafe void PushRendererState()
        {
            try
            {
                // Same no-argument call as PopRendererState, directed to pushRendererState.
                _members.InstanceMethods.InvokeVirtualVoidMethod("pushRendererState.()V", this, null);
            }
            finally
            {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Connector for putResourceData; the byte array arrives from Java as a handle, hence the
        /// IntPtr in the delegate type.
        /// </summary>
        static global::System.Delegate GetPutResourceData_IarrayBHandler()
        {
            if (cb_putResourceData_IarrayB == null)
                cb_putResourceData_IarrayB = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIL_V(n_PutResourceData_IarrayB));
            return cb_putResourceData_IarrayB;
        }

        static void n_PutResourceData_IarrayB(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // GetArray makes a managed copy of the Java byte[]; DoNotTransfer leaves the caller's
            // reference alive, since Java still holds it.
            byte[] p1 = (byte[])JNIEnv.GetArray(native_p1, JniHandleOwnership.DoNotTransfer, typeof(byte));
            // The override receives only the copy, so its edits to p1 stay on the managed side
            // until the copy-back below.
            __this.PutResourceData(p0, p1);
            // Writes the possibly edited managed bytes back into the Java array so the Java caller
            // sees them; skipped when Java passed null.
            if (p1 != null)
                JNIEnv.CopyArray(p1, native_p1);
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("putResourceData", "(I[B)V", "GetPutResourceData_IarrayBHandler")]
        public virtual unsafe void PutResourceData(int p0, byte[] p1)
        {
            // Opposite direction to n_PutResourceData_IarrayB: a new Java byte[] is built from p1
            // for the outgoing call.
            IntPtr native_p1 = JNIEnv.NewArray(p1);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(native_p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod("putResourceData.(I[B)V", this, __args);
            }
            finally
            {
                if (p1 != null)
                {
                    // Copy-back makes in-place edits by the Java method visible in p1, then the
                    // local reference is released.
                    JNIEnv.CopyArray(native_p1, p1);
                    JNIEnv.DeleteLocalRef(native_p1);
                }
                // Keeps p1 reachable until the call and copy-back have finished.
                global::System.GC.KeepAlive(p1);
            }
        }

#pragma warning disable 0169
        static global::System.Delegate GetReceiveNetData_IJarrayBIHandler()
        {
            if (cb_receiveNetData_IJarrayBI == null)
                cb_receiveNetData_IJarrayBI = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIJLI_V(n_ReceiveNetData_IJarrayBI));
            return cb_receiveNetData_IJarrayBI;
        }

        /// <summary>
        /// Trampoline for "(IJ[BI)V": only the byte array needs conversion, and p0, p1 and p3 pass
        /// straight through.
        /// </summary>
        static void n_ReceiveNetData_IJarrayBI(IntPtr jnienv, IntPtr native__this, int p0, long p1, IntPtr native_p2, int p3)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Managed copy of the incoming Java bytes, made without taking ownership of the
            // reference.
            byte[] p2 = (byte[])JNIEnv.GetArray(native_p2, JniHandleOwnership.DoNotTransfer, typeof(byte));
            __this.ReceiveNetData(p0, p1, p2, p3);
            // Pushes any edits the override made to p2 back into the Java array the caller passed.
            if (p2 != null)
                JNIEnv.CopyArray(p2, native_p2);
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("receiveNetData", "(IJ[BI)V", "GetReceiveNetData_IJarrayBIHandler")]
        public virtual unsafe void ReceiveNetData(int p0, long p1, byte[] p2, int p3)
        {
            // Builds a Java byte[] from p2 for the outgoing call, released in finally.
            IntPtr native_p2 = JNIEnv.NewArray(p2);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(p3);
                _members.InstanceMethods.InvokeVirtualVoidMethod("receiveNetData.(IJ[BI)V", this, __args);
            }
            finally
            {
                if (p2 != null)
                {
                    // Copies back before deleting, because the reference must still be valid for
                    // CopyArray to read it.
                    JNIEnv.CopyArray(native_p2, p2);
                    JNIEnv.DeleteLocalRef(native_p2);
                }
                global::System.GC.KeepAlive(p2);
            }
        }

#pragma warning disable 0169
        static global::System.Delegate GetReleaseNetworkStateHandler()
        {
            if (cb_releaseNetworkState == null)
                cb_releaseNetworkState = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_ReleaseNetworkState));
            return cb_releaseNetworkState;
        }

        /// <summary>
        /// No arguments beyond this, so the call goes straight to ReleaseNetworkState.
        /// </summary>
        static void n_ReleaseNetworkState(IntPtr jnienv, IntPtr native__this)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ReleaseNetworkState();
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("releaseNetworkState", "()V", "GetReleaseNetworkStateHandler")]
        public virtual unsafe void ReleaseNetworkState()
        {
            try
            {
                _members.InstanceMethods.InvokeVirtualVoidMethod("releaseNetworkState.()V", this, null);
            }
            finally
            {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Connector for reloadMapResource, whose middle string argument arrives as an IntPtr.
        /// </summary>
        static global::System.Delegate GetReloadMapResource_ILjava_lang_String_IHandler()
        {
            if (cb_reloadMapResource_ILjava_lang_String_I == null)
                cb_reloadMapResource_ILjava_lang_String_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPILI_V(n_ReloadMapResource_ILjava_lang_String_I));
            return cb_reloadMapResource_ILjava_lang_String_I;
        }

        static void n_ReloadMapResource_ILjava_lang_String_I(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // GetString copies the Java string into a managed string; the reference stays with the
            // caller, so nothing is deleted here.
            string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.ReloadMapResource(p0, p1, p2);
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("reloadMapResource", "(ILjava/lang/String;I)V", "GetReloadMapResource_ILjava_lang_String_IHandler")]
        public virtual unsafe void ReloadMapResource(int p0, string p1, int p2)
        {
            // The string goes the other way here: a new local reference is made for the outgoing
            // call and deleted in finally.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(p2);
                _members.InstanceMethods.InvokeVirtualVoidMethod("reloadMapResource.(ILjava/lang/String;I)V", this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Connector for the instance method removeNativeAllOverlay, which takes one int, unlike
        /// the static NativeRemoveNativeAllOverlay with its int and long.
        /// </summary>
        static global::System.Delegate GetRemoveNativeAllOverlay_IHandler()
        {
            if (cb_removeNativeAllOverlay_I == null)
                cb_removeNativeAllOverlay_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_RemoveNativeAllOverlay_I));
            return cb_removeNativeAllOverlay_I;
        }

        static void n_RemoveNativeAllOverlay_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.RemoveNativeAllOverlay(p0);
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("removeNativeAllOverlay", "(I)V", "GetRemoveNativeAllOverlay_IHandler")]
        public virtual unsafe void RemoveNativeAllOverlay(int p0)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod("removeNativeAllOverlay.(I)V", this, __args);
            }
            finally
            {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Connector for removeNativeOverlay; its int-and-handle delegate type is the same one used
        /// for putResourceData.
        /// </summary>
        static global::System.Delegate GetRemoveNativeOverlay_ILjava_lang_String_Handler()
        {
            if (cb_removeNativeOverlay_ILjava_lang_String_ == null)
                cb_removeNativeOverlay_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIL_V(n_RemoveNativeOverlay_ILjava_lang_String_));
            return cb_removeNativeOverlay_ILjava_lang_String_;
        }

        static void n_RemoveNativeOverlay_ILjava_lang_String_(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Java string becomes a managed copy before the override runs; strings need no
            // copy-back, since the override cannot change the original.
            string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.RemoveNativeOverlay(p0, p1);
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("removeNativeOverlay", "(ILjava/lang/String;)V", "GetRemoveNativeOverlay_ILjava_lang_String_Handler")]
        public virtual unsafe void RemoveNativeOverlay(int p0, string p1)
        {
            // Outgoing string reference, freed in finally whether or not the Java call throws.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(native_p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod("removeNativeOverlay.(ILjava/lang/String;)V", this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Connector for renderAMap, with the no-argument delegate type shared with the
        /// renderer-state methods.
        /// </summary>
        static global::System.Delegate GetRenderAMapHandler()
        {
            if (cb_renderAMap == null)
                cb_renderAMap = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_RenderAMap));
            return cb_renderAMap;
        }

        static void n_RenderAMap(IntPtr jnienv, IntPtr native__this)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.RenderAMap();
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("renderAMap", "()V", "GetRenderAMapHandler")]
        public virtual unsafe void RenderAMap()
        {
            try
            {
                // Calls the Java renderAMap with no arguments.
                _members.InstanceMethods.InvokeVirtualVoidMethod("renderAMap.()V", this, null);
            }
            finally
            {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Connector for requireCharBitmap; unlike the void callbacks, its delegate type returns an
        /// IntPtr that carries the result back to Java.
        /// </summary>
        static global::System.Delegate GetRequireCharBitmap_IIIHandler()
        {
            if (cb_requireCharBitmap_III == null)
                cb_requireCharBitmap_III = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIII_L(n_RequireCharBitmap_III));
            return cb_requireCharBitmap_III;
        }

        static IntPtr n_RequireCharBitmap_III(IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The override's managed byte[] is copied into a new Java array, and that array's
            // local reference becomes the callback's return value to Java.
            return JNIEnv.NewArray(__this.RequireCharBitmap(p0, p1, p2));
        }
#pragma warning restore 0169

        /// <summary>
        /// "(III)[B": three ints in, a Java byte array out.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("requireCharBitmap", "(III)[B", "GetRequireCharBitmap_IIIHandler")]
        public virtual unsafe byte[] RequireCharBitmap(int p0, int p1, int p2)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                // InvokeVirtualObjectMethod returns a JniObjectReference to the Java byte[]
                // produced by the Java method.
                global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod("requireCharBitmap.(III)[B", this, __args);
                // TransferLocalRef lets GetArray release the reference after copying the bytes
                // into a managed byte[].
                return (byte[])JNIEnv.GetArray(__result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
            }
            finally
            {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Connector for requireCharsWidths; the delegate type takes an int, an array handle and
        /// two ints, and returns a handle.
        /// </summary>
        static global::System.Delegate GetRequireCharsWidths_IarrayIIIHandler()
        {
            if (cb_requireCharsWidths_IarrayIII == null)
                cb_requireCharsWidths_IarrayIII = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPILII_L(n_RequireCharsWidths_IarrayIII));
            return cb_requireCharsWidths_IarrayIII;
        }

        static IntPtr n_RequireCharsWidths_IarrayIII(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, int p3)
        {
            GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // p1 is a managed copy of the Java int[]; the override works on this copy, not on the
            // caller's array.
            int[] p1 = (int[])JNIEnv.GetArray(native_p1, JniHandleOwnership.DoNotTransfer, typeof(int));
            // The override's result is turned into a new Java array first; the copy-back below
            // then pushes any edits to p1 into the caller's array.
            IntPtr __ret = JNIEnv.NewArray(__this.RequireCharsWidths(p0, p1, p2, p3));
            if (p1 != null)
                JNIEnv.CopyArray(p1, native_p1);
            // Returned after the copy-back, so Java receives the result and also finds its input
            // array updated.
            return __ret;
        }
#pragma warning restore 0169
    }
}

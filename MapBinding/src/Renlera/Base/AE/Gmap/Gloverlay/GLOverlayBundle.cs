/*
 * Binds a Java overlay container to C#, so managed code can add, remove, look up, count, sort and
 * hit-test overlays and manage texture items on the Java object. Each bound method turns its
 * arguments into JNI values. It then calls the Java method named by a fixed name-and-signature id
 * through the _members table declared in the other partial file. In the other direction, each
 * overridable method names a Get...Handler in its Register attribute. That handler lazily builds
 * and caches a delegate to an n_ method, which Java calls to reach a managed override. The one
 * static method, IntClr2PVRClr, has no handler and copies its array back after the call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Gloverlay
{
  [Register ("com/renlera/base/ae/gmap/gloverlay/GLOverlayBundle", DoNotGenerateAcw = true)]
  [JavaTypeParameters (new string [] { "E extends com.renlera.base.ae.gmap.gloverlay.BaseMapOverlay<?, ?>" })]
  public unsafe partial class GLOverlayBundle : Java.Lang.Object
    {

        // Cached callback delegate. It stays null until the handler is first asked for it, and the
        // same delegate is returned on every later request.
        static Delegate? cb_getOverlayCount;

        // Named in the Register attribute on OverlayCount. It builds the wrapper around
        // n_GetOverlayCount once, so Java can call into a managed override of the property.
        static Delegate GetGetOverlayCountHandler()
        {
            if (cb_getOverlayCount == null)
                cb_getOverlayCount = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetOverlayCount));
            return cb_getOverlayCount;
        }

        // Java-to-managed entry point. It finds the managed peer for the Java this with
        // DoNotTransfer, so it does not take over a reference the caller owns. It then reads the
        // virtual property, so an override runs.
        static int n_GetOverlayCount(nint jnienv, nint native__this)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.OverlayCount;
        }

        static Delegate? cb_addOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_;

        static Delegate GetAddOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_Handler()
        {
            if (cb_addOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_ == null)
                cb_addOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_AddOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_));
            return cb_addOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_;
        }

        // Object arguments are resolved the same way as this. p0 arrives typed as Java.Lang.Object
        // because the class's type parameter is erased.
        static void n_AddOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_(nint jnienv, nint native__this, nint native_p0)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = Java.Lang.Object.GetObject<Java.Lang.Object>(native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.AddOverlay(p0);
        }

        // The two addOverlayTextureItem overloads each get their own delegate and entry point,
        // keyed by their parameter codes.
        static Delegate? cb_addOverlayTextureItem_IIFFII;

        static Delegate GetAddOverlayTextureItem_IIFFIIHandler()
        {
            if (cb_addOverlayTextureItem_IIFFII == null)
                cb_addOverlayTextureItem_IIFFII = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIIFFII_Z(n_AddOverlayTextureItem_IIFFII));
            return cb_addOverlayTextureItem_IIFFII;
        }

        static bool n_AddOverlayTextureItem_IIFFII(nint jnienv, nint native__this, int p0, int p1, float p2, float p3, int p4, int p5)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.AddOverlayTextureItem(p0, p1, p2, p3, p4, p5);
        }

        static Delegate? cb_addOverlayTextureItem_IIII;

        static Delegate GetAddOverlayTextureItem_IIIIHandler()
        {
            if (cb_addOverlayTextureItem_IIII == null)
                cb_addOverlayTextureItem_IIII = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIIII_Z(n_AddOverlayTextureItem_IIII));
            return cb_addOverlayTextureItem_IIII;
        }

        static bool n_AddOverlayTextureItem_IIII(nint jnienv, nint native__this, int p0, int p1, int p2, int p3)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.AddOverlayTextureItem(p0, p1, p2, p3);
        }

        static Delegate? cb_checkSingleTapOnLine_II;

        static Delegate GetCheckSingleTapOnLine_IIHandler()
        {
            if (cb_checkSingleTapOnLine_II == null)
                cb_checkSingleTapOnLine_II = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPII_J(n_CheckSingleTapOnLine_II));
            return cb_checkSingleTapOnLine_II;
        }

        // Returns the managed override's long unchanged to Java as a J value.
        static long n_CheckSingleTapOnLine_II(nint jnienv, nint native__this, int p0, int p1)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.CheckSingleTapOnLine(p0, p1);
        }

        static Delegate? cb_checkSingleTapOnPoint_II;

        static Delegate GetCheckSingleTapOnPoint_IIHandler()
        {
            if (cb_checkSingleTapOnPoint_II == null)
                cb_checkSingleTapOnPoint_II = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPII_J(n_CheckSingleTapOnPoint_II));
            return cb_checkSingleTapOnPoint_II;
        }

        static long n_CheckSingleTapOnPoint_II(nint jnienv, nint native__this, int p0, int p1)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.CheckSingleTapOnPoint(p0, p1);
        }

        static Delegate? cb_clearFocus;

        static Delegate GetClearFocusHandler()
        {
            if (cb_clearFocus == null)
                cb_clearFocus = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_ClearFocus));
            return cb_clearFocus;
        }

        // Besides the peer there are no arguments, so this entry point only resolves the peer and
        // calls the virtual method.
        static void n_ClearFocus(nint jnienv, nint native__this)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.ClearFocus();
        }

        static Delegate? cb_clearOverlayTexture;

        static Delegate GetClearOverlayTextureHandler()
        {
            if (cb_clearOverlayTexture == null)
                cb_clearOverlayTexture = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_ClearOverlayTexture));
            return cb_clearOverlayTexture;
        }

        static void n_ClearOverlayTexture(nint jnienv, nint native__this)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.ClearOverlayTexture();
        }

        static Delegate? cb_cotainsOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_;

        static Delegate GetCotainsOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_Handler()
        {
            if (cb_cotainsOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_ == null)
                cb_cotainsOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_Z(n_CotainsOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_));
            return cb_cotainsOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_;
        }

        static bool n_CotainsOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_(nint jnienv, nint native__this, nint native_p0)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = Java.Lang.Object.GetObject<Java.Lang.Object>(native_p0, JniHandleOwnership.DoNotTransfer)!;
            bool __ret = __this.CotainsOverlay(p0);
            return __ret;
        }

        static Delegate? cb_getOverlay_I;

        static Delegate GetGetOverlay_IHandler()
        {
            if (cb_getOverlay_I == null)
                cb_getOverlay_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_GetOverlay_I));
            return cb_getOverlay_I;
        }

        // The managed result becomes a new local reference for Java to receive; a null result
        // gives a zero handle.
        static IntPtr n_GetOverlay_I(nint jnienv, nint native__this, int p0)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(__this.GetOverlay(p0));
        }

        static Delegate? cb_getOverlayTextureItem_I;

        static Delegate GetGetOverlayTextureItem_IHandler()
        {
            if (cb_getOverlayTextureItem_I == null)
                cb_getOverlayTextureItem_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_GetOverlayTextureItem_I));
            return cb_getOverlayTextureItem_I;
        }

        static IntPtr n_GetOverlayTextureItem_I(nint jnienv, nint native__this, int p0)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(__this.GetOverlayTextureItem(p0));
        }

        static Delegate? cb_onSingleTap_IIII;

        static Delegate GetOnSingleTap_IIIIHandler()
        {
            if (cb_onSingleTap_IIII == null)
                cb_onSingleTap_IIII = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIIII_Z(n_OnSingleTap_IIII));
            return cb_onSingleTap_IIII;
        }

        static bool n_OnSingleTap_IIII(nint jnienv, nint native__this, int p0, int p1, int p2, int p3)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.OnSingleTap(p0, p1, p2, p3);
        }

        static Delegate? cb_removeAll_Z;

        static Delegate GetRemoveAll_ZHandler()
        {
            if (cb_removeAll_Z == null)
                cb_removeAll_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_RemoveAll_Z));
            return cb_removeAll_Z;
        }

        static void n_RemoveAll_Z(nint jnienv, nint native__this, bool p0)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.RemoveAll(p0);
        }

        static Delegate? cb_removeOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_;

        static Delegate GetRemoveOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_Handler()
        {
            if (cb_removeOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_ == null)
                cb_removeOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_RemoveOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_));
            return cb_removeOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_;
        }

        static void n_RemoveOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_(nint jnienv, nint native__this, nint native_p0)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = Java.Lang.Object.GetObject<Java.Lang.Object>(native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.RemoveOverlay(p0);
        }

        static Delegate? cb_sortOverlay;

        static Delegate GetSortOverlayHandler()
        {
            if (cb_sortOverlay == null)
                cb_sortOverlay = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_SortOverlay));
            return cb_sortOverlay;
        }

        static void n_SortOverlay(nint jnienv, nint native__this)
        {
            var __this = Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayBundle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SortOverlay();
        }

        // JNI class handle for GLOverlayBundle, read from _members.
        internal static new IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        // _members compares an instance against ThresholdClass and ThresholdType to choose between
        // a virtual call and a nonvirtual call to this class's Java method. This way a managed
        // subclass that overrides a member and calls base reaches Java, instead of looping back
        // through its n_ entry point.
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        // The only constructor here, so a wrapper can only bind an existing Java object. The
        // ownership flag decides whether this peer takes over the passed reference.
        protected GLOverlayBundle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // The value is not cached: each read calls getOverlayCount, so it reflects the Java object
        // at the moment of the read.
        public virtual int OverlayCount
        {
            [Register ("getOverlayCount", "()I", "GetGetOverlayCountHandler")]
            get {
                try {
                    // A null argument pointer is how a call with no parameters is made.
                    return _members.InstanceMethods.InvokeVirtualInt32Method("getOverlayCount.()I", this, null);
                } finally {
                }
            }
        }

        // The Java class is generic over E, bounded by BaseMapOverlay. Here E is Java.Lang.Object,
        // so nothing checks at compile time that p0 is an overlay, while the JNI signature still
        // names BaseMapOverlay.
        [Register ("addOverlay", "(Lcom/renlera/base/ae/gmap/gloverlay/BaseMapOverlay;)V", "GetAddOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_Handler")]
        public virtual void AddOverlay(Java.Lang.Object p0)
        {
            // The id is the Java method name plus its JNI signature. It must match the Java
            // declaration exactly, or the method lookup fails.
            const string __id = "addOverlay.(Lcom/renlera/base/ae/gmap/gloverlay/BaseMapOverlay;)V";
            // Creates a local JNI reference for the call. A null p0 gives a zero handle, which
            // reaches Java as null.
            IntPtr native_p0 = JNIEnv.ToLocalJniHandle(p0);
            try {
                // stackalloc keeps the argument block off the heap. The slots must follow the
                // parameter order of the signature.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue(native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            } finally {
                // The local reference is freed whether the Java call returns or throws. KeepAlive
                // stops the managed wrapper from being collected, and its Java object released,
                // before the call is done.
                JNIEnv.DeleteLocalRef(native_p0);
                GC.KeepAlive(p0);
            }
        }

        [Register ("addOverlayTextureItem", "(IIFFII)Z", "GetAddOverlayTextureItem_IIFFIIHandler")]
        public virtual bool AddOverlayTextureItem(int p0, int p1, float p2, float p3, int p4, int p5)
        {
            // The distinct id selects the (IIFFII) overload. Arguments 2 and 3 go as Java floats,
            // the others as ints, and the boolean result is returned as is.
            const string __id = "addOverlayTextureItem.(IIFFII)Z";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [6];
                __args [0] = new JniArgumentValue(p0);
                __args [1] = new JniArgumentValue(p1);
                __args [2] = new JniArgumentValue(p2);
                __args [3] = new JniArgumentValue(p3);
                __args [4] = new JniArgumentValue(p4);
                __args [5] = new JniArgumentValue(p5);
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, __args);
                return __rm;
            } finally {
            }
        }

        [Register ("addOverlayTextureItem", "(IIII)Z", "GetAddOverlayTextureItem_IIIIHandler")]
        public virtual bool AddOverlayTextureItem(int p0, int p1, int p2, int p3)
        {
            // Four-int overload of the same Java method, told apart only by the signature in its
            // id.
            const string __id = "addOverlayTextureItem.(IIII)Z";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue(p0);
                __args [1] = new JniArgumentValue(p1);
                __args [2] = new JniArgumentValue(p2);
                __args [3] = new JniArgumentValue(p3);
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, __args);
                return __rm;
            } finally {
            }
        }

        [Register ("checkSingleTapOnLine", "(II)J", "GetCheckSingleTapOnLine_IIHandler")]
        public virtual long CheckSingleTapOnLine(int p0, int p1)
        {
            // The Java long result is passed back unchanged; CheckSingleTapOnPoint below works the
            // same way with its own id.
            const string __id = "checkSingleTapOnLine.(II)J";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue(p0);
                __args [1] = new JniArgumentValue(p1);
                var __rm = _members.InstanceMethods.InvokeVirtualInt64Method(__id, this, __args);
                return __rm;
            } finally {
            }
        }

        [Register ("checkSingleTapOnPoint", "(II)J", "GetCheckSingleTapOnPoint_IIHandler")]
        public virtual long CheckSingleTapOnPoint(int p0, int p1)
        {
            const string __id = "checkSingleTapOnPoint.(II)J";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue(p0);
                __args [1] = new JniArgumentValue(p1);
                var __rm = _members.InstanceMethods.InvokeVirtualInt64Method(__id, this, __args);
                return __rm;
            } finally {
            }
        }

        [Register ("clearFocus", "()V", "GetClearFocusHandler")]
        public virtual void ClearFocus()
        {
            const string __id = "clearFocus.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
            } finally {
            }
        }

        [Register ("clearOverlayTexture", "()V", "GetClearOverlayTextureHandler")]
        public virtual void ClearOverlayTexture()
        {
            const string __id = "clearOverlayTexture.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
            } finally {
            }
        }

        [Register ("cotainsOverlay", "(Lcom/renlera/base/ae/gmap/gloverlay/BaseMapOverlay;)Z", "GetCotainsOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_Handler")]
        public virtual bool CotainsOverlay(Java.Lang.Object p0)
        {
            const string __id = "cotainsOverlay.(Lcom/renlera/base/ae/gmap/gloverlay/BaseMapOverlay;)Z";
            // Same reference handling as AddOverlay: the local reference is created here and
            // deleted in finally, whether the call returns or throws.
            IntPtr native_p0 = JNIEnv.ToLocalJniHandle(p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue(native_p0);
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, __args);
                return __rm;
            } finally {
                JNIEnv.DeleteLocalRef(native_p0);
                GC.KeepAlive(p0);
            }
        }

        [Register ("getOverlay", "(I)Lcom/renlera/base/ae/gmap/gloverlay/BaseMapOverlay;", "GetGetOverlay_IHandler")]
        public virtual unsafe Java.Lang.Object GetOverlay(int p0)
        {
            const string __id = "getOverlay.(I)Lcom/renlera/base/ae/gmap/gloverlay/BaseMapOverlay;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue(p0);
                // __rm is a local reference to the Java result. TransferLocalRef makes the
                // returned wrapper own it, so no separate delete is needed. A null Java result
                // gives a null return.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                return Java.Lang.Object.GetObject<Java.Lang.Object>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
            }
        }

        // The result is wrapped as GLOverlayTexture rather than Java.Lang.Object because the Java
        // return type names that class.
        [Register ("getOverlayTextureItem", "(I)Lcom/renlera/base/ae/gmap/gloverlay/GLOverlayTexture;", "GetGetOverlayTextureItem_IHandler")]
        public virtual unsafe Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayTexture GetOverlayTextureItem(int p0)
        {
            const string __id = "getOverlayTextureItem.(I)Lcom/renlera/base/ae/gmap/gloverlay/GLOverlayTexture;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                return Java.Lang.Object.GetObject<Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlayTexture>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
            }
        }

        // Static and registered with an empty connector, so it has no handler and a managed
        // subclass cannot intercept it.
        [Register ("intClr2PVRClr", "([FI)V", "")]
        public static void IntClr2PVRClr(float[] p0, int p1)
        {
            const string __id = "intClr2PVRClr.([FI)V";
            // NewArray copies p0 into a new Java float array; Java writes to that copy, not to p0.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue(native_p0);
                __args [1] = new JniArgumentValue(p1);
                // Static dispatch through StaticMethods, with no instance and no virtual lookup.
                _members.StaticMethods.InvokeVoidMethod(__id, __args);
            } finally {
                // After the call, the Java array is copied back into p0, so element changes made
                // by Java show up in the caller's array. The local reference is then freed, and
                // this runs even if the call throws. It is skipped when p0 is null, since no Java
                // array was made.
                if (p0 != null) {
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
                GC.KeepAlive(p0);
            }
        }

        [Register ("onSingleTap", "(IIII)Z", "GetOnSingleTap_IIIIHandler")]
        public virtual bool OnSingleTap(int p0, int p1, int p2, int p3)
        {
            const string __id = "onSingleTap.(IIII)Z";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue(p0);
                __args [1] = new JniArgumentValue(p1);
                __args [2] = new JniArgumentValue(p2);
                __args [3] = new JniArgumentValue(p3);
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, __args);
                return __rm;
            } finally {
            }
        }

        [Register ("removeAll", "(Z)V", "GetRemoveAll_ZHandler")]
        public virtual void RemoveAll(bool p0)
        {
            const string __id = "removeAll.(Z)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue(p0);
                // p0 is passed as a Java boolean; what true or false selects is decided on the
                // Java side.
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            } finally {
            }
        }

        [Register ("removeOverlay", "(Lcom/renlera/base/ae/gmap/gloverlay/BaseMapOverlay;)V", "GetRemoveOverlay_Lcom_renlera_base_ae_gmap_gloverlay_BaseMapOverlay_Handler")]
        public virtual void RemoveOverlay(Java.Lang.Object p0)
        {
            // Same local-reference handling as AddOverlay.
            const string __id = "removeOverlay.(Lcom/renlera/base/ae/gmap/gloverlay/BaseMapOverlay;)V";
            IntPtr native_p0 = JNIEnv.ToLocalJniHandle(p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue(native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef(native_p0);
                GC.KeepAlive(p0);
            }
        }

        [Register ("sortOverlay", "()V", "GetSortOverlayHandler")]
        public virtual void SortOverlay()
        {
            const string __id = "sortOverlay.()V";
            try {
                // No arguments, so null is passed; the sorting itself happens entirely in the Java
                // method.
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
            } finally {
            }
        }

    }
}

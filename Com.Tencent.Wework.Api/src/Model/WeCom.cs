/*
 * Exposes a Java message class to .NET through JNI: each managed instance wraps a Java object
 * handle, and every property and method forwards to the Java field or virtual method of the same
 * name through the per-class `_members` lookup table. Calls run in both directions. Managed
 * callers reach Java through the `InvokeVirtual*` calls on `_members`, and Java reaches managed
 * overrides through the static `n_*` callbacks, whose delegates are built lazily by the
 * `Get*Handler` methods named in each `Register` attribute. `WWBaseMessageInvoker` is the concrete
 * subclass that wraps Java objects of this abstract type, and it answers `Type` by calling
 * `getType` on the Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.Wework.Api.Model
{
    [Android.Runtime.Register("com/tencent/wework/api/model/WWBaseMessage", DoNotGenerateAcw = true)]
    public abstract partial class WWBaseMessage : global::Com.Tencent.Wework.Api.Model.BaseMessage
    {
        /// <summary>
        /// Message type codes mirrored from Java static fields named in each `RegisterAttribute`.
        /// Being `const`, they are compiled into callers and never read from Java at run time, so
        /// they must match the Java values by hand. They run from 0 (`TypeUnknown`) up to 1010, and
        /// no constant here has the value 1009.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("TYPE_AUTH")]
        public const int TypeAuth = (int)(1001);
        [global::Android.Runtime.RegisterAttribute("TYPE_CREATE_CHAT_WITH_MSG")]
        public const int TypeCreateChatWithMsg = (int)(1005);
        [global::Android.Runtime.RegisterAttribute("TYPE_MEDIA")]
        public const int TypeMedia = (int)(1000);
        [global::Android.Runtime.RegisterAttribute("TYPE_OPEN_CHAT_WITH_MSG")]
        public const int TypeOpenChatWithMsg = (int)(1003);
        [global::Android.Runtime.RegisterAttribute("TYPE_OPEN_EXIST_CHAT_WITH_MSG")]
        public const int TypeOpenExistChatWithMsg = (int)(1006);
        [global::Android.Runtime.RegisterAttribute("TYPE_PICK_CONTACT")]
        public const int TypePickContact = (int)(1002);
        [global::Android.Runtime.RegisterAttribute("TYPE_PICK_DIAL_TICKET")]
        public const int TypePickDialTicket = (int)(1008);
        [global::Android.Runtime.RegisterAttribute("TYPE_SDK_LAUNCH")]
        public const int TypeSdkLaunch = (int)(1010);
        [global::Android.Runtime.RegisterAttribute("TYPE_SELECT_PRIVILEGED_CONTACT")]
        public const int TypeSelectPrivilegedContact = (int)(1004);
        [global::Android.Runtime.RegisterAttribute("TYPE_TM_JS_API_TRANSFER_MSG")]
        public const int TypeTmJsApiTransferMsg = (int)(1007);
        [global::Android.Runtime.RegisterAttribute("TYPE_UNKNOWN")]
        public const int TypeUnknown = (int)(0);

        /// <summary>
        /// Reads the Java `agentId` field on every access, with nothing cached on the managed side,
        /// so two reads can differ if Java code changes the field in between. `TransferLocalRef`
        /// hands the returned local reference to `GetString`, which converts it to a .NET string
        /// and releases it.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("agentId")]
        public string AgentId
        {
            get
            {
                return global::Android.Runtime.JNIEnv.GetString(_members.InstanceFields.GetObjectValue("agentId.Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                // The setter makes a temporary Java string local reference. The `finally` block
                // deletes it even if `SetValue` throws, so repeated sets do not fill the JNI local
                // reference table. Once the field is set, the Java field holds its own reference
                // to the string.
                IntPtr value_jnistring = global::Android.Runtime.JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("agentId.Ljava/lang/String;", this, new global::Java.Interop.JniObjectReference(value_jnistring));
                }
                finally
                {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(value_jnistring);
                }
            }
        }

        /// <summary>
        /// Same read and write pattern as `AgentId`, but against the `appId` field. The key
        /// combines the field name with its JNI type signature `Ljava/lang/String;`.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("appId")]
        public string AppId
        {
            get
            {
                return global::Android.Runtime.JNIEnv.GetString(_members.InstanceFields.GetObjectValue("appId.Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr value_jnistring = global::Android.Runtime.JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("appId.Ljava/lang/String;", this, new global::Java.Interop.JniObjectReference(value_jnistring));
                }
                finally
                {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(value_jnistring);
                }
            }
        }

        /// <summary>
        /// Protected access to a Java `boolean` field; `Z` is the JNI signature for boolean.
        /// Because the value is primitive, no local references are created or released on either
        /// path.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("needUpdateSession")]
        protected bool NeedUpdateSession
        {
            get
            {
                return
                    _members.InstanceFields.GetBooleanValue("needUpdateSession.Z", this);
            }
            set
            {
                _members.InstanceFields.SetValue("needUpdateSession.Z", this, value);
            }
        }
        /// <summary>
        /// Same pattern as `AgentId` and `AppId`, against the `schema` String field.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("schema")]
        public string Schema
        {
            get
            {
                return global::Android.Runtime.JNIEnv.GetString(_members.InstanceFields.GetObjectValue("schema.Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr value_jnistring = global::Android.Runtime.JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("schema.Ljava/lang/String;", this, new global::Java.Interop.JniObjectReference(value_jnistring));
                }
                finally
                {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(value_jnistring);
                }
            }
        }

        /// <summary>
        /// Raw JNI handle of the Java class behind this type, taken from the same `_members` table
        /// as `ThresholdClass`.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returns this class's own lookup table, so field and method lookups resolve against the
        /// `WWBaseMessage` Java class rather than against the base class's table.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "_members.JniPeerType.SupportsInstanceFieldBinding == false")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// `ThresholdClass` and `ThresholdType` both describe this class, the Java class handle and
        /// the managed type. The Android runtime reads them when handling calls on this peer, so
        /// they should keep pointing at `WWBaseMessage`.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Lookup table shared by every instance, keyed by the Java class name. Each field and
        /// method access in this class goes through it, using keys of the form `name.signature`.
        /// For example, `"checkArgs.()Z"` is a method taking no arguments and returning boolean.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/tencent/wework/api/model/WWBaseMessage", typeof(WWBaseMessage));
        /// <summary>
        /// Wraps an existing Java object. `transfer` says whether this peer takes over the incoming
        /// reference or leaves it with the caller.
        /// </summary>
        protected WWBaseMessage(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Passes a zero handle to the base so that no Java object exists yet. If `Handle` is
        /// already non-zero, a Java object is attached and the constructor returns, rather than
        /// creating a second one and orphaning it.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe WWBaseMessage() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // Passes the runtime type, so a managed subclass gets a Java object for its own
                // registered class rather than the base. `SetHandle` runs before
                // `FinishCreateInstance`, so a Java callback during the Java constructor can
                // already find this peer by its handle.
                var __r = _members.InstanceMethods.StartCreateInstance("()V", this.GetType(), null);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for the Java-to-managed `NewRsp` callback. It stays null until the
        /// runtime first asks `GetNewRspHandler` for it, and is reused after that.
        /// </summary>
        static Delegate? cb_NewRsp;
#pragma warning disable 0169
        static Delegate GetNewRspHandler()
        {
            if (cb_NewRsp is null)
                cb_NewRsp = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_NewRsp);
            return cb_NewRsp;
        }

        /// <summary>
        /// Entry point Java calls into. It looks up the managed peer with `DoNotTransfer`, because
        /// `native__this` still belongs to the Java caller. It then calls the virtual `NewRsp`, so
        /// a managed override runs, and returns a fresh local reference that Java then owns.
        /// </summary>
        static IntPtr n_NewRsp(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseMessage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.NewRsp());
        }
#pragma warning restore 0169

        /// <summary>
        /// Calls the Java `NewRsp` virtually, so an override in a Java subclass runs. `GetObject`
        /// takes over the returned local reference and maps it to an existing or new managed
        /// `WWBaseRespMessage` peer.
        /// </summary>
        [global::Android.Runtime.Register("NewRsp", "()Lcom/tencent/wework/api/model/WWBaseRespMessage;", "GetNewRspHandler")]
        public virtual unsafe global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage NewRsp()
        {
            try
            {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("NewRsp.()Lcom/tencent/wework/api/model/WWBaseRespMessage;", this, null);
                return global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Cached delegate for the `checkArgs` callback, created on first request by
        /// `GetCheckArgsHandler`.
        /// </summary>
        static Delegate? cb_checkArgs;
#pragma warning disable 0169
        static Delegate GetCheckArgsHandler()
        {
            if (cb_checkArgs is null)
                cb_checkArgs = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_Z)n_CheckArgs);
            return cb_checkArgs;
        }

        /// <summary>
        /// Java-to-managed bridge for `checkArgs`. The boolean result goes back to Java unchanged,
        /// and no references need managing because nothing but the peer lookup involves objects.
        /// </summary>
        static bool n_CheckArgs(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseMessage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.CheckArgs();
        }
#pragma warning restore 0169

        /// <summary>
        /// Invokes Java `checkArgs` virtually and returns its boolean directly. With no arguments
        /// there is no argument buffer and nothing to keep alive.
        /// </summary>
        [global::Android.Runtime.Register("checkArgs", "()Z", "GetCheckArgsHandler")]
        public override unsafe bool CheckArgs()
        {
            try
            {
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod("checkArgs.()Z", this, null);
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for the `fromBundle` callback, created on first request.
        /// </summary>
        static Delegate? cb_fromBundle_Landroid_os_Bundle_;
#pragma warning disable 0169
        static Delegate GetFromBundle_Landroid_os_Bundle_Handler()
        {
            if (cb_fromBundle_Landroid_os_Bundle_ is null)
                cb_fromBundle_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_FromBundle_Landroid_os_Bundle_);
            return cb_fromBundle_Landroid_os_Bundle_;
        }

        /// <summary>
        /// Wraps both incoming references without taking ownership, since they belong to the Java
        /// caller. The callback then dispatches to the managed `FromBundle`, which may be
        /// overridden.
        /// </summary>
        static void n_FromBundle_Landroid_os_Bundle_(IntPtr jnienv, IntPtr native__this, IntPtr native_var1)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseMessage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var var1 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle>(native_var1, JniHandleOwnership.DoNotTransfer)!;
            __this.FromBundle(var1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes the `Bundle` to Java `fromBundle` as a one-slot argument buffer on the stack.
        /// </summary>
        [global::Android.Runtime.Register("fromBundle", "(Landroid/os/Bundle;)V", "GetFromBundle_Landroid_os_Bundle_Handler")]
        public override unsafe void FromBundle(global::Android.OS.Bundle? var1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null `Bundle` becomes a zero handle, which Java receives as null.
                __args[0] = new JniArgumentValue((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)var1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("fromBundle.(Landroid/os/Bundle;)V", this, __args);
            }
            finally
            {
                // Keeps the managed `Bundle`, and therefore its handle, reachable until the Java
                // call has returned. Without it, the GC could collect the wrapper and release the
                // reference while Java is still reading it.
                global::System.GC.KeepAlive(var1);
            }
        }

        /// <summary>
        /// Cached delegate for the `fromUri` callback, created on first request.
        /// </summary>
        static Delegate? cb_fromUri_Landroid_net_Uri_;
#pragma warning disable 0169
        static Delegate GetFromUri_Landroid_net_Uri_Handler()
        {
            if (cb_fromUri_Landroid_net_Uri_ is null)
                cb_fromUri_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_FromUri_Landroid_net_Uri_);
            return cb_fromUri_Landroid_net_Uri_;
        }

        /// <summary>
        /// Java-to-managed bridge for `fromUri`. It borrows both references with `DoNotTransfer`
        /// and forwards to the managed `FromUri`.
        /// </summary>
        static void n_FromUri_Landroid_net_Uri_(IntPtr jnienv, IntPtr native__this, IntPtr native_var1)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseMessage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var var1 = global::Java.Lang.Object.GetObject<global::Android.Net.Uri>(native_var1, JniHandleOwnership.DoNotTransfer)!;
            __this.FromUri(var1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Same marshalling as `FromBundle`: a null `Uri` is sent as a zero handle, and the `Uri`
        /// is kept alive until Java returns.
        /// </summary>
        [global::Android.Runtime.Register("fromUri", "(Landroid/net/Uri;)V", "GetFromUri_Landroid_net_Uri_Handler")]
        public override unsafe void FromUri(global::Android.Net.Uri? var1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)var1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("fromUri.(Landroid/net/Uri;)V", this, __args);
            }
            finally
            {
                global::System.GC.KeepAlive(var1);
            }
        }

        /// <summary>
        /// Cached delegate for the `initRsp` callback, created on first request.
        /// </summary>
        static Delegate? cb_initRsp_Lcom_tencent_wework_api_model_WWBaseRespMessage_;
#pragma warning disable 0169
        static Delegate GetInitRsp_Lcom_tencent_wework_api_model_WWBaseRespMessage_Handler()
        {
            if (cb_initRsp_Lcom_tencent_wework_api_model_WWBaseRespMessage_ is null)
                cb_initRsp_Lcom_tencent_wework_api_model_WWBaseRespMessage_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_InitRsp_Lcom_tencent_wework_api_model_WWBaseRespMessage_);
            return cb_initRsp_Lcom_tencent_wework_api_model_WWBaseRespMessage_;
        }

        /// <summary>
        /// Java-to-managed bridge for `initRsp`. It borrows the response object's reference and
        /// forwards it to the protected virtual `InitRsp`.
        /// </summary>
        static void n_InitRsp_Lcom_tencent_wework_api_model_WWBaseRespMessage_(IntPtr jnienv, IntPtr native__this, IntPtr native_rsp)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseMessage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var rsp = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage>(native_rsp, JniHandleOwnership.DoNotTransfer)!;
            __this.InitRsp(rsp);
        }
#pragma warning restore 0169

        /// <summary>
        /// Protected and virtual, so only subclasses call or override it. It hands a response
        /// object to Java `initRsp`, with null sent as a zero handle.
        /// </summary>
        [global::Android.Runtime.Register("initRsp", "(Lcom/tencent/wework/api/model/WWBaseRespMessage;)V", "GetInitRsp_Lcom_tencent_wework_api_model_WWBaseRespMessage_Handler")]
        protected virtual unsafe void InitRsp(global::Com.Tencent.Wework.Api.Model.WWBaseRespMessage? rsp)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((rsp == null) ? IntPtr.Zero : ((global::Java.Lang.Object)rsp).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("initRsp.(Lcom/tencent/wework/api/model/WWBaseRespMessage;)V", this, __args);
            }
            finally
            {
                // Keeps `rsp` reachable until Java finishes with its handle.
                global::System.GC.KeepAlive(rsp);
            }
        }

        /// <summary>
        /// Cached delegate for the `toBundle` callback, created on first request.
        /// </summary>
        static Delegate? cb_toBundle_Landroid_os_Bundle_;
#pragma warning disable 0169
        static Delegate GetToBundle_Landroid_os_Bundle_Handler()
        {
            if (cb_toBundle_Landroid_os_Bundle_ is null)
                cb_toBundle_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_ToBundle_Landroid_os_Bundle_);
            return cb_toBundle_Landroid_os_Bundle_;
        }

        /// <summary>
        /// Java-to-managed bridge for `toBundle`. It borrows the caller's `Bundle` and forwards it
        /// to the managed `ToBundle`.
        /// </summary>
        static void n_ToBundle_Landroid_os_Bundle_(IntPtr jnienv, IntPtr native__this, IntPtr native_var1)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseMessage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var var1 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle>(native_var1, JniHandleOwnership.DoNotTransfer)!;
            __this.ToBundle(var1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Returns nothing, so any data Java produces must arrive through the `Bundle` the caller
        /// passes in. The caller keeps ownership of that `Bundle`.
        /// </summary>
        [global::Android.Runtime.Register("toBundle", "(Landroid/os/Bundle;)V", "GetToBundle_Landroid_os_Bundle_Handler")]
        public override unsafe void ToBundle(global::Android.OS.Bundle? var1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((var1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)var1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("toBundle.(Landroid/os/Bundle;)V", this, __args);
            }
            finally
            {
                global::System.GC.KeepAlive(var1);
            }
        }

        /// <summary>
        /// Cached delegate for the `toUri` callback, created on first request.
        /// </summary>
        static Delegate? cb_toUri;
#pragma warning disable 0169
        static Delegate GetToUriHandler()
        {
            if (cb_toUri is null)
                cb_toUri = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_ToUri);
            return cb_toUri;
        }

        /// <summary>
        /// Calls the managed `ToUri` and converts the result into a new local reference for Java. A
        /// null `Uri` becomes a zero handle, which Java sees as null.
        /// </summary>
        static IntPtr n_ToUri(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWBaseMessage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(__this.ToUri());
        }
#pragma warning restore 0169

        /// <summary>
        /// Calls Java `toUri` virtually. The result is nullable: a zero handle from Java comes back
        /// as null, and otherwise `GetObject` takes over the local reference.
        /// </summary>
        [global::Android.Runtime.Register("toUri", "()Landroid/net/Uri;", "GetToUriHandler")]
        public override unsafe global::Android.Net.Uri? ToUri()
        {
            try
            {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("toUri.()Landroid/net/Uri;", this, null);
                return global::Java.Lang.Object.GetObject<global::Android.Net.Uri>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }
    }

    /// <summary>
    /// Concrete subclass the runtime can construct when Java hands over a `WWBaseMessage` object,
    /// since the base class is abstract. It is registered to the same Java class but keeps its own
    /// `_members` table, keyed to the invoker type.
    /// </summary>
    [global::Android.Runtime.Register("com/tencent/wework/api/model/WWBaseMessage", DoNotGenerateAcw = true)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "_members.JniPeerType.SupportsInstanceFieldBinding == false")]
    internal class WWBaseMessageInvoker : global::Com.Tencent.Wework.Api.Model.WWBaseMessage
    {
        /// <summary>
        /// Separate lookup table whose managed peer type is `WWBaseMessageInvoker`. `ThresholdType`
        /// below reports that type for calls made through this wrapper.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/tencent/wework/api/model/WWBaseMessage", typeof(WWBaseMessageInvoker));
        public WWBaseMessageInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Answers `Type` by calling Java `getType` through `InvokeAbstractInt32Method`. The call
        /// dispatches virtually, so the result comes from whichever Java subclass the wrapped
        /// object really is.
        /// </summary>
        public override unsafe int Type
        {
            [global::Android.Runtime.Register("getType", "()I", "GetGetTypeHandler")]
            get
            {
                try
                {
                    var __rm = _members.InstanceMethods.InvokeAbstractInt32Method("getType.()I", this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }
    }
}

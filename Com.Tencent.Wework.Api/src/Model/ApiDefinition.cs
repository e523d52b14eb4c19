/*
 * Exposes three Java media model classes to managed code as peer wrappers: a mini-program object,
 * an abstract base that holds extras and a url, and a feed class built on that base. Each property
 * reads or writes a Java instance field directly through the class's static JniPeerMembers, so the
 * value lives only on the Java side and every access crosses JNI. Reference-typed setters make a
 * local JNI reference, store it, and delete it in finally, while getters take ownership of the
 * local reference they receive. GetExtra and PutExtra call Java virtually, and their static n_
 * callbacks route calls from Java into managed overrides. The invoker class is a concrete subclass
 * that can wrap an existing Java instance of the abstract base.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.Wework.Api.Model
{
    // com.tencent.wework.api.model.WWMediaMiniProgram
    [global::Android.Runtime.Register("com/tencent/wework/api/model/WWMediaMiniProgram", DoNotGenerateAcw = true)]
    public class WWMediaMiniProgram : global::Com.Tencent.Wework.Api.Model.WWMediaMessage.WWMediaObject
    {
        /// <summary>
        /// The Register attribute ties each constant to the Java static field of the same name, but
        /// the value is fixed here, so it has to stay equal to the Java class's value; nothing in
        /// this class checks MiniProgramType against these three.
        /// </summary>
        [Register("MiniProgramTypePreview")]
        public const int MiniProgramTypePreview = 2;
        
        [Register("MiniProgramTypeRelease")]
        public const int MiniProgramTypeRelease = 0;
        
        [Register("MiniProgramTypeTest")]
        public const int MiniProgramTypeTest = 1;

        /// <summary>
        /// Each read fetches the Java byte[] field again and wraps it. The key joins the Java field
        /// name with its JNI type signature, where "[B" means byte array, and a wrong signature
        /// makes the field lookup fail at run time.
        /// </summary>
        [Register("hdImageData")]
        public IList<byte> HdImageData
        {
            get => JavaArray<byte>.FromJniHandle(_members.InstanceFields.GetObjectValue("hdImageData.[B", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                // ToLocalJniHandle builds a Java array from the managed value and returns a local
                // reference; once SetValue stores it in the field, the local reference is no
                // longer needed.
                var __sender = JavaArray<byte>.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("hdImageData.[B", this, new JniObjectReference(__sender));
                }
                finally
                {
                    // Deleting in finally frees the local reference even when SetValue throws, so
                    // repeated sets in a loop do not use up the JNI local reference table.
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }

        [Register("iconUrl")]
        public string IconUrl
        {
            // TransferLocalRef hands the local reference from GetObjectValue to GetString, which
            // releases it after reading the string, so the getter leaves no reference behind.
            get => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("iconUrl.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                // NewString makes a Java string and a local reference that this setter owns until
                // the finally block.
                var __sender = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("iconUrl.Ljava/lang/String;", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }

        [Register("isSecretMessage")]
        public bool IsSecretMessage
        {
            get
            {
                // "Z" is the JNI signature for boolean; primitives are passed by value, so no
                // reference is made and the try/finally has nothing to release.
                var __ret = _members.InstanceFields.GetBooleanValue("isSecretMessage.Z", this);
                return __ret;
            }
            set
            {
                try
                {
                    _members.InstanceFields.SetValue("isSecretMessage.Z", this, value);
                }
                finally
                {
                }
            }
        }

        [Register("miniProgramType")]
        public int MiniProgramType
        {
            get
            {
                // "I" is the JNI signature for int; the setter stores any int, including values
                // outside the three MiniProgramType constants.
                var __ret = _members.InstanceFields.GetInt32Value("miniProgramType.I", this);
                return __ret;
            }
            set
            {
                try
                {
                    _members.InstanceFields.SetValue("miniProgramType.I", this, value);
                }
                finally
                {
                }
            }
        }

        [Register("name")]
        public string Name
        {
            // Same string pattern as IconUrl, here on the "name" field of this Java class.
            get => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("name.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                var __sender = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("name.Ljava/lang/String;", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }

        [Register("path")]
        public string Path
        {
            // The "path" field uses the same read-with-ownership and write-then-delete pattern.
            get => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("path.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                var __sender = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("path.Ljava/lang/String;", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }

        [Register("username")]
        public string Username
        {
            // Each get makes a new JNI call, so callers reading the value often should keep it in
            // a local.
            get => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("username.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                var __sender = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("username.Ljava/lang/String;", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }

        [Register("webpageUrl")]
        public string WebpageUrl
        {
            // Same string field pattern, keyed on "webpageUrl".
            get => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("webpageUrl.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                var __sender = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("webpageUrl.Ljava/lang/String;", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }
        
        /// <summary>
        /// The base gets IntPtr.Zero, so no Java object exists yet when the body starts; it is
        /// created here unless a handle was already set.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe WWMediaMiniProgram() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a handle is already present when the body runs, a Java object exists for this
            // peer, and creating a second would leave one of them without a managed partner, so
            // the constructor stops here.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // Passing GetType() lets a managed subclass get the Java class registered for it
                // instead of this one. SetHandle then binds the new object to this peer before
                // FinishCreateInstance runs the Java "()V" constructor, so any call back from that
                // constructor finds this instance.
                var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Both arguments become Java strings, go into a two-slot argument array in parameter
        /// order, and the method is invoked virtually so a Java override runs; the returned local
        /// reference is owned and released by GetString.
        /// </summary>
        [Register("getExtra", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGetExtra_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe string GetExtra(string key, string defaultValue)
        {
            IntPtr native_key = JNIEnv.NewString(key);
            IntPtr native_defaultValue = JNIEnv.NewString(defaultValue);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_key);
                __args[1] = new JniArgumentValue(native_defaultValue);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getExtra.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", this, __args);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Both local references are deleted even if the Java call throws; the result
                // string was already copied to managed memory by then.
                JNIEnv.DeleteLocalRef(native_key);
                JNIEnv.DeleteLocalRef(native_defaultValue);
            }
        }

        /// <summary>
        /// Cached once so every Java-to-managed registration reuses the same delegate instead of
        /// building a new wrapper.
        /// </summary>
        static Delegate cb_getExtra_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetGetExtra_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_getExtra_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_getExtra_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLL_L)n_GetExtra_Ljava_lang_String_Ljava_lang_String_);
            return cb_getExtra_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Runs when Java calls getExtra on an object whose managed type overrides GetExtra.
        /// DoNotTransfer is used because the incoming references belong to the Java caller, and the
        /// string made by NewString is returned to Java as a local reference.
        /// </summary>
        static IntPtr n_GetExtra_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_defaultValue)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWMediaMiniProgram>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string key = JNIEnv.GetString(native_key, JniHandleOwnership.DoNotTransfer);
            string defaultValue = JNIEnv.GetString(native_defaultValue, JniHandleOwnership.DoNotTransfer);
            var __ret = JNIEnv.NewString(__this.GetExtra(key, defaultValue));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Same marshalling as GetExtra with no result: two local strings, a two-slot argument
        /// array, a virtual void call, and cleanup of both references in finally.
        /// </summary>
        [Register("putExtra", "(Ljava/lang/String;Ljava/lang/String;)V", "GetPutExtra_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void PutExtra(string key, string value)
        {
            IntPtr native_key = JNIEnv.NewString(key);
            IntPtr native_value = JNIEnv.NewString(value);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_key);
                __args[1] = new JniArgumentValue(native_value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("putExtra.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_key);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }

        static Delegate cb_putExtra_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Built once on first request and cached; the name matches the third argument of
        /// PutExtra's Register attribute.
        /// </summary>
        static Delegate GetPutExtra_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_putExtra_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_putExtra_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLL_V)n_PutExtra_Ljava_lang_String_Ljava_lang_String_);
            return cb_putExtra_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-side entry into a managed PutExtra override; the arguments are read without taking
        /// ownership, and nothing is returned.
        /// </summary>
        static void n_PutExtra_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWMediaMiniProgram>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string key = JNIEnv.GetString(native_key, JniHandleOwnership.DoNotTransfer);
            string value = JNIEnv.GetString(native_value, JniHandleOwnership.DoNotTransfer);
            __this.PutExtra(key, value);
        }
#pragma warning restore 0169

        /// <summary>
        /// Every field and method access in this class resolves through this object, keyed by the
        /// Java class name, so names and signatures are looked up against WWMediaMiniProgram and
        /// not the base class.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/tencent/wework/api/model/WWMediaMiniProgram", typeof(WWMediaMiniProgram));
        /// <summary>
        /// Handle of the Java class itself, shared by every instance of this wrapper.
        /// </summary>
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
        
        /// <summary>
        /// Returns this class's own member table so base-class code resolves members against the
        /// right Java class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
        /// <summary>
        /// With ThresholdType below, marks this class as the boundary the peer machinery compares
        /// against to tell this type from a managed subclass.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Wraps an existing Java object; transfer says whether this peer takes ownership of the
        /// given reference.
        /// </summary>
        protected WWMediaMiniProgram(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    // com.tencent.wework.api.model.WWMediaSPHBase
    [Register("com/tencent/wework/api/model/WWMediaSPHBase", DoNotGenerateAcw = true)]
    public abstract class WWMediaSPHBase : global::Com.Tencent.Wework.Api.Model.WWMediaMessage.WWMediaObject
    {
        /// <summary>
        /// Byte array field on the abstract base, inherited by WWMediaSPHFeed; it uses the same
        /// make-store-delete reference pattern as HdImageData.
        /// </summary>
        [Register("extras")]
        public IList<byte> Extras
        {
            // Looked up through this base class's _members, so the "extras" field resolves on the
            // base Java class for all subclasses.
            get => JavaArray<byte>.FromJniHandle(_members.InstanceFields.GetObjectValue("extras.[B", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                var __sender = JavaArray<byte>.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("extras.[B", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }

        /// <summary>
        /// String field shared by every subclass of this base.
        /// </summary>
        [Register("url")]
        public string Url
        {
            get => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("url.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                var __sender = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("url.Ljava/lang/String;", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }
        
        /// <summary>
        /// Because the class is abstract, GetType() here is always a concrete managed subclass, and
        /// that runtime type chooses which Java class is created.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe WWMediaSPHBase() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Member table for the base Java class; subclasses keep their own tables for their own
        /// fields.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/tencent/wework/api/model/WWMediaSPHBase", typeof(WWMediaSPHBase));
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Used when wrapping an existing Java object, including through the invoker below.
        /// </summary>
        protected WWMediaSPHBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    // com.tencent.wework.api.model.WWMediaSPHBase - invoker
    [Register("com/tencent/wework/api/model/WWMediaSPHBase", DoNotGenerateAcw = true)]
    internal class WWMediaSPHBaseInvoker : WWMediaSPHBase
    {
        /// <summary>
        /// A concrete type is needed to wrap a Java object typed as the abstract base, because the
        /// abstract class itself cannot be instantiated.
        /// </summary>
        public WWMediaSPHBaseInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        /// <summary>
        /// Keyed by the same Java class name but tied to the invoker type, so ThresholdType reports
        /// the invoker and not the abstract base.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/tencent/wework/api/model/WWMediaSPHBase", typeof(WWMediaSPHBaseInvoker));
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType => _members.ManagedPeerType;
    }

    // com.tencent.wework.api.model.WWMediaSPHFeed
    [Register("com/tencent/wework/api/model/WWMediaSPHFeed", DoNotGenerateAcw = true)]
    public class WWMediaSPHFeed : global::Com.Tencent.Wework.Api.Model.WWMediaSPHBase
    {
        /// <summary>
        /// Values fixed here must match the Java static fields they are registered under; FeedType
        /// itself accepts any int and does not check against these.
        /// </summary>
        [Register("FEED_TYPE_PHOTO")]
        public const int FeedTypePhoto = 2;
        
        [Register("FEED_TYPE_Video")]
        public const int FEEDTYPEVideo = 4;
        
        [Register("FEED_TYPE_LIVE")]
        public const int FeedTypeLive = 9;

        /// <summary>
        /// String field on the feed Java class, read and written with the same ownership rules as
        /// the other string properties.
        /// </summary>
        [Register("authIconUrl")]
        public string AuthIconUrl
        {
            get => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("authIconUrl.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                var __sender = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("authIconUrl.Ljava/lang/String;", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }

        /// <summary>
        /// The name Avater matches the Java field name in the key, so changing its spelling here
        /// would break the lookup.
        /// </summary>
        [Register("avater")]
        public string Avater
        {
            get => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("avater.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                var __sender = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("avater.Ljava/lang/String;", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }

        /// <summary>
        /// Same string field pattern, keyed on "coverUrl".
        /// </summary>
        [Register("coverUrl")]
        public string CoverUrl
        {
            get => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("coverUrl.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                var __sender = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("coverUrl.Ljava/lang/String;", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }

        /// <summary>
        /// Stored as a plain int with no range check, so values other than 2, 4 or 9 are passed to
        /// Java unchanged.
        /// </summary>
        [Register("feedType")]
        public int FeedType
        {
            get
            {
                var __ret = _members.InstanceFields.GetInt32Value("feedType.I", this);
                return __ret;
            }
            set
            {
                try
                {
                    _members.InstanceFields.SetValue("feedType.I", this, value);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Int field like Width; zero or negative values are stored without checks.
        /// </summary>
        [Register("height")]
        public int Height
        {
            get
            {
                var __ret = _members.InstanceFields.GetInt32Value("height.I", this);
                return __ret;
            }
            set
            {
                try
                {
                    _members.InstanceFields.SetValue("height.I", this, value);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Declared separately from WWMediaMiniProgram.Name because the two classes are unrelated
        /// siblings under WWMediaObject; this one resolves through the feed class's _members.
        /// </summary>
        [Register("name")]
        public string Name
        {
            get => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("name.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                var __sender = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("name.Ljava/lang/String;", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }

        /// <summary>
        /// Same string field pattern, keyed on "objectId".
        /// </summary>
        [Register("objectId")]
        public string ObjectId
        {
            get => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("objectId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                var __sender = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("objectId.Ljava/lang/String;", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }

        /// <summary>
        /// Like ObjectId, a string field; neither setter checks the value before storing it.
        /// </summary>
        [Register("objectNonceId")]
        public string ObjectNonceId
        {
            get => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("objectNonceId.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                var __sender = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("objectNonceId.Ljava/lang/String;", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }

        /// <summary>
        /// Same string field pattern, keyed on "thumbUrl".
        /// </summary>
        [Register("thumbUrl")]
        public string ThumbUrl
        {
            get => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("thumbUrl.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            set
            {
                var __sender = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("thumbUrl.Ljava/lang/String;", this, new JniObjectReference(__sender));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(__sender);
                }
            }
        }

        /// <summary>
        /// Paired with Height; both are plain int fields written independently.
        /// </summary>
        [Register("width")]
        public int Width
        {
            get
            {
                var __ret = _members.InstanceFields.GetInt32Value("width.I", this);
                return __ret;
            }
            set
            {
                try
                {
                    _members.InstanceFields.SetValue("width.I", this, value);
                }
                finally
                {
                }
            }
        }
        
        /// <summary>
        /// Creates the Java feed object by the same start, bind, finish order as the other
        /// constructors; the base WWMediaSPHBase constructor gets IntPtr.Zero and so does not
        /// create a second object.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe WWMediaSPHFeed() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Feed-specific table; inherited Extras and Url still go through the base class's table.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/tencent/wework/api/model/WWMediaSPHFeed", typeof(WWMediaSPHFeed));
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Lets an existing Java feed object be wrapped without running the Java constructor again.
        /// </summary>
        protected WWMediaSPHFeed(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

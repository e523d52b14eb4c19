/*
 * Wraps the Java ParticleOverlayOptions class so managed code can set and read particle-overlay
 * settings, and so Java can call back into managed subclasses that override its members. Each
 * getter, setter or method packs its arguments into JniArgumentValue slots and calls the Java
 * member through the shared _members table, which finds it by the name-and-signature string in its
 * __id. Object results come back as local references, which GetObject wraps and takes over. In the
 * other direction, each Register attribute names a Get…Handler method; that method lazily builds
 * and caches a delegate around an n_ method, which finds the managed object for the Java this,
 * calls the virtual member and returns the result as a fresh local reference. Instances come from
 * the public or Parcel constructors, which create the Java object, or from the (IntPtr,
 * JniHandleOwnership) constructor, which wraps a Java object that already exists.
 */
using Android.OS;
using Android.Runtime;
using Com.Amap.Api.Maps.Model;
using Java.Interop;
using System;
using System.ComponentModel;

namespace Com.Amap.Api.Maps.Model.Particle
{
    /// <summary>
    /// Maps this managed type to the Java class named in the attribute. DoNotGenerateAcw tells the
    /// build not to emit a Java wrapper class for this type, since the Java class already exists.
    /// The class derives from BaseOptions and implements IParcelable, whose members here are
    /// WriteToParcel, DescribeContents and the static Creator.
    /// </summary>
    [global::Android.Runtime.Register("com/amap/api/maps/model/particle/ParticleOverlayOptions", DoNotGenerateAcw = true)]
    public class ParticleOverlayOptions : global::Com.Amap.Api.Maps.Model.BaseOptions, global::Android.OS.IParcelable
    {
        /// <summary>
        /// Reads the Java static CREATOR field on every access, with nothing cached on the managed
        /// side, so repeated reads each cross into Java and each return a separately wrapped
        /// reference.
        /// </summary>
        [global::Android.Runtime.Register("CREATOR")]
        public static global::Android.OS.IParcelableCreator? Creator
        {
            get
            {
                // Field key: the field name, a dot, then its JNI type descriptor. _members looks
                // the static field up by this exact text, so it must match the Java declaration
                // character for character.
                const string __id = "CREATOR.Landroid/os/Parcelable$Creator;";
                var __v = _members.StaticFields.GetObjectValue(__id);
                // TransferLocalRef gives the local reference in __v to the new wrapper, which
                // releases it, so __v must not be used after this line. A null field value has a
                // zero handle and yields null.
                return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Shared by every instance and every member below: it holds the JNI class reference for
        /// the Java class and caches the field and method ids that the __id strings look up, so
        /// each id is resolved at most once.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/amap/api/maps/model/particle/ParticleOverlayOptions", typeof(ParticleOverlayOptions));

        /// <summary>
        /// The raw JNI class handle held by _members; it returns the same value as ThresholdClass.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returns the shared _members so that base-class code asking for this type's peer members
        /// gets this class's table rather than the one for BaseOptions.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the Java.Lang.Object machinery which Java class
        /// and which managed type this wrapper stands for. The runtime compares them with an
        /// object's actual type to choose between virtual and non-virtual Java calls.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Reports ParticleOverlayOptions itself through ManagedPeerType, even when the object is
        /// an instance of a managed subclass; that difference is what the dispatch choice turns on.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime when it wraps a Java object that already exists, for example when
        /// GetObject meets a handle with no managed wrapper yet. transfer says whether the wrapper
        /// takes over the given reference or leaves it with the caller.
        /// </summary>
        protected ParticleOverlayOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java object through its no-argument constructor. The base call passes
        /// IntPtr.Zero so that no Java object is made there, and the body makes it instead.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe ParticleOverlayOptions() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // ()V is the JNI signature of a constructor with no parameters.
            const string __id = "()V";

            // A handle is already set when Java created the object first and the runtime is now
            // building its managed counterpart. In that case the Java object exists, and the body
            // must not create a second one.
            if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
                return;

            try
            {
                // Passing this object's runtime type lets StartCreateInstance allocate the Java
                // class registered for a managed subclass rather than plain
                // ParticleOverlayOptions. The null argument list matches the empty parameter list
                // in __id.
                var __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), null);
                // Must run before FinishCreateInstance. It binds the newly allocated Java object
                // to this wrapper and takes over the local reference. If the Java constructor then
                // calls an overridden member, the n_ callback finds this object instead of making
                // another wrapper.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor that matches __id on the object allocated above.
                _members.InstanceMethods.FinishCreateInstance(__id, this, null);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds the Java object from a Parcel through its (Parcel) constructor. The constructor
        /// is protected, so only subclasses can call it. It follows the same handle check and
        /// three-step creation as the public constructor.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Landroid/os/Parcel;)V", "")]
        protected unsafe ParticleOverlayOptions(global::Android.OS.Parcel? p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The L…; part names the one parameter type, android.os.Parcel, in slash form, and V
            // marks the void result that every constructor signature has.
            const string __id = "(Landroid/os/Parcel;)V";

            if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
                return;

            try
            {
                // One slot for each Java parameter. stackalloc keeps the slots on the stack for
                // the duration of the call, which is why the member is marked unsafe.
                var __args = stackalloc JniArgumentValue[1];
                // A null Parcel becomes IntPtr.Zero, which Java receives as null; otherwise the
                // Parcel's own JNI handle is passed without transferring it.
                __args[0] = new JniArgumentValue(p0 is null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                // Keeps the Parcel wrapper reachable until the Java constructor has returned, so
                // that its handle is not released while Java is still reading from it.
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Cache for the delegate that Java calls when a managed subclass overrides Duration. It
        /// stays null until GetGetDurationHandler first runs.
        /// </summary>
        static Delegate? cb_getDuration;
        /// <summary>
        /// Named as a string in the Register attribute on the Duration getter. The runtime calls it
        /// while registering native methods for a managed subclass. _JniMarshal_PP_J fixes the
        /// native shape: the JNI environment and the this pointer go in, and a long comes out.
        /// </summary>
        static Delegate GetGetDurationHandler()
        {
            // The delegate is built once and reused, so later registrations get the same instance.
            if (cb_getDuration is null)
                cb_getDuration = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_J)n_GetDuration);
            return cb_getDuration;
        }

        /// <summary>
        /// Entry point that Java reaches when it calls getDuration on an object whose managed type
        /// overrides Duration.
        /// </summary>
        static long n_GetDuration(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer, because native__this belongs to the Java caller and the wrapper must
            // not release it. The ! only tells the compiler that the result is non-null and adds
            // no runtime check.
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Reads through the virtual property so that a subclass override supplies the value,
            // and the long is returned to Java unchanged.
            return @this.Duration;
        }

#pragma warning disable CA1416
        /// <summary>
        /// Returns the Java getDuration value as a 64-bit integer. Nothing is cached, so each read
        /// crosses into Java.
        /// </summary>
        public virtual unsafe long Duration
        {
            // Links the getter to Java getDuration, its JNI signature ()J, and the handler that
            // builds its callback. All three strings must agree with the Java class, or the lookup
            // fails at runtime.
            [global::Android.Runtime.Register("getDuration", "()J", "GetGetDurationHandler")]
            get
            {
                unsafe
                {
                    // Method key: the Java name, a dot, then the signature, where ()J means no
                    // parameters and a long result.
                    const string __id = "getDuration.()J";
                    try
                    {
                        // Calls getDuration virtually when this object is exactly
                        // ParticleOverlayOptions, and non-virtually when it is a managed subclass.
                        // That way an override calling base.Duration reaches the Java
                        // implementation instead of looping back through n_GetDuration.
                        var __rm = _members.InstanceMethods.InvokeVirtualInt64Method(__id, this, null);
                        return __rm;
                    }
                    finally
                    {
                    }
                }
            }
        }
#pragma warning restore CA1416

        /// <summary>
        /// Same lazy-delegate scheme as cb_getDuration. The trailing L in _JniMarshal_PP_L marks an
        /// object result, returned as a JNI handle.
        /// </summary>
        static Delegate? cb_getIcon;
        static Delegate GetGetIconHandler()
        {
            if (cb_getIcon is null)
                cb_getIcon = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetIcon);
            return cb_getIcon;
        }

        /// <summary>
        /// Callback for Java getIcon on a managed subclass.
        /// </summary>
        static IntPtr n_GetIcon(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // ToLocalJniHandle gives Java a new local reference to the icon. A null Icon becomes
            // IntPtr.Zero, which Java sees as null.
            return JNIEnv.ToLocalJniHandle(@this.Icon);
        }

#pragma warning disable CA1416
        /// <summary>
        /// Reads the BitmapDescriptor from Java getIcon. The result is null whenever Java returns
        /// null.
        /// </summary>
        public virtual unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor? Icon
        {
            [global::Android.Runtime.Register("getIcon", "()Lcom/amap/api/maps/model/BitmapDescriptor;", "GetGetIconHandler")]
            get
            {
                unsafe
                {
                    // The return type is written as Lcom/…/BitmapDescriptor; in the signature, and
                    // it must match the Java declaration exactly for the method id lookup to
                    // succeed.
                    const string __id = "getIcon.()Lcom/amap/api/maps/model/BitmapDescriptor;";
                    try
                    {
                        var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                        // TransferLocalRef: the wrapper takes over the local reference that the
                        // call returned and frees it. A zero handle produces null rather than an
                        // empty wrapper.
                        return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                    }
                    finally
                    {
                    }
                }
            }
        }
#pragma warning restore CA1416

        /// <summary>
        /// The Z in _JniMarshal_PP_Z marks a boolean result passed back to Java.
        /// </summary>
        static Delegate? cb_isLoop;
        static Delegate GetIsLoopHandler()
        {
            if (cb_isLoop is null)
                cb_isLoop = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_Z)n_IsLoop);
            return cb_isLoop;
        }

        /// <summary>
        /// Callback for Java isLoop on a managed subclass; the bool from the override goes straight
        /// back to Java.
        /// </summary>
        static bool n_IsLoop(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return @this.IsLoop;
        }

#pragma warning disable CA1416
        /// <summary>
        /// Reads the Java isLoop flag. Each read makes a fresh JNI call.
        /// </summary>
        public virtual unsafe bool IsLoop
        {
            [global::Android.Runtime.Register("isLoop", "()Z", "GetIsLoopHandler")]
            get
            {
                unsafe
                {
                    const string __id = "isLoop.()Z";
                    try
                    {
                        // ()Z maps to InvokeVirtualBooleanMethod, and the JNI boolean comes back
                        // as a C# bool.
                        var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
                        return __rm;
                    }
                    finally
                    {
                    }
                }
            }
        }
#pragma warning restore CA1416

        /// <summary>
        /// The field, handler and n_ method are spelled after the Java method isVisibile letter for
        /// letter. The runtime finds the handler by the name in the Register attribute, so renaming
        /// one without the others breaks the callback.
        /// </summary>
        static Delegate? cb_isVisibile;
        static Delegate GetIsVisibileHandler()
        {
            if (cb_isVisibile is null)
                cb_isVisibile = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_Z)n_IsVisibile);
            return cb_isVisibile;
        }

        /// <summary>
        /// Callback for Java isVisibile on a managed subclass.
        /// </summary>
        static bool n_IsVisibile(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return @this.IsVisibile;
        }

#pragma warning disable CA1416
        /// <summary>
        /// Reads Java isVisibile. It is a separate Java method from setVisible further down, so the
        /// __id string must keep the Java spelling exactly.
        /// </summary>
        public virtual unsafe bool IsVisibile
        {
            [global::Android.Runtime.Register("isVisibile", "()Z", "GetIsVisibileHandler")]
            get
            {
                unsafe
                {
                    const string __id = "isVisibile.()Z";
                    try
                    {
                        var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
                        return __rm;
                    }
                    finally
                    {
                    }
                }
            }
        }
#pragma warning restore CA1416

        static Delegate? cb_getMaxParticles;
        static Delegate GetGetMaxParticlesHandler()
        {
            if (cb_getMaxParticles is null)
                cb_getMaxParticles = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetMaxParticles);
            return cb_getMaxParticles;
        }

        /// <summary>
        /// Callback for Java getMaxParticles on a managed subclass.
        /// </summary>
        static int n_GetMaxParticles(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return @this.MaxParticles;
        }

#pragma warning disable CA1416
        /// <summary>
        /// Returns the Java getMaxParticles value as a 32-bit int, the value that SetMaxParticles
        /// passes in.
        /// </summary>
        public virtual unsafe int MaxParticles
        {
            [global::Android.Runtime.Register("getMaxParticles", "()I", "GetGetMaxParticlesHandler")]
            get
            {
                unsafe
                {
                    const string __id = "getMaxParticles.()I";
                    try
                    {
                        var __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
                        return __rm;
                    }
                    finally
                    {
                    }
                }
            }
        }
#pragma warning restore CA1416

        /// <summary>
        /// Caches the callback for getParticleEmissionModule, which returns an object handle.
        /// </summary>
        static Delegate? cb_getParticleEmissionModule;
        static Delegate GetGetParticleEmissionModuleHandler()
        {
            if (cb_getParticleEmissionModule is null)
                cb_getParticleEmissionModule = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetParticleEmissionModule);
            return cb_getParticleEmissionModule;
        }

        /// <summary>
        /// Callback for Java getParticleEmissionModule. A null module from the override reaches
        /// Java as a null handle.
        /// </summary>
        static IntPtr n_GetParticleEmissionModule(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(@this.ParticleEmissionModule);
        }

#pragma warning disable CA1416
        /// <summary>
        /// Declared non-nullable, but a null Java result still gives null here, because the ! at
        /// the return only informs the compiler. Callers that may see an unset module should check
        /// for null.
        /// </summary>
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleEmissionModule ParticleEmissionModule
        {
            [global::Android.Runtime.Register("getParticleEmissionModule", "()Lcom/amap/api/maps/model/particle/ParticleEmissionModule;", "GetGetParticleEmissionModuleHandler")]
            get
            {
                unsafe
                {
                    const string __id = "getParticleEmissionModule.()Lcom/amap/api/maps/model/particle/ParticleEmissionModule;";
                    try
                    {
                        var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                        // The wrapper takes over the returned local reference. Repeated reads each
                        // make a new JNI call and may return different wrapper instances.
                        return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleEmissionModule>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                    }
                    finally
                    {
                    }
                }
            }
        }
#pragma warning restore CA1416

        /// <summary>
        /// Caches the callback for getParticleLifeTime, a long result like the one for Duration.
        /// </summary>
        static Delegate? cb_getParticleLifeTime;
        static Delegate GetGetParticleLifeTimeHandler()
        {
            if (cb_getParticleLifeTime is null)
                cb_getParticleLifeTime = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_J)n_GetParticleLifeTime);
            return cb_getParticleLifeTime;
        }

        /// <summary>
        /// Callback for Java getParticleLifeTime on a managed subclass.
        /// </summary>
        static long n_GetParticleLifeTime(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return @this.ParticleLifeTime;
        }

#pragma warning disable CA1416
        /// <summary>
        /// Returns the Java getParticleLifeTime value as a 64-bit integer, the value that
        /// SetParticleLifeTime passes in.
        /// </summary>
        public virtual unsafe long ParticleLifeTime
        {
            [global::Android.Runtime.Register("getParticleLifeTime", "()J", "GetGetParticleLifeTimeHandler")]
            get
            {
                unsafe
                {
                    const string __id = "getParticleLifeTime.()J";
                    try
                    {
                        // ()J maps to InvokeVirtualInt64Method.
                        var __rm = _members.InstanceMethods.InvokeVirtualInt64Method(__id, this, null);
                        return __rm;
                    }
                    finally
                    {
                    }
                }
            }
        }
#pragma warning restore CA1416

        /// <summary>
        /// Caches the callback for getParticleOverLifeModule.
        /// </summary>
        static Delegate? cb_getParticleOverLifeModule;
        static Delegate GetGetParticleOverLifeModuleHandler()
        {
            if (cb_getParticleOverLifeModule is null)
                cb_getParticleOverLifeModule = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetParticleOverLifeModule);
            return cb_getParticleOverLifeModule;
        }

        /// <summary>
        /// Callback for Java getParticleOverLifeModule. The module goes back to Java as a new local
        /// reference.
        /// </summary>
        static IntPtr n_GetParticleOverLifeModule(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(@this.ParticleOverLifeModule);
        }

#pragma warning disable CA1416
        /// <summary>
        /// Reads the ParticleOverLifeModule from Java. As with the emission module, the ! adds no
        /// runtime check, so null can still come back.
        /// </summary>
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverLifeModule ParticleOverLifeModule
        {
            [global::Android.Runtime.Register("getParticleOverLifeModule", "()Lcom/amap/api/maps/model/particle/ParticleOverLifeModule;", "GetGetParticleOverLifeModuleHandler")]
            get
            {
                unsafe
                {
                    const string __id = "getParticleOverLifeModule.()Lcom/amap/api/maps/model/particle/ParticleOverLifeModule;";
                    try
                    {
                        var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                        return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverLifeModule>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                    }
                    finally
                    {
                    }
                }
            }
        }
#pragma warning restore CA1416

        /// <summary>
        /// Caches the callback for getParticleShapeModule.
        /// </summary>
        static Delegate? cb_getParticleShapeModule;
        static Delegate GetGetParticleShapeModuleHandler()
        {
            if (cb_getParticleShapeModule is null)
                cb_getParticleShapeModule = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetParticleShapeModule);
            return cb_getParticleShapeModule;
        }

        /// <summary>
        /// Callback for Java getParticleShapeModule on a managed subclass.
        /// </summary>
        static IntPtr n_GetParticleShapeModule(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(@this.ParticleShapeModule);
        }

#pragma warning disable CA1416
        /// <summary>
        /// Reads the ParticleShapeModule from Java. The result is wrapped from a local reference,
        /// and null can still come back despite the non-nullable type.
        /// </summary>
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleShapeModule ParticleShapeModule
        {
            [global::Android.Runtime.Register("getParticleShapeModule", "()Lcom/amap/api/maps/model/particle/ParticleShapeModule;", "GetGetParticleShapeModuleHandler")]
            get
            {
                unsafe
                {
                    const string __id = "getParticleShapeModule.()Lcom/amap/api/maps/model/particle/ParticleShapeModule;";
                    try
                    {
                        var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                        return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleShapeModule>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                    }
                    finally
                    {
                    }
                }
            }
        }
#pragma warning restore CA1416

        /// <summary>
        /// Caches the callback for getParticleStartColor.
        /// </summary>
        static Delegate? cb_getParticleStartColor;
        static Delegate GetGetParticleStartColorHandler()
        {
            if (cb_getParticleStartColor is null)
                cb_getParticleStartColor = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetParticleStartColor);
            return cb_getParticleStartColor;
        }

        /// <summary>
        /// Callback for Java getParticleStartColor. The ColorGenerate from the override goes back
        /// as a new local reference.
        /// </summary>
        static IntPtr n_GetParticleStartColor(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(@this.ParticleStartColor);
        }

#pragma warning disable CA1416
        /// <summary>
        /// Reads the ColorGenerate object from Java getParticleStartColor. It is declared
        /// non-nullable with the same unchecked ! as the module getters.
        /// </summary>
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate ParticleStartColor
        {
            [global::Android.Runtime.Register("getParticleStartColor", "()Lcom/amap/api/maps/model/particle/ColorGenerate;", "GetGetParticleStartColorHandler")]
            get
            {
                unsafe
                {
                    const string __id = "getParticleStartColor.()Lcom/amap/api/maps/model/particle/ColorGenerate;";
                    try
                    {
                        var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                        return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                    }
                    finally
                    {
                    }
                }
            }
        }
#pragma warning restore CA1416

        /// <summary>
        /// Caches the callback for getParticleStartSpeed.
        /// </summary>
        static Delegate? cb_getParticleStartSpeed;
        static Delegate GetGetParticleStartSpeedHandler()
        {
            if (cb_getParticleStartSpeed is null)
                cb_getParticleStartSpeed = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetParticleStartSpeed);
            return cb_getParticleStartSpeed;
        }

        /// <summary>
        /// Callback for Java getParticleStartSpeed on a managed subclass.
        /// </summary>
        static IntPtr n_GetParticleStartSpeed(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(@this.ParticleStartSpeed);
        }

#pragma warning disable CA1416
        /// <summary>
        /// Reads the VelocityGenerate object from Java getParticleStartSpeed. Null is not ruled out
        /// at runtime.
        /// </summary>
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate ParticleStartSpeed
        {
            [global::Android.Runtime.Register("getParticleStartSpeed", "()Lcom/amap/api/maps/model/particle/VelocityGenerate;", "GetGetParticleStartSpeedHandler")]
            get
            {
                unsafe
                {
                    const string __id = "getParticleStartSpeed.()Lcom/amap/api/maps/model/particle/VelocityGenerate;";
                    try
                    {
                        var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                        return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                    }
                    finally
                    {
                    }
                }
            }
        }
#pragma warning restore CA1416

        /// <summary>
        /// Caches the callback for getStartParticleW, an int result.
        /// </summary>
        static Delegate? cb_getStartParticleW;
        static Delegate GetGetStartParticleWHandler()
        {
            if (cb_getStartParticleW is null)
                cb_getStartParticleW = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetStartParticleW);
            return cb_getStartParticleW;
        }

        /// <summary>
        /// Callback for Java getStartParticleW on a managed subclass.
        /// </summary>
        static int n_GetStartParticleW(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return @this.StartParticleW;
        }

#pragma warning disable CA1416
        /// <summary>
        /// Returns the Java getStartParticleW value as an int. GetstartParticleH is its method-form
        /// counterpart, and SetStartParticleSize writes both values in one call.
        /// </summary>
        public virtual unsafe int StartParticleW
        {
            [global::Android.Runtime.Register("getStartParticleW", "()I", "GetGetStartParticleWHandler")]
            get
            {
                unsafe
                {
                    const string __id = "getStartParticleW.()I";
                    try
                    {
                        var __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
                        return __rm;
                    }
                    finally
                    {
                    }
                }
            }
        }
#pragma warning restore CA1416

        /// <summary>
        /// The F in _JniMarshal_PP_F marks a float result.
        /// </summary>
        static Delegate? cb_getZIndex;
        static Delegate GetGetZIndexHandler()
        {
            if (cb_getZIndex is null)
                cb_getZIndex = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_F)n_GetZIndex);
            return cb_getZIndex;
        }

        /// <summary>
        /// Callback for Java getZIndex on a managed subclass; the float is returned unchanged.
        /// </summary>
        static float n_GetZIndex(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return @this.ZIndex;
        }

#pragma warning disable CA1416
        /// <summary>
        /// Reads the Java getZIndex value as a 32-bit float. InvokeZIndex is the member that sends
        /// a new value.
        /// </summary>
        public virtual unsafe float ZIndex
        {
            [global::Android.Runtime.Register("getZIndex", "()F", "GetGetZIndexHandler")]
            get
            {
                unsafe
                {
                    const string __id = "getZIndex.()F";
                    try
                    {
                        // The JNI float type is a C# float (Single), hence
                        // InvokeVirtualSingleMethod rather than one of the integer calls.
                        var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod(__id, this, null);
                        return __rm;
                    }
                    finally
                    {
                    }
                }
            }
        }
#pragma warning restore CA1416

        /// <summary>
        /// Caches the callback for describeContents, which a managed subclass may override.
        /// </summary>
        static Delegate? cb_describeContents;
        static Delegate GetDescribeContentsHandler()
        {
            if (cb_describeContents is null)
                cb_describeContents = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_DescribeContents);
            return cb_describeContents;
        }

        /// <summary>
        /// Callback for Java describeContents. It calls the virtual method, so an override's int is
        /// returned to Java.
        /// </summary>
        static int n_DescribeContents(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return @this.DescribeContents();
        }

        /// <summary>
        /// IParcelable member. It returns the int that Java describeContents reports, which the
        /// Parcelable contract treats as a bit mask of special contents.
        /// </summary>
        [global::Android.Runtime.Register("describeContents", "()I", "GetDescribeContentsHandler")]
        public virtual unsafe int DescribeContents()
        {
            unsafe
            {
                const string __id = "describeContents.()I";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Caches the callback for getstartParticleH. The lower-case s is part of the Java name and
        /// appears the same way in every string and identifier here.
        /// </summary>
        static Delegate? cb_getstartParticleH;
        static Delegate GetGetstartParticleHHandler()
        {
            if (cb_getstartParticleH is null)
                cb_getstartParticleH = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetstartParticleH);
            return cb_getstartParticleH;
        }

        /// <summary>
        /// Callback for Java getstartParticleH on a managed subclass.
        /// </summary>
        static int n_GetstartParticleH(IntPtr jnienv, IntPtr native__this)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return @this.GetstartParticleH();
        }

        /// <summary>
        /// Exposed as a method rather than a property, so callers write GetstartParticleH(). It
        /// reads Java getstartParticleH, the counterpart of StartParticleW.
        /// </summary>
        [global::Android.Runtime.Register("getstartParticleH", "()I", "GetGetstartParticleHHandler")]
        public virtual unsafe int GetstartParticleH()
        {
            unsafe
            {
                const string __id = "getstartParticleH.()I";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// _JniMarshal_PPL_L: the environment, this, and one object argument go in, and an object
        /// comes out.
        /// </summary>
        static Delegate? cb_icon_Lcom_amap_api_maps_model_BitmapDescriptor_;
        static Delegate GetInvokeIcon_Lcom_amap_api_maps_model_BitmapDescriptor_Handler()
        {
            if (cb_icon_Lcom_amap_api_maps_model_BitmapDescriptor_ is null)
                cb_icon_Lcom_amap_api_maps_model_BitmapDescriptor_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_L)n_InvokeIcon_Lcom_amap_api_maps_model_BitmapDescriptor_);
            return cb_icon_Lcom_amap_api_maps_model_BitmapDescriptor_;
        }

        /// <summary>
        /// Calls Java icon with a BitmapDescriptor and wraps the ParticleOverlayOptions that Java
        /// returns. This is separate from the Icon property, which reads getIcon.
        /// </summary>
        [global::Android.Runtime.Register("icon", "(Lcom/amap/api/maps/model/BitmapDescriptor;)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;", "GetInvokeIcon_Lcom_amap_api_maps_model_BitmapDescriptor_Handler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? InvokeIcon(global::Com.Amap.Api.Maps.Model.BitmapDescriptor? p0)
        {
            unsafe
            {
                const string __id = "icon.(Lcom/amap/api/maps/model/BitmapDescriptor;)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;";
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    // A null descriptor is sent to Java as a null reference, with no managed-side
                    // check.
                    __args[0] = new JniArgumentValue(p0 is null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                    // The returned options object is wrapped from a local reference; a null Java
                    // result becomes null, which is why the return type is nullable.
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Keeps the descriptor's wrapper alive until Java has finished using its
                    // handle.
                    GC.KeepAlive(p0);
                }
            }
        }

        /// <summary>
        /// Java-to-managed path for icon. It wraps the incoming handle with DoNotTransfer because
        /// Java still owns it, calls the virtual InvokeIcon, and returns the result as a new local
        /// reference.
        /// </summary>
        static IntPtr n_InvokeIcon_Lcom_amap_api_maps_model_BitmapDescriptor_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.Model.BitmapDescriptor? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor>(native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? __ret = @this.InvokeIcon(p0);
            return JNIEnv.ToLocalJniHandle(__ret);
        }

        /// <summary>
        /// _JniMarshal_PPJ_L: one long argument goes in, and an object comes out.
        /// </summary>
        static Delegate? cb_setDuration_J;
        static Delegate GetSetDuration_JHandler()
        {
            if (cb_setDuration_J is null)
                cb_setDuration_J = JNINativeWrapper.CreateDelegate((_JniMarshal_PPJ_L)n_SetDuration_J);
            return cb_setDuration_J;
        }

        /// <summary>
        /// Callback for Java setDuration. The override's returned options object is converted to a
        /// local reference, and null becomes IntPtr.Zero.
        /// </summary>
        static IntPtr n_SetDuration_J(IntPtr jnienv, IntPtr native__this, long p0)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(@this.SetDuration(p0));
        }

        /// <summary>
        /// Sends a duration to Java setDuration and wraps what it returns. Example:
        /// SetDuration(5000) puts 5000 into the single J slot, so new
        /// ParticleOverlayOptions().SetDuration(5000)?.SetLoop(true) chains through the returned
        /// object. The ?. is needed because the result is nullable.
        /// </summary>
        [global::Android.Runtime.Register("setDuration", "(J)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;", "GetSetDuration_JHandler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? SetDuration(long p0)
        {
            unsafe
            {
                const string __id = "setDuration.(J)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;";
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    // The long constructor of JniArgumentValue fills the slot as a 64-bit value,
                    // matching the J in the signature.
                    __args[0] = new JniArgumentValue(p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The Z in _JniMarshal_PPZ_L marks a boolean argument.
        /// </summary>
        static Delegate? cb_setLoop_Z;
        static Delegate GetSetLoop_ZHandler()
        {
            if (cb_setLoop_Z is null)
                cb_setLoop_Z = JNINativeWrapper.CreateDelegate((_JniMarshal_PPZ_L)n_SetLoop_Z);
            return cb_setLoop_Z;
        }

        /// <summary>
        /// Callback for Java setLoop; the boolean arrives already converted to a C# bool.
        /// </summary>
        static IntPtr n_SetLoop_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(@this.SetLoop(p0));
        }

        /// <summary>
        /// Sends the flag to Java setLoop and returns the wrapped result; the IsLoop property reads
        /// the flag back.
        /// </summary>
        [global::Android.Runtime.Register("setLoop", "(Z)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;", "GetSetLoop_ZHandler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? SetLoop(bool p0)
        {
            unsafe
            {
                const string __id = "setLoop.(Z)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;";
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// _JniMarshal_PPI_L: one int argument goes in, and an object comes out.
        /// </summary>
        static Delegate? cb_setMaxParticles_I;
        static Delegate GetSetMaxParticles_IHandler()
        {
            if (cb_setMaxParticles_I is null)
                cb_setMaxParticles_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_L)n_SetMaxParticles_I);
            return cb_setMaxParticles_I;
        }

        /// <summary>
        /// Callback for Java setMaxParticles on a managed subclass.
        /// </summary>
        static IntPtr n_SetMaxParticles_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(@this.SetMaxParticles(p0));
        }

        [global::Android.Runtime.Register("setMaxParticles", "(I)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;", "GetSetMaxParticles_IHandler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? SetMaxParticles(int p0)
        {
            unsafe
            {
                const string __id = "setMaxParticles.(I)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;";
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Caches the callback for setParticleEmissionModule, which takes one object argument.
        /// </summary>
        static Delegate? cb_setParticleEmissionModule_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_;
        static Delegate GetSetParticleEmissionModule_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_Handler()
        {
            if (cb_setParticleEmissionModule_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_ is null)
                cb_setParticleEmissionModule_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_L)n_SetParticleEmissionModule_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_);
            return cb_setParticleEmissionModule_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_;
        }

        /// <summary>
        /// Callback for Java setParticleEmissionModule. The argument handle is wrapped with
        /// DoNotTransfer because Java owns it, and a null handle gives a null module.
        /// </summary>
        static IntPtr n_SetParticleEmissionModule_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.Model.Particle.ParticleEmissionModule? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleEmissionModule>(native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? __ret = @this.SetParticleEmissionModule(p0);
            return JNIEnv.ToLocalJniHandle(__ret);
        }

        /// <summary>
        /// Sends an emission module to Java and wraps the returned options object.
        /// </summary>
        [global::Android.Runtime.Register("setParticleEmissionModule", "(Lcom/amap/api/maps/model/particle/ParticleEmissionModule;)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;", "GetSetParticleEmissionModule_Lcom_amap_api_maps_model_particle_ParticleEmissionModule_Handler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? SetParticleEmissionModule(global::Com.Amap.Api.Maps.Model.Particle.ParticleEmissionModule? p0)
        {
            unsafe
            {
                const string __id = "setParticleEmissionModule.(Lcom/amap/api/maps/model/particle/ParticleEmissionModule;)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;";
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    // A null module maps to IntPtr.Zero, so Java receives null. Otherwise the
                    // module's handle is passed without transferring ownership.
                    __args[0] = new JniArgumentValue(p0 is null ? IntPtr.Zero : p0.Handle);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Holds the module wrapper alive across the call, so its handle stays valid
                    // while Java reads it.
                    GC.KeepAlive(p0);
                }
            }
        }

        /// <summary>
        /// Caches the callback for setParticleLifeTime, a long argument like the one for
        /// setDuration.
        /// </summary>
        static Delegate? cb_setParticleLifeTime_J;
        static Delegate GetSetParticleLifeTime_JHandler()
        {
            if (cb_setParticleLifeTime_J is null)
                cb_setParticleLifeTime_J = JNINativeWrapper.CreateDelegate((_JniMarshal_PPJ_L)n_SetParticleLifeTime_J);
            return cb_setParticleLifeTime_J;
        }

        /// <summary>
        /// Callback for Java setParticleLifeTime on a managed subclass.
        /// </summary>
        static IntPtr n_SetParticleLifeTime_J(IntPtr jnienv, IntPtr native__this, long p0)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(@this.SetParticleLifeTime(p0));
        }

        /// <summary>
        /// Sends a lifetime value to Java setParticleLifeTime as a J argument; ParticleLifeTime
        /// reads it back.
        /// </summary>
        [global::Android.Runtime.Register("setParticleLifeTime", "(J)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;", "GetSetParticleLifeTime_JHandler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? SetParticleLifeTime(long p0)
        {
            unsafe
            {
                const string __id = "setParticleLifeTime.(J)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;";
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Caches the callback for setParticleOverLifeModule.
        /// </summary>
        static Delegate? cb_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_;
        static Delegate GetSetParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_Handler()
        {
            if (cb_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_ is null)
                cb_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_L)n_SetParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_);
            return cb_setParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_;
        }

        /// <summary>
        /// Callback for Java setParticleOverLifeModule, with the argument wrapped without taking
        /// ownership.
        /// </summary>
        static IntPtr n_SetParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.Model.Particle.ParticleOverLifeModule? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverLifeModule>(native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? __ret = @this.SetParticleOverLifeModule(p0);
            return JNIEnv.ToLocalJniHandle(__ret);
        }

        /// <summary>
        /// Sends an over-life module to Java, with null passed as a null reference, and wraps the
        /// returned options object.
        /// </summary>
        [global::Android.Runtime.Register("setParticleOverLifeModule", "(Lcom/amap/api/maps/model/particle/ParticleOverLifeModule;)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;", "GetSetParticleOverLifeModule_Lcom_amap_api_maps_model_particle_ParticleOverLifeModule_Handler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? SetParticleOverLifeModule(global::Com.Amap.Api.Maps.Model.Particle.ParticleOverLifeModule? p0)
        {
            unsafe
            {
                const string __id = "setParticleOverLifeModule.(Lcom/amap/api/maps/model/particle/ParticleOverLifeModule;)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;";
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(p0 is null ? IntPtr.Zero : p0.Handle);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    GC.KeepAlive(p0);
                }
            }
        }

        /// <summary>
        /// Caches the callback for setParticleShapeModule.
        /// </summary>
        static Delegate? cb_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_;
        static Delegate GetSetParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_Handler()
        {
            if (cb_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_ is null)
                cb_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_L)n_SetParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_);
            return cb_setParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_;
        }

        /// <summary>
        /// Callback for Java setParticleShapeModule on a managed subclass.
        /// </summary>
        static IntPtr n_SetParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.Model.Particle.ParticleShapeModule? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleShapeModule>(native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? __ret = @this.SetParticleShapeModule(p0);
            return JNIEnv.ToLocalJniHandle(__ret);
        }

        /// <summary>
        /// Sends a shape module to Java and wraps the result. The finally block keeps the argument
        /// alive until the call returns.
        /// </summary>
        [global::Android.Runtime.Register("setParticleShapeModule", "(Lcom/amap/api/maps/model/particle/ParticleShapeModule;)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;", "GetSetParticleShapeModule_Lcom_amap_api_maps_model_particle_ParticleShapeModule_Handler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? SetParticleShapeModule(global::Com.Amap.Api.Maps.Model.Particle.ParticleShapeModule? p0)
        {
            unsafe
            {
                const string __id = "setParticleShapeModule.(Lcom/amap/api/maps/model/particle/ParticleShapeModule;)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;";
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(p0 is null ? IntPtr.Zero : p0.Handle);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    GC.KeepAlive(p0);
                }
            }
        }

        /// <summary>
        /// Caches the callback for setParticleStartColor.
        /// </summary>
        static Delegate? cb_setParticleStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_;
        static Delegate GetSetParticleStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_Handler()
        {
            if (cb_setParticleStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_ is null)
                cb_setParticleStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_L)n_SetParticleStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_);
            return cb_setParticleStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_;
        }

        /// <summary>
        /// Callback for Java setParticleStartColor, with the ColorGenerate argument wrapped without
        /// taking ownership.
        /// </summary>
        static IntPtr n_SetParticleStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate>(native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? __ret = @this.SetParticleStartColor(p0);
            return JNIEnv.ToLocalJniHandle(__ret);
        }

        /// <summary>
        /// Sends a ColorGenerate to Java setParticleStartColor; null reaches Java as null.
        /// </summary>
        [global::Android.Runtime.Register("setParticleStartColor", "(Lcom/amap/api/maps/model/particle/ColorGenerate;)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;", "GetSetParticleStartColor_Lcom_amap_api_maps_model_particle_ColorGenerate_Handler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? SetParticleStartColor(global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate? p0)
        {
            unsafe
            {
                const string __id = "setParticleStartColor.(Lcom/amap/api/maps/model/particle/ColorGenerate;)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;";
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(p0 is null ? IntPtr.Zero : p0.Handle);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    GC.KeepAlive(p0);
                }
            }
        }

        /// <summary>
        /// Caches the callback for setParticleStartSpeed.
        /// </summary>
        static Delegate? cb_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_;
        static Delegate GetSetParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_Handler()
        {
            if (cb_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_ is null)
                cb_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_L)n_SetParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_);
            return cb_setParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_;
        }

        /// <summary>
        /// Callback for Java setParticleStartSpeed on a managed subclass.
        /// </summary>
        static IntPtr n_SetParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate>(native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? __ret = @this.SetParticleStartSpeed(p0);
            return JNIEnv.ToLocalJniHandle(__ret);
        }

        /// <summary>
        /// Sends a VelocityGenerate to Java setParticleStartSpeed and wraps the returned options
        /// object.
        /// </summary>
        [global::Android.Runtime.Register("setParticleStartSpeed", "(Lcom/amap/api/maps/model/particle/VelocityGenerate;)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;", "GetSetParticleStartSpeed_Lcom_amap_api_maps_model_particle_VelocityGenerate_Handler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? SetParticleStartSpeed(global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate? p0)
        {
            unsafe
            {
                const string __id = "setParticleStartSpeed.(Lcom/amap/api/maps/model/particle/VelocityGenerate;)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;";
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(p0 is null ? IntPtr.Zero : p0.Handle);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    GC.KeepAlive(p0);
                }
            }
        }

        /// <summary>
        /// _JniMarshal_PPII_L: two int arguments go in, and an object comes out.
        /// </summary>
        static Delegate? cb_setStartParticleSize_II;
        static Delegate GetSetStartParticleSize_IIHandler()
        {
            if (cb_setStartParticleSize_II is null)
                cb_setStartParticleSize_II = JNINativeWrapper.CreateDelegate((_JniMarshal_PPII_L)n_SetStartParticleSize_II);
            return cb_setStartParticleSize_II;
        }

        /// <summary>
        /// Callback for Java setStartParticleSize. It forwards both ints in the same order to the
        /// virtual method.
        /// </summary>
        static IntPtr n_SetStartParticleSize_II(IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(@this.SetStartParticleSize(p0, p1));
        }

        /// <summary>
        /// Sends two ints to Java setStartParticleSize. The values read back through StartParticleW
        /// and GetstartParticleH are whatever Java stores.
        /// </summary>
        [global::Android.Runtime.Register("setStartParticleSize", "(II)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;", "GetSetStartParticleSize_IIHandler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? SetStartParticleSize(int p0, int p1)
        {
            unsafe
            {
                const string __id = "setStartParticleSize.(II)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;";
                try
                {
                    // Two slots, filled in Java parameter order. For example,
                    // SetStartParticleSize(10, 20) puts 10 in slot 0 and 20 in slot 1, so swapping
                    // these lines would swap the values Java receives.
                    var __args = stackalloc JniArgumentValue[2];
                    __args[0] = new JniArgumentValue(p0);
                    __args[1] = new JniArgumentValue(p1);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Caches the callback for setVisible, a boolean argument.
        /// </summary>
        static Delegate? cb_setVisible_Z;
        static Delegate GetSetVisible_ZHandler()
        {
            if (cb_setVisible_Z is null)
                cb_setVisible_Z = JNINativeWrapper.CreateDelegate((_JniMarshal_PPZ_L)n_SetVisible_Z);
            return cb_setVisible_Z;
        }

        /// <summary>
        /// Callback for Java setVisible on a managed subclass.
        /// </summary>
        static IntPtr n_SetVisible_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(@this.SetVisible(p0));
        }

        /// <summary>
        /// Sends the flag to Java setVisible. Reading it back goes through IsVisibile, a different
        /// Java method name.
        /// </summary>
        [global::Android.Runtime.Register("setVisible", "(Z)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;", "GetSetVisible_ZHandler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? SetVisible(bool p0)
        {
            unsafe
            {
                const string __id = "setVisible.(Z)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;";
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// _JniMarshal_PPLI_V: one object and one int go in, and nothing comes out.
        /// </summary>
        static Delegate? cb_writeToParcel_Landroid_os_Parcel_I;
        static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler()
        {
            if (cb_writeToParcel_Landroid_os_Parcel_I is null)
                cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLI_V)n_WriteToParcel_Landroid_os_Parcel_I);
            return cb_writeToParcel_Landroid_os_Parcel_I;
        }

        /// <summary>
        /// Callback for Java writeToParcel. Java owns the Parcel handle, so it is wrapped with
        /// DoNotTransfer.
        /// </summary>
        static void n_WriteToParcel_Landroid_os_Parcel_I(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.OS.Parcel? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel>(native_p0, JniHandleOwnership.DoNotTransfer);
            // The raw int flags become ParcelableWriteFlags by a plain cast, so bit values the
            // enum does not name still pass through unchanged.
            var p1 = (global::Android.OS.ParcelableWriteFlags)native_p1;
            @this.WriteToParcel(p0, p1);
        }

        /// <summary>
        /// IParcelable member that asks the Java object to write itself into the Parcel. The flags
        /// are sent as a plain int.
        /// </summary>
        [global::Android.Runtime.Register("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
        public virtual unsafe void WriteToParcel(global::Android.OS.Parcel? p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
        {
            unsafe
            {
                const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
                try
                {
                    var __args = stackalloc JniArgumentValue[2];
                    __args[0] = new JniArgumentValue(p0 is null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    // The enum is sent as its int value. For example,
                    // ParcelableWriteFlags.ReturnValue goes as 1, and
                    // n_WriteToParcel_Landroid_os_Parcel_I casts 1 back to the same enum value.
                    __args[1] = new JniArgumentValue((int)p1);
                    // The Java method returns nothing, so there is no result to wrap.
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Keeps the Parcel wrapper alive until Java has finished writing into it.
                    GC.KeepAlive(p0);
                }
            }
        }

        /// <summary>
        /// The F in _JniMarshal_PPF_L marks a float argument.
        /// </summary>
        static Delegate? cb_zIndex_F;
        static Delegate GetInvokeZIndex_FHandler()
        {
            if (cb_zIndex_F is null)
                cb_zIndex_F = JNINativeWrapper.CreateDelegate((_JniMarshal_PPF_L)n_InvokeZIndex_F);
            return cb_zIndex_F;
        }

        /// <summary>
        /// Callback for Java zIndex on a managed subclass; the float arrives unchanged.
        /// </summary>
        static IntPtr n_InvokeZIndex_F(IntPtr jnienv, IntPtr native__this, float p0)
        {
            Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions @this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(@this.InvokeZIndex(p0));
        }

        /// <summary>
        /// Sends a value to Java zIndex and wraps the returned options object. The ZIndex property
        /// reads the value back through getZIndex.
        /// </summary>
        [global::Android.Runtime.Register("zIndex", "(F)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;", "GetInvokeZIndex_FHandler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions? InvokeZIndex(float p0)
        {
            unsafe
            {
                const string __id = "zIndex.(F)Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;";
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    // The float constructor of JniArgumentValue matches the F in the signature.
                    __args[0] = new JniArgumentValue(p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }
    }
}

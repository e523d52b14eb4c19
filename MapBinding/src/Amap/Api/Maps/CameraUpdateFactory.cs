/*
 * Exposes the Java camera-update factory class to C# by forwarding each static call through JNI
 * and wrapping the Java result as a managed CameraUpdate. All members share one static
 * JniPeerMembers table bound to the Java class. That table supplies the class handle and resolves
 * each Java method from a "name.(descriptor)" key. Each factory method follows the same path: it
 * packs its arguments into a stack array of JniArgumentValue in parameter order, invokes the
 * static Java method, and then takes ownership of the returned local reference. Object arguments
 * are sent as raw handles and kept alive until the call returns, while primitive arguments are
 * copied by value.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Amap.Api.Maps
{
    /// <summary>
    /// Java 类：com.amap.api.maps.CameraUpdateFactory
    /// 用于生成“摄像机位置更新”的工厂类，通过它来生成 CameraUpdate      
    /// 对象。该对象可以定义摄像机如何更新地图状态。      
    /// 
    ///使用AMap.animateCamera(CameraUpdate)或 (AMap.moveCamera(CameraUpdate)
    ///使用地图摄像机移动当前视图。
    /// </summary>
    [Register("com/amap/api/maps/CameraUpdateFactory", DoNotGenerateAcw = true)]
    public sealed class CameraUpdateFactory : Java.Lang.Object
    {

        /// <summary>
        /// Single shared table for this binding, created once when the type is first used. It holds
        /// the JNI class for the Java class name given here and resolves the static and instance
        /// methods used below, so that name must match the Java class exactly or no member can be
        /// resolved.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/amap/api/maps/CameraUpdateFactory", typeof(CameraUpdateFactory));

        /// <summary>
        /// Raw handle of the Java class, read from the shared peer type; ThresholdClass below
        /// returns the very same handle.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returns the shared table, so base-class code works against the same Java class that the
        /// static factory methods use.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Gives the base Java.Lang.Object the Java class handle this binding stands for; it pairs
        /// with ThresholdType, which gives the managed side.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Managed type registered with the shared table, which is CameraUpdateFactory itself, as
        /// passed through typeof in the field initializer.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an already existing Java object; transfer says whether the new peer takes over the
        /// given JNI reference or leaves it with the caller.
        /// </summary>
        internal CameraUpdateFactory(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/constructor[@name='CameraUpdateFactory' and count(parameter)=0]"
        [Register(".ctor", "()V", "")]
        public unsafe CameraUpdateFactory() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns early when a handle is already present, so no second Java object is built
            // for a peer that already has one.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // Creation runs in three steps that must stay in this order: StartCreateInstance
                // creates the Java side for the "()V" constructor and returns a local reference,
                // SetHandle binds that reference to this peer, and FinishCreateInstance completes
                // construction against the now-bound peer.
                JniObjectReference __result = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                // TransferLocalRef makes this peer take ownership of the local reference returned
                // above, so the reference is not released separately here.
                SetHandle(__result.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='changeBearing' and count(parameter)=1 and parameter[1][@type='float']]"
        [Register("changeBearing", "(F)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate ChangeBearing(float p0)
        {
            // Builds a one-slot argument array. The float is copied into slot 0, matching the
            // single F in the "(F)" descriptor, and since no managed object is passed nothing
            // needs to be kept alive.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                // The key joins the Java method name and its JNI descriptor. Both must match the
                // Java method exactly, because the descriptor alone fixes the parameter and return
                // types used for the call.
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("changeBearing.(F)Lcom/amap/api/maps/CameraUpdate;", __args);
                // Takes ownership of the returned local reference and wraps it as a managed
                // CameraUpdate; a zero handle comes back as null.
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='changeBearingGeoCenter' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='com.renlera.amap.mapcore.IPoint']]"
        [Register("changeBearingGeoCenter", "(FLcom/renlera/amap/mapcore/IPoint;)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate ChangeBearingGeoCenter(float p0, global::Com.Renlera.Amap.Mapcore.IPoint p1)
        {
            // Uses two slots in descriptor order, with the float at 0 and the point object at 1. A
            // null p1 is sent as IntPtr.Zero, which Java receives as null.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0);
                // p1 is typed as an interface, so it is cast to Java.Lang.Object to read its
                // handle. An implementation that is not a Java.Lang.Object makes this cast throw
                // InvalidCastException before any Java call is made.
                __args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("changeBearingGeoCenter.(FLcom/renlera/amap/mapcore/IPoint;)Lcom/amap/api/maps/CameraUpdate;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps p1's managed wrapper reachable until the Java call has returned. Its Java
                // reference therefore cannot be released by a finalizer while Java is still using
                // the raw handle passed in slot 1.
                GC.KeepAlive(p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='changeLatLng' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLng']]"
        [Register("changeLatLng", "(Lcom/amap/api/maps/model/LatLng;)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate ChangeLatLng(global::Com.Amap.Api.Maps.Model.LatLng p0)
        {
            // Same pattern with one object argument: the LatLng handle goes in slot 0, or
            // IntPtr.Zero when p0 is null.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : p0.Handle);
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("changeLatLng.(Lcom/amap/api/maps/model/LatLng;)Lcom/amap/api/maps/CameraUpdate;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps p0 reachable for the whole call, for the same reason as in
                // ChangeBearingGeoCenter.
                GC.KeepAlive(p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='changeTilt' and count(parameter)=1 and parameter[1][@type='float']]"
        [Register("changeTilt", "(F)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate ChangeTilt(float p0)
        {
            // Same shape as ChangeBearing; only the Java method key on the call line differs.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("changeTilt.(F)Lcom/amap/api/maps/CameraUpdate;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='newCameraPosition' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.CameraPosition']]"
        [Register("newCameraPosition", "(Lcom/amap/api/maps/model/CameraPosition;)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate NewCameraPosition(global::Com.Amap.Api.Maps.Model.CameraPosition p0)
        {
            // Puts the CameraPosition handle in slot 0 and sends a null p0 as IntPtr.Zero; p0 is
            // kept alive in finally until the call ends.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : p0.Handle);
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("newCameraPosition.(Lcom/amap/api/maps/model/CameraPosition;)Lcom/amap/api/maps/CameraUpdate;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='newLatLng' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLng']]"
        [Register("newLatLng", "(Lcom/amap/api/maps/model/LatLng;)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate NewLatLng(global::Com.Amap.Api.Maps.Model.LatLng p0)
        {
            // Same argument layout as ChangeLatLng, but it resolves a different Java method,
            // newLatLng. The two are separate Java methods even though their descriptors are
            // identical.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : p0.Handle);
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("newLatLng.(Lcom/amap/api/maps/model/LatLng;)Lcom/amap/api/maps/CameraUpdate;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='newLatLngBounds' and count(parameter)=2 and parameter[1][@type='com.amap.api.maps.model.LatLngBounds'] and parameter[2][@type='int']]"
        [Register("newLatLngBounds", "(Lcom/amap/api/maps/model/LatLngBounds;I)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate NewLatLngBounds(global::Com.Amap.Api.Maps.Model.LatLngBounds p0, int p1)
        {
            // Two-argument overload of newLatLngBounds: slot 0 holds the bounds handle and slot 1
            // holds the int, matching "(L...LatLngBounds;I)". Only p0 is kept alive in finally,
            // because the int is copied by value into the array.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1);
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("newLatLngBounds.(Lcom/amap/api/maps/model/LatLngBounds;I)Lcom/amap/api/maps/CameraUpdate;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='newLatLngBounds' and count(parameter)=4 and parameter[1][@type='com.amap.api.maps.model.LatLngBounds'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
        [Register("newLatLngBounds", "(Lcom/amap/api/maps/model/LatLngBounds;III)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate NewLatLngBounds(global::Com.Amap.Api.Maps.Model.LatLngBounds p0, int p1, int p2, int p3)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                __args[3] = new JniArgumentValue(p3);
                // Both C# overloads share the Java name newLatLngBounds, and the descriptor suffix
                // "III" rather than "I" selects the Java overload. Changing the parameter list
                // here therefore means changing the descriptor too.
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("newLatLngBounds.(Lcom/amap/api/maps/model/LatLngBounds;III)Lcom/amap/api/maps/CameraUpdate;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='newLatLngBoundsRect' and count(parameter)=5 and parameter[1][@type='com.amap.api.maps.model.LatLngBounds'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
        [Register("newLatLngBoundsRect", "(Lcom/amap/api/maps/model/LatLngBounds;IIII)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate NewLatLngBoundsRect(global::Com.Amap.Api.Maps.Model.LatLngBounds p0, int p1, int p2, int p3, int p4)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[5];
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                __args[3] = new JniArgumentValue(p3);
                __args[4] = new JniArgumentValue(p4);
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("newLatLngBoundsRect.(Lcom/amap/api/maps/model/LatLngBounds;IIII)Lcom/amap/api/maps/CameraUpdate;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='newLatLngZoom' and count(parameter)=2 and parameter[1][@type='com.amap.api.maps.model.LatLng'] and parameter[2][@type='float']]"
        [Register("newLatLngZoom", "(Lcom/amap/api/maps/model/LatLng;F)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate NewLatLngZoom(global::Com.Amap.Api.Maps.Model.LatLng p0, float p1)
        {
            // Puts the LatLng handle in slot 0 and the float in slot 1, matching "(L...LatLng;F)".
            // Only p0 is an object, so it is the only argument that needs keeping alive.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1);
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("newLatLngZoom.(Lcom/amap/api/maps/model/LatLng;F)Lcom/amap/api/maps/CameraUpdate;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='scrollBy' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
        [Register("scrollBy", "(FF)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate ScrollBy(float p0, float p1)
        {
            try
            {
                // Both floats are copied by value into slots 0 and 1 in parameter order, so
                // ScrollBy(5f, -3f) sends 5 and then -3 to the Java "(FF)" method. Swapping the
                // two slots would swap the two Java arguments.
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("scrollBy.(FF)Lcom/amap/api/maps/CameraUpdate;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='zoomBy' and count(parameter)=1 and parameter[1][@type='float']]"
        [Register("zoomBy", "(F)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate ZoomBy(float p0)
        {
            // Single-float overload of zoomBy. The Java overload is chosen by the "(F)"
            // descriptor, not by C# overload resolution.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("zoomBy.(F)Lcom/amap/api/maps/CameraUpdate;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='zoomBy' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='android.graphics.Point']]"
        [Register("zoomBy", "(FLandroid/graphics/Point;)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate ZoomBy(float p0, global::Android.Graphics.Point p1)
        {
            try
            {
                // Puts the float in slot 0 and the Point handle in slot 1, or IntPtr.Zero when p1
                // is null. p1 is kept alive in finally for the whole call.
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                // Same Java name as the overload above; the descriptor
                // "(FLandroid/graphics/Point;)" selects this overload instead.
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("zoomBy.(FLandroid/graphics/Point;)Lcom/amap/api/maps/CameraUpdate;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='zoomIn' and count(parameter)=0]"
        [Register("zoomIn", "()Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate ZoomIn()
        {
            try
            {
                // With no parameters, null is passed in place of an argument array, matching the
                // empty "()" descriptor.
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("zoomIn.()Lcom/amap/api/maps/CameraUpdate;", null);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='zoomOut' and count(parameter)=0]"
        [Register("zoomOut", "()Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate ZoomOut()
        {
            try
            {
                // Same as ZoomIn, but resolved through the zoomOut key.
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("zoomOut.()Lcom/amap/api/maps/CameraUpdate;", null);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps']/class[@name='CameraUpdateFactory']/method[@name='zoomTo' and count(parameter)=1 and parameter[1][@type='float']]"
        [Register("zoomTo", "(F)Lcom/amap/api/maps/CameraUpdate;", "")]
        public static unsafe global::Com.Amap.Api.Maps.CameraUpdate ZoomTo(float p0)
        {
            // Copies one float into slot 0 for the "(F)" zoomTo method; only one zoomTo binding
            // appears in this class, unlike zoomBy.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("zoomTo.(F)Lcom/amap/api/maps/CameraUpdate;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.CameraUpdate>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

    }
}

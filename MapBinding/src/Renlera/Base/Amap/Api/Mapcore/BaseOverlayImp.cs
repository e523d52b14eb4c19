/*
 * Exposes a Java map-overlay base class to .NET as an abstract peer, so a C# subclass can
 * implement its getters, setters and actions and Java callers reach those overrides.
 * Java-to-managed calls enter through static n_ callbacks: the runtime finds each by the handler
 * name in a member's Register attribute, the delegate is built on first request and cached in a
 * cb_ field, and the callback resolves the managed instance from the JNI handle, converts
 * arguments and forwards the call. Calls the other way, made by the two non-abstract getters and
 * the constructor, go through the shared _members table of Java class and method lookups.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Api.Mapcore {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']"
	[Register ("com/renlera/base/amap/api/mapcore/BaseOverlayImp", DoNotGenerateAcw=true)]
	public abstract class BaseOverlayImp : global::Java.Lang.Object, global::Com.Renlera.Base.Amap.Api.Mapcore.IInfoWindowCalculate {

		/// <summary>
		/// Abstract, so each subclass supplies the identifier; Java calls to getId reach it through
		/// n_GetId, which copies the result into a new Java string.
		/// </summary>
		public abstract unsafe string Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get;
		}

		/// <summary>
		/// Unlike most members here this getter has a body: by default it asks the Java object
		/// through JNI, and a subclass may override it, in which case Java callers of isDraggable
		/// receive the override through n_IsDraggable.
		/// </summary>
		public virtual unsafe bool IsDraggable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='isDraggable' and count(parameter)=0]"
			[Register ("isDraggable", "()Z", "GetIsDraggableHandler")]
			get {
				// The key joins the Java method name with its JNI signature, "()Z" meaning no
				// parameters and a boolean result; _members uses it to look up and cache the Java
				// method.
				const string __id = "isDraggable.()Z";
				try {
					// Invoked as a virtual Java call with a null argument pointer because the
					// method takes no parameters.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Same pattern as IsDraggable: the default body calls the Java isInfoWindowAutoOverturn
		/// method, and an override is what Java callers see through n_IsInfoWindowAutoOverturn.
		/// </summary>
		public virtual unsafe bool IsInfoWindowAutoOverturn {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='isInfoWindowAutoOverturn' and count(parameter)=0]"
			[Register ("isInfoWindowAutoOverturn", "()Z", "GetIsInfoWindowAutoOverturnHandler")]
			get {
				// Method name plus the "()Z" signature, used as the lookup key for this Java
				// method.
				const string __id = "isInfoWindowAutoOverturn.()Z";
				try {
					// No arguments, so null is passed in place of an argument array and the
					// boolean comes back unchanged.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Abstract slot for an arbitrary Java object attached to the overlay; both accessors are
		/// registered, so Java's getObject and setObject both reach the subclass.
		/// </summary>
		public abstract unsafe global::Java.Lang.Object? Object {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getObject' and count(parameter)=0]"
			[Register ("getObject", "()Ljava/lang/Object;", "GetGetObjectHandler")]
			get;
			// Java calls to setObject arrive in n_SetObject_Ljava_lang_Object_, which wraps the
			// incoming handle before assigning it here.
			[Register ("setObject", "(Ljava/lang/Object;)V", "GetSetObject_Ljava_lang_Object_Handler")]
			set;
		}

		/// <summary>
		/// Geographic position as a LatLng and may be null; Java reads and writes route through
		/// n_GetPosition and n_SetPosition_Lcom_amap_api_maps_model_LatLng_.
		/// </summary>
		public abstract unsafe global::Com.Amap.Api.Maps.Model.LatLng? Position {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getPosition' and count(parameter)=0]"
			[Register ("getPosition", "()Lcom/amap/api/maps/model/LatLng;", "GetGetPositionHandler")]
			get;
			// The JNI signature shows the setter takes one LatLng object and returns void.
			[Register ("setPosition", "(Lcom/amap/api/maps/model/LatLng;)V", "GetSetPosition_Lcom_amap_api_maps_model_LatLng_Handler")]
			set;
		}

		/// <summary>
		/// Rotation as a Java float, "F" in both signatures, so the value crosses JNI without
		/// conversion in either direction.
		/// </summary>
		public abstract unsafe float RotateAngle {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getRotateAngle' and count(parameter)=0]"
			[Register ("getRotateAngle", "()F", "GetGetRotateAngleHandler")]
			get;
			// Reached from Java through n_SetRotateAngle_F, which hands the float straight to this
			// setter.
			[Register ("setRotateAngle", "(F)V", "GetSetRotateAngle_FHandler")]
			set;
		}

		/// <summary>
		/// Secondary text string; Java reads get a fresh Java string built by n_GetSnippet, and
		/// Java writes are converted to a .NET string before the setter runs.
		/// </summary>
		public abstract unsafe string? Snippet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getSnippet' and count(parameter)=0]"
			[Register ("getSnippet", "()Ljava/lang/String;", "GetGetSnippetHandler")]
			get;
			[Register ("setSnippet", "(Ljava/lang/String;)V", "GetSetSnippet_Ljava_lang_String_Handler")]
			set;
		}

		/// <summary>
		/// Handled across JNI exactly like Snippet: copied into a new Java string on get and
		/// converted from a Java string on set.
		/// </summary>
		public abstract unsafe string? Title {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getTitle' and count(parameter)=0]"
			[Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler")]
			get;
			[Register ("setTitle", "(Ljava/lang/String;)V", "GetSetTitle_Ljava_lang_String_Handler")]
			set;
		}

		/// <summary>
		/// Visibility flag; "Z" is the JNI code for boolean, so the value crosses JNI as a plain
		/// bool.
		/// </summary>
		public abstract unsafe bool Visible {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='isVisible' and count(parameter)=0]"
			[Register ("isVisible", "()Z", "GetIsVisibleHandler")]
			get;
			// Java setVisible calls land in n_SetVisible_Z, which passes the bool through
			// unchanged.
			[Register ("setVisible", "(Z)V", "GetSetVisible_ZHandler")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler")]
		public abstract unsafe void Destroy ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='remove' and count(parameter)=0]"
		[Register ("remove", "()Z", "GetRemoveHandler")]
		public abstract unsafe bool Remove ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='setAnimation' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.animation.Animation']]"
		[Register ("setAnimation", "(Lcom/amap/api/maps/model/animation/Animation;)V", "GetSetAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler")]
		public abstract unsafe void SetAnimation (global::Com.Amap.Api.Maps.Model.Animation.Animation? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='setGeoPoint' and count(parameter)=1 and parameter[1][@type='com.renlera.amap.mapcore.IPoint']]"
		[Register ("setGeoPoint", "(Lcom/renlera/amap/mapcore/IPoint;)V", "GetSetGeoPoint_Lcom_renlera_amap_mapcore_IPoint_Handler")]
		public abstract unsafe void SetGeoPoint (global::Com.Renlera.Amap.Mapcore.IPoint? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='checkInBounds' and count(parameter)=0]"
		[Register ("checkInBounds", "()Z", "GetCheckInBoundsHandler")]
		public abstract unsafe bool CheckInBounds ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='setInfoWindowOffset' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setInfoWindowOffset", "(II)V", "GetSetInfoWindowOffset_IIHandler")]
		public abstract unsafe void SetInfoWindowOffset (int p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='setInfoWindowShown' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setInfoWindowShown", "(Z)V", "GetSetInfoWindowShown_ZHandler")]
		public abstract unsafe void SetInfoWindowShown (bool p0);

		/// <summary>
		/// This and the following read-only members are abstract getters with no setter registered;
		/// Anchor returns a point object that n_GetAnchor hands back to Java as a local reference.
		/// </summary>
		public abstract unsafe global::Com.Renlera.Amap.Mapcore.IPoint Anchor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getAnchor' and count(parameter)=0]"
			[Register ("getAnchor", "()Lcom/renlera/amap/mapcore/IPoint;", "GetGetAnchorHandler")]
			get;
		}

		/// <summary>
		/// Returned to Java by n_GetBitmapDescriptor as a local JNI reference to the descriptor's
		/// Java object.
		/// </summary>
		public abstract unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor BitmapDescriptor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getBitmapDescriptor' and count(parameter)=0]"
			[Register ("getBitmapDescriptor", "()Lcom/amap/api/maps/model/BitmapDescriptor;", "GetGetBitmapDescriptorHandler")]
			get;
		}

		/// <summary>
		/// An FPoint, a different type from the LatLng of Position and the IPoint of
		/// ScreenPosition; each of the three has its own Java getter and callback.
		/// </summary>
		public abstract unsafe global::Com.Renlera.Base.Amap.Mapcore.FPoint GeoPosition {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getGeoPosition' and count(parameter)=0]"
			[Register ("getGeoPosition", "()Lcom/renlera/base/amap/mapcore/FPoint;", "GetGetGeoPositionHandler")]
			get;
		}

		/// <summary>
		/// Integer height returned to Java unchanged by n_GetHeight; Width follows the same path.
		/// </summary>
		public abstract unsafe int Height {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getHeight' and count(parameter)=0]"
			[Register ("getHeight", "()I", "GetGetHeightHandler")]
			get;
		}

		/// <summary>
		/// InfoWindowOffsetX and InfoWindowOffsetY are separate getters, while SetInfoWindowOffset
		/// takes both ints in one call; how the pair maps onto these getters is up to the subclass.
		/// </summary>
		public abstract unsafe int InfoWindowOffsetX {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getInfoWindowOffsetX' and count(parameter)=0]"
			[Register ("getInfoWindowOffsetX", "()I", "GetGetInfoWindowOffsetXHandler")]
			get;
		}

		public abstract unsafe int InfoWindowOffsetY {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getInfoWindowOffsetY' and count(parameter)=0]"
			[Register ("getInfoWindowOffsetY", "()I", "GetGetInfoWindowOffsetYHandler")]
			get;
		}

		/// <summary>
		/// Boolean query with no parameters; n_IsContains returns whatever the subclass computes.
		/// </summary>
		public abstract unsafe bool IsContains {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='isContains' and count(parameter)=0]"
			[Register ("isContains", "()Z", "GetIsContainsHandler")]
			get;
		}

		/// <summary>
		/// The name must match the Java method isDestory given in the Register attribute, since JNI
		/// finds methods by exact name and signature.
		/// </summary>
		public abstract unsafe bool IsDestory {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='isDestory' and count(parameter)=0]"
			[Register ("isDestory", "()Z", "GetIsDestoryHandler")]
			get;
		}

		/// <summary>
		/// Boolean getter answered entirely by the subclass and passed back by
		/// n_IsInfoWindowEnable.
		/// </summary>
		public abstract unsafe bool IsInfoWindowEnable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='isInfoWindowEnable' and count(parameter)=0]"
			[Register ("isInfoWindowEnable", "()Z", "GetIsInfoWindowEnableHandler")]
			get;
		}

		/// <summary>
		/// Boolean getter answered by the subclass and passed back by n_IsViewMode.
		/// </summary>
		public abstract unsafe bool IsViewMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='isViewMode' and count(parameter)=0]"
			[Register ("isViewMode", "()Z", "GetIsViewModeHandler")]
			get;
		}

		/// <summary>
		/// RealInfoWindowOffsetX and RealInfoWindowOffsetY are distinct from the InfoWindowOffset
		/// getters, each registered against its own Java method.
		/// </summary>
		public abstract unsafe int RealInfoWindowOffsetX {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getRealInfoWindowOffsetX' and count(parameter)=0]"
			[Register ("getRealInfoWindowOffsetX", "()I", "GetGetRealInfoWindowOffsetXHandler")]
			get;
		}

		public abstract unsafe int RealInfoWindowOffsetY {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getRealInfoWindowOffsetY' and count(parameter)=0]"
			[Register ("getRealInfoWindowOffsetY", "()I", "GetGetRealInfoWindowOffsetYHandler")]
			get;
		}

		/// <summary>
		/// A second LatLng getter, separate from Position and with no setter registered.
		/// </summary>
		public abstract unsafe global::Com.Amap.Api.Maps.Model.LatLng RealPosition {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getRealPosition' and count(parameter)=0]"
			[Register ("getRealPosition", "()Lcom/amap/api/maps/model/LatLng;", "GetGetRealPositionHandler")]
			get;
		}

		/// <summary>
		/// Returns an Android Rect; n_GetRect passes it to Java as a local reference.
		/// </summary>
		public abstract unsafe global::Android.Graphics.Rect Rect {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getRect' and count(parameter)=0]"
			[Register ("getRect", "()Landroid/graphics/Rect;", "GetGetRectHandler")]
			get;
		}

		/// <summary>
		/// Screen-side point as an IPoint, returned to Java through n_GetScreenPosition.
		/// </summary>
		public abstract unsafe global::Com.Renlera.Amap.Mapcore.IPoint ScreenPosition {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getScreenPosition' and count(parameter)=0]"
			[Register ("getScreenPosition", "()Lcom/renlera/amap/mapcore/IPoint;", "GetGetScreenPositionHandler")]
			get;
		}

		/// <summary>
		/// Integer width returned to Java unchanged by n_GetWidth.
		/// </summary>
		public abstract unsafe int Width {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/method[@name='getWidth' and count(parameter)=0]"
			[Register ("getWidth", "()I", "GetGetWidthHandler")]
			get;
		}

		/// <summary>
		/// Raw handle of the Java class reference held by _members; the new modifier hides an
		/// inherited member of the same name so this class's Java class is used here.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Overriding this points the base Java.Lang.Object machinery at this class's member table,
		/// so its JNI lookups target this Java class rather than a base one.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:'T' generic argument does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' in 'member'. The generic parameter 'T' of 'Android.Runtime.XAPeerMembers<TInstance, TStaticInstance>' does not have matching annotations. The source value must declare at least the same requirements as those declared on the target location it is assigned to.", Justification="This typemap is not used when trimming or using CoreCLR.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType both come from _members and mark this binding's Java
		/// class and managed type for the base class's dispatch logic.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// The same class handle that class_ref exposes.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:'T' generic argument does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' in 'member'. The generic parameter 'T' of 'Android.Runtime.XAPeerMembers<TInstance, TStaticInstance>' does not have matching annotations. The source value must declare at least the same requirements as those declared on the target location it is assigned to.", Justification="This typemap is not used when trimming or using CoreCLR.")]
		protected override global::System.Type ThresholdType {
			// The managed type registered with _members, which is BaseOverlayImp itself.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base class whether it takes over the
		/// JNI reference or leaves it with the caller.
		/// </summary>
		protected BaseOverlayImp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renlera.base.amap.api.mapcore']/class[@name='BaseOverlayImp']/constructor[@name='BaseOverlayImp' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BaseOverlayImp () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this peer is already bound to a Java object, so no second
			// Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			// The finally block has no cleanup because no argument references are allocated for
			// the "()V" constructor.
			try {
				JniObjectReference o;
				// Passing the runtime type rather than typeof(BaseOverlayImp) lets a concrete
				// subclass get an instance of its own Java class; the result is a JNI local
				// reference.
				o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// TransferLocalRef hands that local reference to this peer, which takes ownership;
				// the handle is set before FinishCreateInstance so the object is already tied to
				// this peer when the constructor runs.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor; it must use the same "()V" signature
				// passed to StartCreateInstance.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for getId; stays null until the runtime first asks for the handler.
		/// </summary>
		static Delegate? cb_getId;
#pragma warning disable 0169
		/// <summary>
		/// The runtime calls this by the name given in Id's Register attribute when it registers
		/// native methods for a subclass; _JniMarshal_PP_L mirrors the JNI shape, two pointers in
		/// (environment and this) and an object reference out.
		/// </summary>
		static Delegate GetGetIdHandler ()
		{
			// Builds the wrapper on first request; later requests return the cached delegate.
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetId);
			return cb_getId;
		}

		/// <summary>
		/// Entry point Java reaches when it calls getId on an object backed by a managed subclass.
		/// </summary>
		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			// Finds or creates the managed peer for the Java this handle; DoNotTransfer because
			// the reference belongs to the JNI caller and must not be released here.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed string is copied into a new Java string whose handle becomes the return
			// value.
			return JNIEnv.NewString (__this.Id);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for isDraggable, filled on the first call to GetIsDraggableHandler.
		/// </summary>
		static Delegate? cb_isDraggable;
#pragma warning disable 0169
		/// <summary>
		/// The _JniMarshal_PP_Z shape takes the environment and this pointers and returns a
		/// boolean, matching "()Z".
		/// </summary>
		static Delegate GetIsDraggableHandler ()
		{
			if (cb_isDraggable == null)
				cb_isDraggable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDraggable);
			return cb_isDraggable;
		}

		/// <summary>
		/// Lets Java see a subclass override of IsDraggable; without one, the default getter calls
		/// the Java method itself.
		/// </summary>
		static bool n_IsDraggable (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed bool is returned directly as the JNI boolean result.
			return __this.IsDraggable;
		}
#pragma warning restore 0169

		static Delegate? cb_isInfoWindowAutoOverturn;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as GetIsDraggableHandler, for isInfoWindowAutoOverturn.
		/// </summary>
		static Delegate GetIsInfoWindowAutoOverturnHandler ()
		{
			if (cb_isInfoWindowAutoOverturn == null)
				cb_isInfoWindowAutoOverturn = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsInfoWindowAutoOverturn);
			return cb_isInfoWindowAutoOverturn;
		}

		/// <summary>
		/// Forwards Java's isInfoWindowAutoOverturn to the managed getter, which may be a subclass
		/// override.
		/// </summary>
		static bool n_IsInfoWindowAutoOverturn (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsInfoWindowAutoOverturn;
		}
#pragma warning restore 0169

		static Delegate? cb_getObject;
#pragma warning disable 0169
		/// <summary>
		/// Handler for getObject; an object-returning shape, so PP_L like getId.
		/// </summary>
		static Delegate GetGetObjectHandler ()
		{
			if (cb_getObject == null)
				cb_getObject = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetObject);
			return cb_getObject;
		}

		/// <summary>
		/// Returns the attached object to Java.
		/// </summary>
		static IntPtr n_GetObject (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives Java a local reference to the returned object's Java side.
			return JNIEnv.ToLocalJniHandle (__this.Object);
		}
#pragma warning restore 0169

		static Delegate? cb_setObject_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPL_V takes environment, this and one object reference and returns nothing,
		/// matching "(Ljava/lang/Object;)V".
		/// </summary>
		static Delegate GetSetObject_Ljava_lang_Object_Handler ()
		{
			if (cb_setObject_Ljava_lang_Object_ == null)
				cb_setObject_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetObject_Ljava_lang_Object_);
			return cb_setObject_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java-side setObject lands here with the new value as a raw handle.
		/// </summary>
		static void n_SetObject_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming handle as a Java.Lang.Object without taking ownership; a null
			// Java argument comes through as null and the ! only suppresses the nullable warning.
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Assigns through the abstract setter so the subclass decides how the object is
			// stored.
			__this.Object = p0;
		}
#pragma warning restore 0169

		static Delegate? cb_getPosition;
#pragma warning disable 0169
		/// <summary>
		/// Handler for getPosition, built once and cached in cb_getPosition.
		/// </summary>
		static Delegate GetGetPositionHandler ()
		{
			if (cb_getPosition == null)
				cb_getPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPosition);
			return cb_getPosition;
		}

		/// <summary>
		/// Returns the subclass's Position to Java.
		/// </summary>
		static IntPtr n_GetPosition (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A local reference to the LatLng's Java object is what Java receives.
			return JNIEnv.ToLocalJniHandle (__this.Position);
		}
#pragma warning restore 0169

		static Delegate? cb_setPosition_Lcom_amap_api_maps_model_LatLng_;
#pragma warning disable 0169
		/// <summary>
		/// Same PPL_V shape as setObject, since setPosition takes one object and returns void.
		/// </summary>
		static Delegate GetSetPosition_Lcom_amap_api_maps_model_LatLng_Handler ()
		{
			if (cb_setPosition_Lcom_amap_api_maps_model_LatLng_ == null)
				cb_setPosition_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPosition_Lcom_amap_api_maps_model_LatLng_);
			return cb_setPosition_Lcom_amap_api_maps_model_LatLng_;
		}

		/// <summary>
		/// Java setPosition lands here with the LatLng as a raw handle.
		/// </summary>
		static void n_SetPosition_Lcom_amap_api_maps_model_LatLng_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the handle as a LatLng peer without taking over the caller's reference.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Position = p0;
		}
#pragma warning restore 0169

		static Delegate? cb_getRotateAngle;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PP_F returns a float, matching "()F".
		/// </summary>
		static Delegate GetGetRotateAngleHandler ()
		{
			if (cb_getRotateAngle == null)
				cb_getRotateAngle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetRotateAngle);
			return cb_getRotateAngle;
		}

		/// <summary>
		/// Returns the rotation value to Java with no conversion.
		/// </summary>
		static float n_GetRotateAngle (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.RotateAngle;
		}
#pragma warning restore 0169

		static Delegate? cb_setRotateAngle_F;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPF_V takes one float and returns nothing, matching "(F)V".
		/// </summary>
		static Delegate GetSetRotateAngle_FHandler ()
		{
			if (cb_setRotateAngle_F == null)
				cb_setRotateAngle_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetRotateAngle_F);
			return cb_setRotateAngle_F;
		}

		/// <summary>
		/// The float argument arrives as a plain value, so no wrapping or ownership handling is
		/// needed.
		/// </summary>
		static void n_SetRotateAngle_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RotateAngle = p0;
		}
#pragma warning restore 0169

		static Delegate? cb_getSnippet;
#pragma warning disable 0169
		static Delegate GetGetSnippetHandler ()
		{
			if (cb_getSnippet == null)
				cb_getSnippet = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSnippet);
			return cb_getSnippet;
		}

		/// <summary>
		/// Returns the snippet to Java as a new Java string.
		/// </summary>
		static IntPtr n_GetSnippet (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same string copy as n_GetId, applied to Snippet.
			return JNIEnv.NewString (__this.Snippet);
		}
#pragma warning restore 0169

		static Delegate? cb_setSnippet_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetSnippet_Ljava_lang_String_Handler ()
		{
			if (cb_setSnippet_Ljava_lang_String_ == null)
				cb_setSnippet_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSnippet_Ljava_lang_String_);
			return cb_setSnippet_Ljava_lang_String_;
		}

		/// <summary>
		/// Java setSnippet lands here with a Java string handle.
		/// </summary>
		static void n_SetSnippet_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString converts the Java string into a .NET string, leaving the Java reference
			// with the caller.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Snippet = p0;
		}
#pragma warning restore 0169

		static Delegate? cb_getTitle;
#pragma warning disable 0169
		static Delegate GetGetTitleHandler ()
		{
			if (cb_getTitle == null)
				cb_getTitle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTitle);
			return cb_getTitle;
		}

		/// <summary>
		/// Returns the title to Java as a new Java string, as n_GetSnippet does for Snippet.
		/// </summary>
		static IntPtr n_GetTitle (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Title);
		}
#pragma warning restore 0169

		static Delegate? cb_setTitle_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTitle_Ljava_lang_String_Handler ()
		{
			if (cb_setTitle_Ljava_lang_String_ == null)
				cb_setTitle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTitle_Ljava_lang_String_);
			return cb_setTitle_Ljava_lang_String_;
		}

		/// <summary>
		/// Java setTitle lands here; the string is converted exactly as in
		/// n_SetSnippet_Ljava_lang_String_.
		/// </summary>
		static void n_SetTitle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Title = p0;
		}
#pragma warning restore 0169

		static Delegate? cb_isVisible;
#pragma warning disable 0169
		static Delegate GetIsVisibleHandler ()
		{
			if (cb_isVisible == null)
				cb_isVisible = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsVisible);
			return cb_isVisible;
		}

		/// <summary>
		/// Returns the subclass's Visible value to Java's isVisible.
		/// </summary>
		static bool n_IsVisible (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Visible;
		}
#pragma warning restore 0169

		static Delegate? cb_setVisible_Z;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPZ_V takes one boolean and returns nothing, matching "(Z)V".
		/// </summary>
		static Delegate GetSetVisible_ZHandler ()
		{
			if (cb_setVisible_Z == null)
				cb_setVisible_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetVisible_Z);
			return cb_setVisible_Z;
		}

		/// <summary>
		/// The bool argument is passed straight to the setter.
		/// </summary>
		static void n_SetVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Visible = p0;
		}
#pragma warning restore 0169

		static Delegate? cb_destroy;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PP_V: no arguments beyond environment and this, and no result, matching
		/// "()V".
		/// </summary>
		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Destroy);
			return cb_destroy;
		}

		/// <summary>
		/// Java destroy calls run the subclass's Destroy.
		/// </summary>
		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Destroy ();
		}
#pragma warning restore 0169

		static Delegate? cb_remove;
#pragma warning disable 0169
		static Delegate GetRemoveHandler ()
		{
			if (cb_remove == null)
				cb_remove = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Remove);
			return cb_remove;
		}

		/// <summary>
		/// Java remove calls run the subclass's Remove.
		/// </summary>
		static bool n_Remove (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The boolean result of Remove goes straight back to Java.
			return __this.Remove ();
		}
#pragma warning restore 0169

		static Delegate? cb_setAnimation_Lcom_amap_api_maps_model_animation_Animation_;
#pragma warning disable 0169
		static Delegate GetSetAnimation_Lcom_amap_api_maps_model_animation_Animation_Handler ()
		{
			if (cb_setAnimation_Lcom_amap_api_maps_model_animation_Animation_ == null)
				cb_setAnimation_Lcom_amap_api_maps_model_animation_Animation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAnimation_Lcom_amap_api_maps_model_animation_Animation_);
			return cb_setAnimation_Lcom_amap_api_maps_model_animation_Animation_;
		}

		/// <summary>
		/// Java setAnimation lands here with an Animation handle.
		/// </summary>
		static void n_SetAnimation_Lcom_amap_api_maps_model_animation_Animation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// No ! here, so a null Java argument reaches SetAnimation as null, which its nullable
			// parameter allows.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Animation.Animation> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAnimation (p0);
		}
#pragma warning restore 0169

		static Delegate? cb_setGeoPoint_Lcom_renlera_amap_mapcore_IPoint_;
#pragma warning disable 0169
		static Delegate GetSetGeoPoint_Lcom_renlera_amap_mapcore_IPoint_Handler ()
		{
			if (cb_setGeoPoint_Lcom_renlera_amap_mapcore_IPoint_ == null)
				cb_setGeoPoint_Lcom_renlera_amap_mapcore_IPoint_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetGeoPoint_Lcom_renlera_amap_mapcore_IPoint_);
			return cb_setGeoPoint_Lcom_renlera_amap_mapcore_IPoint_;
		}

		/// <summary>
		/// Java setGeoPoint lands here with a point handle.
		/// </summary>
		static void n_SetGeoPoint_Lcom_renlera_amap_mapcore_IPoint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetObject for the interface type yields a managed view of the Java point; a null
			// handle stays null.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.IPoint> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetGeoPoint (p0);
		}
#pragma warning restore 0169

		static Delegate? cb_checkInBounds;
#pragma warning disable 0169
		static Delegate GetCheckInBoundsHandler ()
		{
			if (cb_checkInBounds == null)
				cb_checkInBounds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CheckInBounds);
			return cb_checkInBounds;
		}

		/// <summary>
		/// Java checkInBounds calls run the subclass's CheckInBounds and return its boolean.
		/// </summary>
		static bool n_CheckInBounds (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CheckInBounds ();
		}
#pragma warning restore 0169

		static Delegate? cb_setInfoWindowOffset_II;
#pragma warning disable 0169
		static Delegate GetSetInfoWindowOffset_IIHandler ()
		{
			// _JniMarshal_PPII_V takes two ints and returns nothing, matching "(II)V".
			if (cb_setInfoWindowOffset_II == null)
				cb_setInfoWindowOffset_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_SetInfoWindowOffset_II);
			return cb_setInfoWindowOffset_II;
		}

		/// <summary>
		/// Both ints arrive as plain values and keep their order, p0 then p1, when passed to
		/// SetInfoWindowOffset.
		/// </summary>
		static void n_SetInfoWindowOffset_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetInfoWindowOffset (p0, p1);
		}
#pragma warning restore 0169

		static Delegate? cb_setInfoWindowShown_Z;
#pragma warning disable 0169
		static Delegate GetSetInfoWindowShown_ZHandler ()
		{
			if (cb_setInfoWindowShown_Z == null)
				cb_setInfoWindowShown_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetInfoWindowShown_Z);
			return cb_setInfoWindowShown_Z;
		}

		/// <summary>
		/// Java setInfoWindowShown lands here; the bool passes straight through.
		/// </summary>
		static void n_SetInfoWindowShown_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetInfoWindowShown (p0);
		}
#pragma warning restore 0169

		static Delegate? cb_getAnchor;
#pragma warning disable 0169
		static Delegate GetGetAnchorHandler ()
		{
			if (cb_getAnchor == null)
				cb_getAnchor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAnchor);
			return cb_getAnchor;
		}

		/// <summary>
		/// Returns the subclass's Anchor to Java.
		/// </summary>
		static IntPtr n_GetAnchor (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java receives a local reference to the anchor's Java object.
			return JNIEnv.ToLocalJniHandle (__this.Anchor);
		}
#pragma warning restore 0169

		static Delegate? cb_getBitmapDescriptor;
#pragma warning disable 0169
		static Delegate GetGetBitmapDescriptorHandler ()
		{
			if (cb_getBitmapDescriptor == null)
				cb_getBitmapDescriptor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBitmapDescriptor);
			return cb_getBitmapDescriptor;
		}

		/// <summary>
		/// Returns the subclass's BitmapDescriptor to Java as a local reference.
		/// </summary>
		static IntPtr n_GetBitmapDescriptor (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.BitmapDescriptor);
		}
#pragma warning restore 0169

		static Delegate? cb_getGeoPosition;
#pragma warning disable 0169
		static Delegate GetGetGeoPositionHandler ()
		{
			if (cb_getGeoPosition == null)
				cb_getGeoPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetGeoPosition);
			return cb_getGeoPosition;
		}

		/// <summary>
		/// Returns the subclass's GeoPosition to Java as a local reference.
		/// </summary>
		static IntPtr n_GetGeoPosition (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GeoPosition);
		}
#pragma warning restore 0169

		static Delegate? cb_getHeight;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PP_I returns an int, matching "()I".
		/// </summary>
		static Delegate GetGetHeightHandler ()
		{
			if (cb_getHeight == null)
				cb_getHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHeight);
			return cb_getHeight;
		}

		/// <summary>
		/// Returns Height to Java as a plain int.
		/// </summary>
		static int n_GetHeight (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Height;
		}
#pragma warning restore 0169

		static Delegate? cb_getInfoWindowOffsetX;
#pragma warning disable 0169
		static Delegate GetGetInfoWindowOffsetXHandler ()
		{
			if (cb_getInfoWindowOffsetX == null)
				cb_getInfoWindowOffsetX = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetInfoWindowOffsetX);
			return cb_getInfoWindowOffsetX;
		}

		/// <summary>
		/// Returns InfoWindowOffsetX to Java as a plain int.
		/// </summary>
		static int n_GetInfoWindowOffsetX (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.InfoWindowOffsetX;
		}
#pragma warning restore 0169

		static Delegate? cb_getInfoWindowOffsetY;
#pragma warning disable 0169
		static Delegate GetGetInfoWindowOffsetYHandler ()
		{
			if (cb_getInfoWindowOffsetY == null)
				cb_getInfoWindowOffsetY = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetInfoWindowOffsetY);
			return cb_getInfoWindowOffsetY;
		}

		/// <summary>
		/// Returns InfoWindowOffsetY to Java as a plain int.
		/// </summary>
		static int n_GetInfoWindowOffsetY (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.InfoWindowOffsetY;
		}
#pragma warning restore 0169

		static Delegate? cb_isContains;
#pragma warning disable 0169
		static Delegate GetIsContainsHandler ()
		{
			if (cb_isContains == null)
				cb_isContains = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsContains);
			return cb_isContains;
		}

		/// <summary>
		/// Returns the subclass's IsContains result to Java.
		/// </summary>
		static bool n_IsContains (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsContains;
		}
#pragma warning restore 0169

		static Delegate? cb_isDestory;
#pragma warning disable 0169
		static Delegate GetIsDestoryHandler ()
		{
			if (cb_isDestory == null)
				cb_isDestory = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDestory);
			return cb_isDestory;
		}

		/// <summary>
		/// Returns the subclass's IsDestory result to Java.
		/// </summary>
		static bool n_IsDestory (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsDestory;
		}
#pragma warning restore 0169

		static Delegate? cb_isInfoWindowEnable;
#pragma warning disable 0169
		static Delegate GetIsInfoWindowEnableHandler ()
		{
			if (cb_isInfoWindowEnable == null)
				cb_isInfoWindowEnable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsInfoWindowEnable);
			return cb_isInfoWindowEnable;
		}

		/// <summary>
		/// Returns the subclass's IsInfoWindowEnable result to Java.
		/// </summary>
		static bool n_IsInfoWindowEnable (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsInfoWindowEnable;
		}
#pragma warning restore 0169

		static Delegate? cb_isViewMode;
#pragma warning disable 0169
		static Delegate GetIsViewModeHandler ()
		{
			if (cb_isViewMode == null)
				cb_isViewMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsViewMode);
			return cb_isViewMode;
		}

		/// <summary>
		/// Returns the subclass's IsViewMode result to Java.
		/// </summary>
		static bool n_IsViewMode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsViewMode;
		}
#pragma warning restore 0169

		static Delegate? cb_getRealInfoWindowOffsetX;
#pragma warning disable 0169
		static Delegate GetGetRealInfoWindowOffsetXHandler ()
		{
			if (cb_getRealInfoWindowOffsetX == null)
				cb_getRealInfoWindowOffsetX = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetRealInfoWindowOffsetX);
			return cb_getRealInfoWindowOffsetX;
		}

		/// <summary>
		/// Returns RealInfoWindowOffsetX to Java as a plain int.
		/// </summary>
		static int n_GetRealInfoWindowOffsetX (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.RealInfoWindowOffsetX;
		}
#pragma warning restore 0169

		static Delegate? cb_getRealInfoWindowOffsetY;
#pragma warning disable 0169
		static Delegate GetGetRealInfoWindowOffsetYHandler ()
		{
			if (cb_getRealInfoWindowOffsetY == null)
				cb_getRealInfoWindowOffsetY = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetRealInfoWindowOffsetY);
			return cb_getRealInfoWindowOffsetY;
		}

		/// <summary>
		/// Returns RealInfoWindowOffsetY to Java as a plain int.
		/// </summary>
		static int n_GetRealInfoWindowOffsetY (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.RealInfoWindowOffsetY;
		}
#pragma warning restore 0169

		static Delegate? cb_getRealPosition;
#pragma warning disable 0169
		static Delegate GetGetRealPositionHandler ()
		{
			if (cb_getRealPosition == null)
				cb_getRealPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRealPosition);
			return cb_getRealPosition;
		}

		/// <summary>
		/// Returns the subclass's RealPosition to Java as a local reference.
		/// </summary>
		static IntPtr n_GetRealPosition (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RealPosition);
		}
#pragma warning restore 0169

		static Delegate? cb_getRect;
#pragma warning disable 0169
		static Delegate GetGetRectHandler ()
		{
			if (cb_getRect == null)
				cb_getRect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRect);
			return cb_getRect;
		}

		/// <summary>
		/// Returns the subclass's Rect to Java as a local reference.
		/// </summary>
		static IntPtr n_GetRect (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Rect);
		}
#pragma warning restore 0169

		static Delegate? cb_getScreenPosition;
#pragma warning disable 0169
		static Delegate GetGetScreenPositionHandler ()
		{
			if (cb_getScreenPosition == null)
				cb_getScreenPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetScreenPosition);
			return cb_getScreenPosition;
		}

		/// <summary>
		/// Returns the subclass's ScreenPosition to Java as a local reference.
		/// </summary>
		static IntPtr n_GetScreenPosition (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ScreenPosition);
		}
#pragma warning restore 0169

		static Delegate? cb_getWidth;
#pragma warning disable 0169
		static Delegate GetGetWidthHandler ()
		{
			if (cb_getWidth == null)
				cb_getWidth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetWidth);
			return cb_getWidth;
		}

		/// <summary>
		/// Returns Width to Java as a plain int.
		/// </summary>
		static int n_GetWidth (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Api.Mapcore.BaseOverlayImp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Width;
		}
#pragma warning restore 0169

		/// <summary>
		/// Member table shared by every instance, keyed by the Java class name and this managed
		/// type; it is created once with the type and backs class_ref, the threshold properties,
		/// the constructor and the non-abstract getters.
		/// </summary>
		private static new readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/amap/api/mapcore/BaseOverlayImp", typeof (BaseOverlayImp));
	}
}

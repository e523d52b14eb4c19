using Android.Runtime;
using Java.Interop;
using System;


namespace Com.Renlera.AE.Gmap.Gloverlay
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']"
	[global::Android.Runtime.Register ("com/renlera/ae/gmap/gloverlay/GLRouteProperty", DoNotGenerateAcw=true)]
	public class GLRouteProperty : global::Java.Lang.Object {



		/// <summary>
		/// Raw JNI class handle for this Java class, taken from the shared _members table. The new
		/// modifier hides the base member of the same name, so code in this assembly gets this
		/// class rather than java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base this type's member table, so lookups the base performs
		/// resolve against this Java class instead of java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's JNI class to the base class. Together with ThresholdType it lets
		/// the runtime tell an instance of exactly this type from one of a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass: the .NET type registered in _members, which is
		/// always GLRouteProperty, even when the instance belongs to a subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object reference. The transfer argument says whether this peer
		/// takes over the passed reference, as with TransferLocalRef, or leaves it with the caller,
		/// as with DoNotTransfer. The runtime uses this constructor when a Java object of this
		/// class reaches managed code and has no peer yet.
		/// </summary>
		protected GLRouteProperty (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='euRouteTexture']"
		[Register ("euRouteTexture")]
		public global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture EuRouteTexture {
			get {
				// GetObjectValue returns a new local reference to the enum object currently in the
				// field. TransferLocalRef hands that reference to GetObject, which wraps it in an
				// EAMapRouteTexture peer and releases the local reference. If the Java field is
				// null, the handle is zero and the property returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (_members.InstanceFields.GetObjectValue ("euRouteTexture.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Converts the managed peer into a fresh local reference. A null value gives a
				// zero handle, which stores Java null in the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The field signature must match the Java declaration exactly, including the $
					// that names the nested enum class. If it does not match, the field lookup
					// fails at runtime and throws.
					_members.InstanceFields.SetValue ("euRouteTexture.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;", this, new JniObjectReference (native_value));
				} finally {
					// The local reference is deleted in finally, so it is freed whether or not the
					// store throws. The Java field holds its own reference to the enum object, so
					// the stored value stays valid.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='isCanCovered']"
		[Register ("isCanCovered")]
		public bool IsCanCovered {
			get {
				// The id joins the Java field name to its JNI type code, here Z for boolean. The
				// getter and setter use the same string, so both halves must match the Java field
				// or both accessors fail.
				const string __id = "isCanCovered.Z";

				// Reads the live Java field every time, so a change made by Java code shows up on
				// the next read.
				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "isCanCovered.Z";

				try {
					// Writes straight into the Java object with no managed copy kept. An
					// assignment here is visible at once to Java code that reads the field.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='isLineExtract']"
		[Register ("isLineExtract")]
		public bool IsLineExtract {
			get {
				// Follows the IsCanCovered pattern: a boolean Java field addressed by its name and
				// the Z type code.
				const string __id = "isLineExtract.Z";

				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "isLineExtract.Z";

				try {
					// A Java boolean maps to System.Boolean, so true and false pass through with
					// no conversion.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='isUseCap']"
		[Register ("isUseCap")]
		public bool IsUseCap {
			get {
				// Another boolean field addressed with the Z code. Reading and writing it cost one
				// JNI call each.
				const string __id = "isUseCap.Z";

				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "isUseCap.Z";

				try {
					// The value goes straight into the Java field. Nothing on this side checks it
					// against the other flags.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='isUseColor']"
		[Register ("isUseColor")]
		public bool IsUseColor {
			get {
				// Boolean field read live from the Java object. Its id string must stay identical
				// in the getter and the setter.
				const string __id = "isUseColor.Z";

				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "isUseColor.Z";

				try {
					// Setting the flag only changes the Java field. Whatever Java code reads it
					// decides what effect it has.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mBgColor']"
		[Register ("mBgColor")]
		public int MBgColor {
			get {
				const string __id = "mBgColor.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "mBgColor.I";

				try {
					// Any int is accepted, negative values included, and written unchanged into
					// the Java field.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mBgResId']"
		[Register ("mBgResId")]
		public int MBgResId {
			get {
				const string __id = "mBgResId.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "mBgResId.I";

				try {
					// No validation happens on the managed side; the int assigned is the int Java
					// sees.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mBorderLineWidth']"
		[Register ("mBorderLineWidth")]
		public int MBorderLineWidth {
			get {
				// Int field read through GetInt32Value. Zero and negative values come back exactly
				// as stored.
				const string __id = "mBorderLineWidth.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "mBorderLineWidth.I";

				try {
					// Zero or negative widths are not rejected here; the assigned int goes
					// straight to the Java field.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mCapX1']"
		[Register ("mCapX1")]
		public float MCapX1 {
			get {
				// F is the JNI code for a Java float, passed as System.Single. NaN and infinities
				// cross unchanged.
				const string __id = "mCapX1.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mCapX1.F";

				try {
					// Writes the float into the Java field with no clamping. For example,
					// assigning 1.5f reads back as 1.5f.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mCapX2']"
		[Register ("mCapX2")]
		public float MCapX2 {
			get {
				// Float field in the same shape as MCapX1. Only the field name in the id differs.
				const string __id = "mCapX2.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mCapX2.F";

				try {
					// Stored as is; nothing here ties it to MCapX1.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mCapY1']"
		[Register ("mCapY1")]
		public float MCapY1 {
			get {
				// Float field read with GetSingleValue on every access.
				const string __id = "mCapY1.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mCapY1.F";

				try {
					// Writes the Java float field directly; there is no range check on this side.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mCapY2']"
		[Register ("mCapY2")]
		public float MCapY2 {
			get {
				// Float field; its id uses the F code like the other float fields.
				const string __id = "mCapY2.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mCapY2.F";

				try {
					// The assigned value reaches Java unchanged.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mFilledColor']"
		[Register ("mFilledColor")]
		public int MFilledColor {
			get {
				const string __id = "mFilledColor.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "mFilledColor.I";

				try {
					// The int is written unchanged. Any meaning of its bits is left to the Java
					// code that reads it.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mFilledResId']"
		[Register ("mFilledResId")]
		public int MFilledResId {
			get {
				// Int field read live from the Java object.
				const string __id = "mFilledResId.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "mFilledResId.I";

				try {
					// Stores the int as given; nothing checks it against other fields.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mGLStart']"
		[Register ("mGLStart")]
		public float MGLStart {
			get {
				// Float field addressed by name and F, read fresh on each access.
				const string __id = "mGLStart.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mGLStart.F";

				try {
					// Writes the float directly into the Java object.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mLineWidth']"
		[Register ("mLineWidth")]
		public int MLineWidth {
			get {
				const string __id = "mLineWidth.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "mLineWidth.I";

				try {
					// No check relates this value to MBorderLineWidth; each field is written on
					// its own.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mShowArrow']"
		[Register ("mShowArrow")]
		public bool MShowArrow {
			get {
				// Boolean field with the Z code. Unlike most other boolean properties, it keeps
				// the m prefix from the Java field name.
				const string __id = "mShowArrow.Z";

				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mShowArrow.Z";

				try {
					// Writes the Java boolean directly, and Java code sees it at once.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mSimple3DFillResId']"
		[Register ("mSimple3DFillResId")]
		public int MSimple3DFillResId {
			get {
				// Int field read through GetInt32Value each time.
				const string __id = "mSimple3DFillResId.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "mSimple3DFillResId.I";

				try {
					// The int is stored unchanged in the Java field.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mSimple3DGLStart']"
		[Register ("mSimple3DGLStart")]
		public float MSimple3DGLStart {
			get {
				// Float field in the mSimple3D group. Each member of the group is a separate Java
				// field with its own id.
				const string __id = "mSimple3DGLStart.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mSimple3DGLStart.F";

				try {
					// Writes this one field only; the other mSimple3D fields are left as they are.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mSimple3DTextureLen']"
		[Register ("mSimple3DTextureLen")]
		public float MSimple3DTextureLen {
			get {
				// Float field read with the F code.
				const string __id = "mSimple3DTextureLen.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mSimple3DTextureLen.F";

				try {
					// Stored as given; NaN or negative values are not filtered out.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mSimple3DX1']"
		[Register ("mSimple3DX1")]
		public float MSimple3DX1 {
			get {
				// Float field; its id must match the Java field name exactly, including case.
				const string __id = "mSimple3DX1.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mSimple3DX1.F";

				try {
					// Direct write to the Java float field.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mSimple3DX2']"
		[Register ("mSimple3DX2")]
		public float MSimple3DX2 {
			get {
				// Float field paired by name with MSimple3DX1; nothing in this class enforces any
				// relation between the two.
				const string __id = "mSimple3DX2.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mSimple3DX2.F";

				try {
					// Stored unchanged.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mSimple3DY1']"
		[Register ("mSimple3DY1")]
		public float MSimple3DY1 {
			get {
				// Float field read live on every access.
				const string __id = "mSimple3DY1.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mSimple3DY1.F";

				try {
					// Writes the Java float directly.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mSimple3DY2']"
		[Register ("mSimple3DY2")]
		public float MSimple3DY2 {
			get {
				// Float field, addressed like the rest by name plus F.
				const string __id = "mSimple3DY2.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mSimple3DY2.F";

				try {
					// Stored as given, with no managed copy kept.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mTextureLen']"
		[Register ("mTextureLen")]
		public float MTextureLen {
			get {
				// Float field read through GetSingleValue.
				const string __id = "mTextureLen.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mTextureLen.F";

				try {
					// Assigning writes straight into the Java object; the next read returns the
					// same float.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mX1']"
		[Register ("mX1")]
		public float MX1 {
			get {
				// Float field in the same shape as the mCap and mSimple3D coordinate fields.
				const string __id = "mX1.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mX1.F";

				try {
					// Written directly; nothing checks it against MX2.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mX2']"
		[Register ("mX2")]
		public float MX2 {
			get {
				// Float field read live.
				const string __id = "mX2.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mX2.F";

				try {
					// Stored unchanged in the Java field.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mY1']"
		[Register ("mY1")]
		public float MY1 {
			get {
				// Float field addressed with the F code.
				const string __id = "mY1.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mY1.F";

				try {
					// Direct write to the Java float.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mY2']"
		[Register ("mY2")]
		public float MY2 {
			get {
				// Float field, read fresh each time.
				const string __id = "mY2.F";

				var __v = _members.InstanceFields.GetSingleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mY2.F";

				try {
					// Stored as given.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/field[@name='mbTexPreMulAlpha']"
		[Register ("mbTexPreMulAlpha")]
		public bool MbTexPreMulAlpha {
			get {
				// Boolean field with the Z code. Its Java name starts with mb, kept here as
				// MbTexPreMulAlpha.
				const string __id = "mbTexPreMulAlpha.Z";

				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "mbTexPreMulAlpha.Z";

				try {
					// Writes the Java boolean directly.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}
		
		/// <summary>
		/// One member table for this managed type, keyed by the JNI class name written with
		/// slashes. Every field access, the constructor and class_ref go through it, so if it named
		/// a different Java class, every lookup would fail.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/ae/gmap/gloverlay/GLRouteProperty", typeof (GLRouteProperty));
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty']/constructor[@name='GLRouteProperty' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe GLRouteProperty () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the runtime builds this peer for a Java object that
			// already exists. In that case the constructor returns early and no second Java object
			// is allocated.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				
				JniObjectReference o;
				// Passing the runtime type instead of typeof(GLRouteProperty) lets a managed
				// subclass allocate its own Java class rather than this one.
				o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// The handle is attached before the Java constructor runs, so any call back into
				// managed code during construction finds this peer. TransferLocalRef lets the peer
				// take over the local reference and release it.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor, ()V, on the object allocated above, which
				// completes the two-step creation begun by StartCreateInstance.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
		

		/// <summary>
		/// Wraps the Java enum nested in GLRouteProperty; the $ in the JNI name marks the nesting.
		/// The class is sealed and built only from existing Java objects through its internal
		/// constructor, so each instance stands for a constant defined on the Java side.
		/// </summary>
		[global::Android.Runtime.Register ("com/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture", DoNotGenerateAcw=true)]
		public sealed class EAMapRouteTexture : global::Java.Lang.Enum {


			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_AMBLE']"
			[Register ("AMAP_ROUTE_TEXTURE_AMBLE")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureAmble {
				get {
					// Each read fetches the Java static field again and wraps the reference it
					// returns; nothing is cached on the managed side.
					const string __id = "AMAP_ROUTE_TEXTURE_AMBLE.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					// Reading a static field needs no instance, only the enum class resolved by
					// this nested type's own _members.
					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						// TransferLocalRef gives the fresh local reference to the wrapper, which
						// releases it once the peer holds its own reference.
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_ARROW']"
			[Register ("AMAP_ROUTE_TEXTURE_ARROW")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureArrow {
				get {
					// Same pattern as AmapRouteTextureAmble, reading a different static field of
					// the enum class.
					const string __id = "AMAP_ROUTE_TEXTURE_ARROW.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						// Wraps the enum object and releases the local reference.
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_CHARGE']"
			[Register ("AMAP_ROUTE_TEXTURE_CHARGE")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureCharge {
				get {
					// Static field read: name plus the enum's full L...; signature.
					const string __id = "AMAP_ROUTE_TEXTURE_CHARGE.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_CONGESTED']"
			[Register ("AMAP_ROUTE_TEXTURE_CONGESTED")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureCongested {
				get {
					// Read afresh on each access, like the other constants.
					const string __id = "AMAP_ROUTE_TEXTURE_CONGESTED.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_DEFAULT']"
			[Register ("AMAP_ROUTE_TEXTURE_DEFAULT")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureDefault {
				get {
					// The id must repeat the nested class signature exactly or the static field
					// lookup fails.
					const string __id = "AMAP_ROUTE_TEXTURE_DEFAULT.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_FASTER']"
			[Register ("AMAP_ROUTE_TEXTURE_FASTER")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureFaster {
				get {
					// Each constant property costs one JNI static field read per call.
					const string __id = "AMAP_ROUTE_TEXTURE_FASTER.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_FERRY']"
			[Register ("AMAP_ROUTE_TEXTURE_FERRY")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureFerry {
				get {
					// Same static field pattern, for the FERRY constant.
					const string __id = "AMAP_ROUTE_TEXTURE_FERRY.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_FREE']"
			[Register ("AMAP_ROUTE_TEXTURE_FREE")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureFree {
				get {
					// Static field read, wrapped with TransferLocalRef.
					const string __id = "AMAP_ROUTE_TEXTURE_FREE.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_JAM']"
			[Register ("AMAP_ROUTE_TEXTURE_JAM")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureJam {
				get {
					// As with every constant here, ValueOf("AMAP_ROUTE_TEXTURE_JAM") returns the
					// same Java object this property wraps.
					const string __id = "AMAP_ROUTE_TEXTURE_JAM.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_LIMIT']"
			[Register ("AMAP_ROUTE_TEXTURE_LIMIT")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureLimit {
				get {
					// Static field read for the LIMIT constant.
					const string __id = "AMAP_ROUTE_TEXTURE_LIMIT.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_NAVI']"
			[Register ("AMAP_ROUTE_TEXTURE_NAVI")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureNavi {
				get {
					// Static field read for the NAVI constant.
					const string __id = "AMAP_ROUTE_TEXTURE_NAVI.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_NONAVI']"
			[Register ("AMAP_ROUTE_TEXTURE_NONAVI")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureNonavi {
				get {
					// Static field read for NONAVI; it is a separate field from NAVI with its own
					// id.
					const string __id = "AMAP_ROUTE_TEXTURE_NONAVI.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_NUMBER']"
			[Register ("AMAP_ROUTE_TEXTURE_NUMBER")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureNumber {
				get {
					// Static field read for the NUMBER constant.
					const string __id = "AMAP_ROUTE_TEXTURE_NUMBER.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_OPEN']"
			[Register ("AMAP_ROUTE_TEXTURE_OPEN")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureOpen {
				get {
					// Static field read for the OPEN constant.
					const string __id = "AMAP_ROUTE_TEXTURE_OPEN.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_SLOWER']"
			[Register ("AMAP_ROUTE_TEXTURE_SLOWER")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureSlower {
				get {
					// Static field read for the SLOWER constant.
					const string __id = "AMAP_ROUTE_TEXTURE_SLOWER.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/field[@name='AMAP_ROUTE_TEXTURE_WRONG']"
			[Register ("AMAP_ROUTE_TEXTURE_WRONG")]
			public static global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture AmapRouteTextureWrong {
				get {
					// Static field read for WRONG, the last of the 16 constant properties this
					// wrapper exposes.
					const string __id = "AMAP_ROUTE_TEXTURE_WRONG.Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;";

					var __z = _members.StaticFields.GetObjectValue (__id);
					try {
						return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__z.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Class handle of the nested enum. It differs from the outer class_ref because each
			/// type has its own _members.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Gives the Java.Lang.Enum base the enum's member table, so its lookups target the
			/// nested Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// JNI class of the enum, reported to the base class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type registered for the enum's member table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so code outside this assembly gets instances only from the static
			/// properties, ValueOf or Values.
			/// </summary>
			internal EAMapRouteTexture (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;", "")]
			public static unsafe global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture ValueOf (string? p0)
			{
				// A null name becomes a zero handle and reaches Java as null. Java enum valueOf
				// then throws NullPointerException, and a name that matches no constant throws
				// IllegalArgumentException; both surface as Java exceptions in .NET.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// The single JNI argument, the Java string, sits on the stack. stackalloc
					// avoids a heap allocation and is why the method is marked unsafe.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Calls the Java static valueOf on the enum class with the string argument.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;", __args);
					// Java valueOf either returns a constant or throws, so the ! marks the result
					// as non-null. For example, "AMAP_ROUTE_TEXTURE_FREE" yields the same constant
					// as AmapRouteTextureFree.
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// The Java string created above is released here, whether valueOf returns or
					// throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.ae.gmap.gloverlay']/class[@name='GLRouteProperty.EAMapRouteTexture']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;", "")]
			public static unsafe global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture[] Values ()
			{
				try {
					// Java values() returns a new array on each call, in declaration order, so
					// callers can change the result without affecting later calls.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture;", null);
					// GetArray builds a managed array of EAMapRouteTexture wrappers from the Java
					// array and takes over its local reference.
					return (global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture));
				} finally {
				}
			}

			/// <summary>
			/// The enum's own member table. The static fields and methods above resolve against it,
			/// not against the outer class's table, and its JNI name uses $ for the nested class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/ae/gmap/gloverlay/GLRouteProperty$EAMapRouteTexture", typeof (global::Com.Renlera.AE.Gmap.Gloverlay.GLRouteProperty.EAMapRouteTexture));
		}
	}
}

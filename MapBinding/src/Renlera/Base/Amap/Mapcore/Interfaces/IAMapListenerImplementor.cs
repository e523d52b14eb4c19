/*
 * Provides a Java object implementing the map listener interface that turns each Java callback
 * into a C# event. The constructor creates the Java peer and stores the sender. Each interface
 * method raises its handler with that sender and a new event-args object, and __IsEmpty reports
 * whether any handler is attached at all.
 */
using System;
using Android.Runtime;

namespace Com.Renlera.Base.Amap.Mapcore.Interfaces {
	[global::Android.Runtime.Register ("mono/com/renlera/base/amap/mapcore/interfaces/IAMapListenerImplementor")]
	internal sealed class IAMapListenerImplementor : global::Java.Lang.Object, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener {
		object sender;

		public EventHandler AfterAnimationHandler;

		public EventHandler<AfterDrawFrameEventArgs> AfterDrawFrameHandler;

		public EventHandler<AfterDrawLabelEventArgs> AfterDrawLabelHandler;

		public EventHandler<AfterRendererOverEventArgs> AfterRendererOverHandler;

		public EventHandler<BeforeDrawLabelEventArgs> BeforeDrawLabelHandler;

		public IAMapListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renlera/base/amap/mapcore/interfaces/IAMapListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// The Java instance is started before the base constructor binds it and finished
			// afterwards with its no-argument constructor. Both steps use the same "()V"
			// signature.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void AfterAnimation ()
		{
			// When no handler is attached, the callback does nothing. The same holds for the four
			// callbacks below.
			if (AfterAnimationHandler != null)
				AfterAnimationHandler (this.sender, new EventArgs ());
		}

		public void AfterDrawFrame (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1)
		{
			if (AfterDrawFrameHandler != null)
				AfterDrawFrameHandler (this.sender, new AfterDrawFrameEventArgs (p0, p1));
		}

		public void AfterDrawLabel (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1)
		{
			if (AfterDrawLabelHandler != null)
				AfterDrawLabelHandler (this.sender, new AfterDrawLabelEventArgs (p0, p1));
		}

		public void AfterRendererOver (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1)
		{
			if (AfterRendererOverHandler != null)
				AfterRendererOverHandler (this.sender, new AfterRendererOverEventArgs (p0, p1));
		}

		public void BeforeDrawLabel (int p0, global::Com.Renlera.Base.AE.Gmap.GLMapState p1)
		{
			if (BeforeDrawLabelHandler != null)
				BeforeDrawLabelHandler (this.sender, new BeforeDrawLabelEventArgs (p0, p1));
		}

		/// <summary>
		/// Returns true only when all five handlers are null, so a single attached handler makes it
		/// false.
		/// </summary>
		internal static bool __IsEmpty (IAMapListenerImplementor value)
		{
			return value.AfterAnimationHandler == null && value.AfterDrawFrameHandler == null && value.AfterDrawLabelHandler == null && value.AfterRendererOverHandler == null && value.BeforeDrawLabelHandler == null;
		}
	}
}

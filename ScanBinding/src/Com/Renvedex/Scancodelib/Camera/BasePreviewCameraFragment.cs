// Stand-in for the scan library's Java class com.renvedex.scancodelib.camera.BasePreviewCameraFragment (its Java code
// and its binding are absent from this part): a fragment that opens the device's back camera and previews it while
// it is resumed, with a flash light that can be switched. On the stand-in device the preview is printed
// ("[scanner] ...") and what the camera sees is the code typed in the scanner's dialog; a code read is handed to
// ScanCodeFragment's scanCallBack, as the library's ScanCodeFragment does with the codes it finds in a frame.
// Cancelling the scanner's dialog is the back key: it cancels the dialog that holds the scanner.
using System;
using Android.App;
using Android.Runtime;
using Android.Widget;
using AndroidX.Fragment.App;
using Java.Interop;

namespace Com.Renvedex.Scancodelib.Camera
{
	[global::Android.Runtime.Register ("com/renvedex/scancodelib/camera/BasePreviewCameraFragment", DoNotGenerateAcw=true)]
	public class BasePreviewCameraFragment : global::AndroidX.Fragment.App.Fragment {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renvedex/scancodelib/camera/BasePreviewCameraFragment", typeof (BasePreviewCameraFragment));

		internal static IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get => _members;
		}

		protected override IntPtr ThresholdClass {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		protected override global::System.Type ThresholdType {
			get => _members.ManagedPeerType;
		}

		private AlertDialog _preview;

		protected BasePreviewCameraFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public BasePreviewCameraFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {}

		/// <summary>Whether the flash light is on.</summary>
		public bool IsFlashLightOn { get; private set; }

		public virtual void SetFlashLight (bool open)
		{
			IsFlashLightOn = open;
			Console.WriteLine ("[scanner] flash light " + (open ? "on" : "off"));
		}

		public override void OnResume ()
		{
			base.OnResume ();
			OpenPreview ();
		}

		public override void OnPause ()
		{
			ClosePreview ();
			base.OnPause ();
		}

		/// <summary>The camera preview: the device shows what the camera sees and reads the code in view.</summary>
		private void OpenPreview ()
		{
			if (_preview != null)
				return;
			Console.WriteLine ("[scanner] camera preview on: point the camera at a bar code or QR code");
			var field = new EditText (RequireContext ()) { Hint = "code in view" };
			_preview = new AlertDialog.Builder (RequireContext ())
				.SetTitle ("[scanner]")
				.SetMessage ("The code in front of the camera")
				.SetView (field)
				.SetPositiveButton ("OK", (s, e) => {
					_preview = null;
					var code = field.Text?.Trim ();
					if (string.IsNullOrEmpty (code)) {
						// Nothing readable in view: the camera keeps looking.
						if (IsResumed)
							OpenPreview ();
						return;
					}
					Console.WriteLine ("[scanner] read " + code);
					OnCodeRead (code);
				})
				.SetNegativeButton ("Cancel", (s, e) => {
					_preview = null;
					(ParentFragment as DialogFragment)?.Dialog?.Cancel ();
				})
				.Show ();
		}

		private void ClosePreview ()
		{
			var preview = _preview;
			_preview = null;
			preview?.Dismiss ();
		}

		/// <summary>The library's ScanCodeFragment passes a code it reads to its scan callback.</summary>
		private void OnCodeRead (string code)
		{
			(this as ScanCodeFragment)?.ScanCallBack?.OnScanResult (code);
		}
	}
}

/*
 * Event data pairing a CaptureAct with a photo path. The constructor is private, so instances come
 * only from Destroy and Confirm, which set the act to Destroy or Confrim.
 */
using LanvoBex.Mobile.Core.Controls.Camera;

namespace LanvoBex.Mobile.Droid.Camera
{
    using System;

    public class PreviewResultArg : EventArgs
    {
        private PreviewResultArg(CaptureAct act, string path)
        {
            Act = act;
            PhotoPath = path;
        }

        public CaptureAct Act { get; }
        public string PhotoPath { get; }

        public static PreviewResultArg Destroy(string path)
        {
            return new PreviewResultArg(CaptureAct.Destroy, path);
        }

        public static PreviewResultArg Confirm(string path)
        {
            return new PreviewResultArg(CaptureAct.Confrim, path);
        }
    }
}

/*
 * Holds one read-only progress value set at construction; it does not derive from EventArgs.
 */
using System;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    public class SyncUploadEventArg
    {
        public SyncUploadEventArg(float progress)
        {
            Progress = progress;
        }

        public float Progress { get; }
    }
}

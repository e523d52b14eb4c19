/*
 * Immutable progress event for a download module: each instance records the module, its
 * DownloadState and a progress fraction, and the static factories build one event per stage.
 */
using System;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    public class SyncDownEventArg
    {
        public SyncDownEventArg(DownloadModule module, DownloadState state, float progress = 1)
        {
            Module = module;
            State = state;
            // Clamps progress into 0..1, so 1.5 becomes 1 and -0.2 becomes 0; the default of 1 is
            // also what FetchUrl, Unzip and MoveFiles pass.
            Progress = Math.Min(Math.Max(0, progress), 1);
        }

        public DownloadModule Module { get; }

        public DownloadState State { get; }

        public float Progress { get; }

        public static SyncDownEventArg FetchUrl(DownloadModule module)
        {
            return new SyncDownEventArg(module, DownloadState.FetchDownloadUrl, 1);
        }

        /// <summary>
        /// Only Downloading and InitDB carry a caller-given fraction, which the constructor clamps.
        /// </summary>
        public static SyncDownEventArg Downloading(DownloadModule module, float progress)
        {
            return new SyncDownEventArg(module, DownloadState.Downloading, progress);
        }

        public static SyncDownEventArg Unzip(DownloadModule module)
        {
            return new SyncDownEventArg(module, DownloadState.Unzip, 1);
        }

        public static SyncDownEventArg InitDB(DownloadModule module, float progress)
        {
            return new SyncDownEventArg(module, DownloadState.InitDB, progress);
        }

        public static SyncDownEventArg MoveFiles(DownloadModule module)
        {
            return new SyncDownEventArg(module, DownloadState.MoveFile, 1);
        }
    }
}
